using System;
using System.Collections.Generic;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// <c>BillingStateEntity</c> provides the getter and setter using properties for the table BILLINGSTATE.
    /// </summary>
    [XmlRoot("BillingStateEntity")]
    [Serializable]
    public class BillingStateEntity : BaseEntity
    {
        /// <summary>
        /// Create a BillingStateEntity Instance
        /// </summary>
        public BillingStateEntity()
        {
        }

        /// <summary>
        /// Create a BillingStateEntity Instance
        /// </summary>
        /// <param name="billingStateID">Value of BillingStateID</param>
        /// <param name="stateDataXML">Value of StateDataXML</param>
        /// <param name="createDateUtc">Value of CreateDateUtc</param>
        public BillingStateEntity(Guid billingStateID, string stateDataXML, DateTime createDateUtc) : this()
        {
            // The createDateUtc argument is not stored here, so the created instance keeps the
            // default value for any creation date it inherits.
            this.BillingStateID = billingStateID;
            // StateDataXML is kept as raw text and is not parsed or checked when it is assigned.
            this.StateDataXML = stateDataXML;
        }

        /// <summary>
        /// Gets or sets <c>BillingStateID</c> Value
        /// </summary>
        /// <value>
        /// <c>BillingStateID</c>
        /// </value>
        [XmlElement("BillingStateID")]
        public Guid BillingStateID { get; set; }

        /// <summary>
        /// Gets or sets <c>StateDataXML</c> Value
        /// </summary>
        /// <value>
        /// <c>StateDataXML</c>
        /// </value>
        [Trim]
        [XmlElement("StateDataXML")]
        public string StateDataXML { get; set; }

        /// <summary>
        /// Gets or sets <c>Status</c> Value
        /// </summary>
        /// <value>
        /// <c>Status</c>
        /// </value>
        public byte Status { get; set; }
    }

    /// <summary>
    /// <c>BillingStateEntityList</c> provides the getter and setter using properties for the Stored Procedure.
    /// </summary>
    [XmlRoot("BillingStateEntityList")]
    [Serializable]
    public class BillingStateEntityList
    {
        /// <summary>
        ///Create a BillingStateEntityList Instance
        /// </summary>
        public BillingStateEntityList()
        {
            // The list starts empty rather than null, so callers can add items or iterate over it
            // without a null check. When the list is loaded from XML, the serializer adds its
            // items to this same instance.
            this.billingStateEntityList = new List<BillingStateEntity>();
        }

        /// <summary>
        /// Gets or sets <c>billingStateEntityList</c> Value
        /// </summary>
        /// <value>
        /// <c>billingStateEntityList</c>
        /// </value>
        public List<BillingStateEntity> billingStateEntityList { get; set; }
    }
}
