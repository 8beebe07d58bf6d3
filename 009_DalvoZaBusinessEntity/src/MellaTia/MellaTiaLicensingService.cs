/*
 * Holds the request and response data exchanged with the MellaTia licensing service. The request
 * carries API base URLs, partner and registration keys, cache timeout, and account and contact
 * details. The response returns the registration key, account and user IDs, credentials, status
 * and an already-registered flag. Neither class has any logic; callers fill and read the
 * properties directly.
 */
using System;

namespace DalvoZa.Business.Entity.MellaTia
{
    /// <summary>
    /// Registration and licensing request data for the MellaTia service, which carries partner keys
    /// and a password.
    /// </summary>
    public class MellaTiaRequestEntity
    {
        public string ProjectApiBaseUrl { get; set; }

        public string FAApiBaseUrl { get; set; }

        public string AbacusPartnerKey { get; set; }

        public string RegistrationPartnerKey { get; set; }

        public string AbacusRegistrationKey { get; set; }
        public bool IsMellaTiaRegisteredFromAbacus { get; set; }

        public int PWAccountID { get; set; }

        public int CacheTimeoutInMinutes { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// MellaTia license phone number
        /// </summary>
        public string PhoneWork { get; set; }

        public int PWPRegistrationSource { get; set; }

        public string StateID { get; set; }

        public string Password { get; set; }
    }

    /// <summary>
    /// The nullable IDs and status allow a response to leave them unset, so readers must check
    /// HasValue before using them.
    /// </summary>
    [Serializable]
    public class MellaTiaResponseEntity
    {
        public string RegistrationKey { get; set; }

        public int? PWAccountID { get; set; }

        public int? PWUserID { get; set; }

        public string PrimaryUserID { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public int? Status { get; set; }

        public bool IsAlreadyRegister { get; set; }
    }
}
