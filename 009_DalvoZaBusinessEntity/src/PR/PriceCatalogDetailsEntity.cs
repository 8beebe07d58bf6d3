using System;
using DalvoZa.Common;
using DalvoZa.Business.Entity.DM;

namespace DalvoZa.Business.Entity.PR
{
    /// <summary>
    /// Represents a Price Catalog Details entity object.
    /// </summary>
    [Serializable]
    public class PriceCatalogDetailsEntity : BaseEntity
    {
        /// <summary>
        /// Parameterless constructor for serializers and mappers. PageSize starts null and
        /// PageSizeID starts as Guid.Empty until set, and the two are not kept in step.
        /// </summary>
        public PriceCatalogDetailsEntity() { }

        /// <summary>
        /// Gets or sets the price catalog details id.
        /// </summary>
        /// <value>
        /// The price catalog details id.
        /// </value>
        public Guid PriceCatalogDetailsID { get; set; }

        /// <summary>
        /// Gets or sets the price catalog id.
        /// </summary>
        /// <value>
        /// The price catalog id.
        /// </value>
        public Guid PriceCatalogID { get; set; }

        /// <summary>
        /// gets or sets page size id.
        /// </summary>
        public Guid PageSizeID { get; set; }

        /// <summary>
        /// gets or sets Item code.
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// gets or sets cost.
        /// </summary>
        public double Cost { get; set; }

        /// <summary>
        /// gets or sets create date UTC.
        /// </summary>
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// gets or sets last modified UTC.
        /// </summary>
        public DateTime LastModifiedUtc { get; set; }

        /// <summary>
        /// gets or sets Status.
        /// </summary>
        public byte Status { get; set; }

        /// <summary>
        /// gets or sets ItemCode_Copy.
        /// </summary>
        public string ItemCode_Copy { get; set; }

        /// <summary>
        /// gets or sets Cost_Copy.
        /// </summary>
        public double Cost_Copy { get; set; }

        /// <summary>
        /// gets or sets Calculation Type.
        /// </summary>
        public PricingCalculationTypes CalculationType { get; set; }

        /// <summary>
        /// gets or sets Print Attribute Type.
        /// </summary>
        public PricingPrintAttributeTypes PrintAttributeType { get; set; }

        /// <summary>
        /// gets or sets PageSize Entity.
        /// </summary>
        public PaperSizesEntity PageSize { get; set; }
    }
}
