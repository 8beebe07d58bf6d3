/*
 * Request type adding a list of user email strings to the inherited BaseFilter members.
 */
using System;
using System.Collections.Generic;

namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class GetUsersRequest : BaseFilter
    {
        public List<string> userEmails { get; set; }
    }
}
