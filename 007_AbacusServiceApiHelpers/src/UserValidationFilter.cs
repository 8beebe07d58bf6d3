using System;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Service entity which holds the user validation filter data </summary>
    [Serializable]
    public class UserValidationFilter
    {
        /// <summary>
        /// Does not derive from BaseFilter, so it carries no ApiFilterRequest.
        /// </summary>
        public string DomainName { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
