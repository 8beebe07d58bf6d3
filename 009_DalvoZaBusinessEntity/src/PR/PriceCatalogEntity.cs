using System;
using System.Collections.Generic;
using DalvoZa.Common;
using DalvoZa.Business.Entity.BM;

namespace DalvoZa.Business.Entity.PR
{
    /// <summary>
    /// Represents a Price Catalog entity object.
    /// </summary>
    [Serializable]
    public class PriceCatalogEntity : BaseEntity
    {
        /// <summary>
        /// Starts PriceCatalogDetails as an empty list so callers can add detail rows straight away
        /// without a null check.
        /// </summary>
        public PriceCatalogEntity() {
            // Only this list is created here. PriceCatalogProjectDetails and
            // BillingFieldExtendedValues stay null until assigned, so code that reads them must
            // check for null. Serializers that replace the list set the property afterwards, which
            // overrides this value.
            PriceCatalogDetails = new List<PriceCatalogDetailsEntity>();
        }

        /// <summary>
        /// Gets or sets the price catalog id.
        /// </summary>
        /// <value>
        /// The price catalog id.
        /// </value>
        public Guid PriceCatalogID { get; set; }

        /// <summary>
        /// Gets or sets the price catalog name.
        /// </summary>
        /// <value>
        /// The price catalog name.
        /// </value>
        [Trim]
        public string CatalogName { get; set; }

        /// <summary>
        /// Gets or sets the tax rate.
        /// </summary>
        /// <value>
        /// The tax rate.
        /// </value>
        public double TaxRate { get; set; }

        /// <summary>
        /// Gets or sets the is default.
        /// </summary>
        /// <value>
        /// The is default.
        /// </value>
        public bool IsDefault { get; set; }

        /// <summary>
        /// Gets or sets the discount.
        /// </summary>
        /// <value>
        /// The discount.
        /// </value>
        public double Discount { get; set; }


        /// <summary>
        /// gets or sets status.
        /// </summary>
        public byte Status { get; set; }

        /// <summary>
        /// gets or sets create date UTC.
        /// </summary>
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// gets or sets last modified UTC.
        /// </summary>
        public DateTime LastModifiedUtc { get; set; }

        /// <summary>
        /// gets or sets CatalogType.
        /// </summary>
        public PriceCatalog CatalogType { get; set; }

        /// <summary>
        /// gets or sets FieldValueType.
        /// </summary>
        public FieldValueType FieldValueType { get; set; }

        /// <summary>
        /// gets or sets PriceCatalogDetails collection.
        /// </summary>
        public List<PriceCatalogDetailsEntity> PriceCatalogDetails { get; set; }

        /// <summary>
        /// gets or sets PriceCatalogProjectDetails collection.
        /// </summary>
        public List<PriceCatalogProjectDetailsEntity> PriceCatalogProjectDetails { get; set; }

        /// <summary>
        /// gets or sets BillingFieldExtendedValues collection.
        /// </summary>
        public List<BillingFieldExtendedValuesEntity> BillingFieldExtendedValues { get; set; }

    }//End of PriceCatalogEntity class
}//End of DalvoZa.Business.Entity.PR Namespace
