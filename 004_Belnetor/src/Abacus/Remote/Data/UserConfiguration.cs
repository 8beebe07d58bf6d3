/*
 * Identifies the logged-on user through its SID, user name and FQDN strings.
 */
using System;

namespace Abacus.Remote.Data
{
    [Serializable]
    public class UserConfiguration
    {
        public UserConfiguration(){}
        public string SID { get; set; }
        public string LogedOnUserName { get; set; }
        public string LogedOnUserFQDN { get; set; }
    }
}
