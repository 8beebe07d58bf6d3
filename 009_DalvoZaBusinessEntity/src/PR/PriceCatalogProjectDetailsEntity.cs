using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.PR
{
    /// <summary>
    /// Represents PriceCatalogProjectDetails entity object.
    /// </summary>
    [Serializable]
    public class PriceCatalogProjectDetailsEntity : BaseEntity
    {

        /// <summary>
        /// Parameterless constructor, needed so serializers and mappers can create the object
        /// before setting properties. Every Guid link and Status start null, so a new instance
        /// refers to no catalog, category, billing code or media.
        /// </summary>
        public PriceCatalogProjectDetailsEntity() { }

        /// <summary>
        /// Gets or sets the Pricecatalog ID.
        /// </summary>
        /// <value name="PriceCatalogID">
        /// The Pricecatalog ID.
        /// </value>
        public Nullable<Guid> PriceCatalogID { get; set; }

        /// <summary>
        /// Gets or sets the Cost price category ID.
        /// </summary>
        /// <value name="CostPriceCatagoryID">
        /// The Cost price category ID.
        /// </value>
        public Nullable<Guid> CostPriceCatagoryID { get; set; }

        /// <summary>
        /// Gets or sets the Status.
        /// </summary>
        /// <value name="Status">
        /// The Status.
        /// </value>
        public Nullable<Status> Status { get; set; }


        /// <summary>
        /// Gets or sets the Created Date UTC.
        /// </summary>
        /// <value name="CreatedDateUtc">
        /// The CreatedDateUtc.
        /// </value>
        public Nullable<DateTime> CreatedDateUtc { get; set; }

        /// <summary>
        /// Gets or sets the LastModifiedUtc.
        /// </summary>
        /// <value name="LastModifiedUtc">
        /// the LastModifiedUtc.
        /// </value>
        public Nullable<DateTime> LastModifiedUtc { get; set; }

        /// <summary>
        /// Gets or sets the BillingCodeID Id.
        /// </summary>
        /// <value name="BillingCodeID">
        /// The BillingCodeID .
        /// </value>
        public Nullable<Guid> BillingCodeID { get; set; }

        /// <summary>
        /// Gets or sets the Charge price category ID.
        /// </summary>
        /// <value name="ChargePriceCatagoryID">
        /// The ChargePriceCatagoryID .
        /// </value>
        public Nullable<Guid> ChargePriceCatagoryID { get; set; }

        /// <summary>
        /// Gets or sets the Media ID.
        /// </summary>
        /// <value name="MediaID">
        /// The MediaID .
        /// </value>
        public Nullable<Guid> MediaID { get; set; }

        /// <summary>
        /// Gets or sets the PriceCatalogProjectDetailsID Id.
        /// </summary>
        /// <value name="PriceCatalogProjectDetailsID">
        /// The PriceCatalogProjectDetailsID .
        /// </value>
        public Guid PriceCatalogProjectDetailsID { get; set; }
    }
}
