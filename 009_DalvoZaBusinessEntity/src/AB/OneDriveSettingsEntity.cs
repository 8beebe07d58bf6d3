/*
 * Holds OneDrive integration settings: an enable flag, client, tenant and secret values, login and
 * redirect URLs, and a scope list.
 */
using DalvoZa.Common;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Resources;

namespace DalvoZa.Business.Entity.AB
{
    public class OneDriveSettingsEntity : BaseEntity
    {
        public bool IsOneDriveEnabled { get; set; }

        public string ClientId { get; set; }

        public string TenantId { get; set; }

        public string ClientSecret { get; set; }

        public string LoginBaseUrl { get; set; }

        public string RedirectionUrl { get; set; }

        /// <summary>
        /// Null until assigned, because the constructor does not create a list.
        /// </summary>
        public List<string> Scopes { get; set; }

        public OneDriveSettingsEntity()
        { }

    }
}
