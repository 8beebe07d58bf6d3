using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.PR
{
    /// <summary>
    /// Represents Price PR Catalog entity object.
    /// </summary>
    [Serializable]
    public class PricePRCatalogEntity : BaseEntity
    {
        /// <summary>
        /// Parameterless constructor for serializers and mappers. The dates are non-nullable
        /// DateTime and start as DateTime.MinValue, so a new instance must have them set before it
        /// is stored.
        /// </summary>
        public PricePRCatalogEntity() { }

        /// <summary>
        /// Gets or sets the PricePRCatalog Id.
        /// </summary>
        /// <value name="PricePRCatalogID">
        /// The PricePRCatalog Id.
        /// </value>
        public Guid PricePRCatalogID { get; set; }

        /// <summary>
        /// Gets or sets the Price Catalog Id.
        /// </summary>
        /// <value name="PriceCatalogID">
        /// The Price Catalog Id.
        /// </value>
        public Nullable<Guid> PriceCatalogID { get; set; }

        /// <summary>
        /// Gets or sets the Format type.
        /// </summary>
        /// <value name="FormatType">
        /// The FormatType.
        /// </value>
        public FormatType FormatType { get; set; }

        /// <summary>
        /// Gets or sets the Device Id.
        /// </summary>
        /// <value name="DeviceID">
        /// The Device Id.
        /// </value>
        public Nullable<Guid> DeviceID { get; set; }

        /// <summary>
        /// Gets or sets the current Status.
        /// </summary>
        /// <value name="Status">
        /// The current Status.
        /// </value>
        public Status Status { get; set; }

        /// <summary>
        /// Gets or sets the CreateDateUtc.
        /// </summary>
        /// <value name="CreateDateUtc">
        /// The CreateDateUtc.
        /// </value>
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// Gets or sets the LastModifiedUtc.
        /// </summary>
        /// <value name="LastModifiedUtc">
        /// The LastModifiedUtc.
        /// </value>
        public DateTime LastModifiedUtc { get; set; }

        /// <summary>
        /// Equipment this catalog link applies to. It is nullable like DeviceID, so either or both
        /// may be null and callers must handle each case.
        /// </summary>
        public Nullable<Guid> EquipmentID { get; set; }

    }
}
