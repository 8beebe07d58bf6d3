/*
 * Serializable holder for remote-work options: an enable switch, auto-registration and
 * authentication flags, plus a user email and company code.
 */
using System;

namespace Abacus.Cache.Entity
{
    [Serializable]
    public class RemoteWorkSettings
    {
        /// <summary>
        /// Every property is an auto-property with no validation, so booleans default to false and
        /// strings to null.
        /// </summary>
        public bool EnableRemoteWork
        {
            get;
            set;
        }

        public bool AllowRWAutoRegistration
        {
            get;
            set;
        }

        public string UserEmailId
        {
            get;
            set;
        }

        public string CompanyCode
        {
            get;
            set;
        }

        public bool RequireAuthenticationInRegistration
        {
            get;
            set;
        }
    }
}
