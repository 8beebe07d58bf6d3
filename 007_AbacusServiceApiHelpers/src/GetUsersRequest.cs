using System;
using System.Collections.Generic;

namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class GetUsersRequest : BaseFilter
    {
        /// <summary>
        /// No constructor is declared, so the compiler supplies one. userEmails starts null.
        /// </summary>
        public IEnumerable<string> userEmails { get; set; }
    }
}
