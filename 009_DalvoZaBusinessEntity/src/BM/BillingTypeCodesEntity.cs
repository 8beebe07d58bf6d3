using System;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// <c>BillingCodeTypeEntity</c> provides the getter and setter using properties for the table BillingCodeType.
    /// </summary>
    [Serializable]
    public class BillingTypeCodesEntity : BaseEntity
    {
        /// <summary>
        /// Create a BillingCodeTypeEntity Instance
        /// </summary>
        public BillingTypeCodesEntity()
        {
        }

        /// <summary>
        ///Create a BillingCodeTypeEntity Instance
        /// </summary>
        /// <param name="billingTypeID">Value of BillingTypeID</param>
        /// <param name="name">Value of Name</param>
        /// <param name="description">Value of Desription</param>
        /// <param name="isBillable">Value of IsBillable</param>
        /// <param name="status">Value of Status</param>
        /// <param name="createDateUtc">Value of createDateUtc</param>
        /// <param name="lastModifiedUtc">Value of lastModifiedUtc</param>
        public BillingTypeCodesEntity(Guid billingTypeID, string name, string description, Byte isBillable, Byte status, DateTime createDateUtc, DateTime lastModifiedUtc)
            : this()
        {
            // The arguments are copied to the properties one for one, with no validation.
            // IsBillable and Status are raw bytes, so any value from 0 to 255 is accepted.
            this.BillingTypeID = billingTypeID;
            this.Name = name;
            this.Description = description;
            this.IsBillable = isBillable;
            this.Status = status;
            // Both timestamps are stored exactly as passed in. Their Kind is not converted, so
            // callers must already supply UTC values.
            this.CreateDateUtc = createDateUtc;
            this.LastModifiedUtc = lastModifiedUtc;

        }

        /// <summary>
        /// Gets or sets <c>BillingTypeID</c> Value
        /// </summary>
        /// <value>
        /// <c>BillingTypeID</c>
        /// </value>
        public Guid BillingTypeID { get; set; }

        /// <summary>
        /// Gets or sets <c>Name</c> Value
        /// </summary>
        /// <value>
        /// <c>Name</c>
        /// </value>
        [Trim]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets <c>Description</c> Value
        /// </summary>
        /// <value>
        /// <c>Description</c>
        /// </value>
        [Trim]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets <c>IsBillable</c> Value
        /// </summary>
        /// <value>
        /// <c>IsBillable</c>
        /// </value>
        public Byte IsBillable { get; set; }

        /// <summary>
        /// Gets or sets <c>Status</c> Value
        /// </summary>
        /// <value>
        /// <c>Status</c>
        /// </value>
        public Byte Status { get; set; }

        /// <summary>
        /// Gets or sets <c>CreateDateUtc</c> Value
        /// </summary>
        /// <value>
        /// <c>CreateDateUtc</c>
        /// </value>
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// Gets or sets <c>LastModifiedUtc</c> Value
        /// </summary>
        /// <value>
        /// <c>LastModifiedUtc</c>
        /// </value>
        public DateTime LastModifiedUtc { get; set; }

    }
}
