/*
 * Names a printer and gives the user and admin user entries that go with an access-list request.
 */
using System;

namespace Abacus.Remote.Data
{
    [Serializable]
    public class ApplyACLRequest
    {
        public string PrinterName { get; set; }
        public string[] UserInfo { get; set; }
        public string[] AdminUserInfo { get; set; }
    }
}
