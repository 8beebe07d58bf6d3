/*
 * Holds a service provider record with an ID, a trimmed name and provider key, UTC creation and
 * modification times, and a status byte.
 */
using System;
using DalvoZa.Common;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    public class ServiceProvidersEntity : BaseEntity
    {
        public ServiceProvidersEntity()
        { }

        public Guid ProviderID { get; set; }

        [Trim()]
        public string Name { get; set; }

        [Trim()]
        public string ProviderKey { get; set; }

        public DateTime CreateDateUtc { get; set; }

        public DateTime LastModifiedUtc { get; set; }

        public Byte Status { get; set; }

        /// <summary>
        /// Sets everything but Status, which stays 0. The Trim attributes do not run on assignment,
        /// so untrimmed arguments are stored as given.
        /// </summary>
        public ServiceProvidersEntity(Guid providerID, string name, string providerKey, DateTime createDateUtc, DateTime lastModifiedUtc) : this()
        {
            this.ProviderID = providerID;
            this.Name = name;
            this.ProviderKey = providerKey;
            this.CreateDateUtc = createDateUtc;
            this.LastModifiedUtc = lastModifiedUtc;
        }
    }
}
