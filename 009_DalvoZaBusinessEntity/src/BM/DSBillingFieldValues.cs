/*
 * Holds one billing field value as a flat set of strings, small integers and a flag that
 * XmlSerializer maps to lower-case element names. There is no logic here, and the constructor
 * leaves every member at its language default: null strings, zero numbers and a false flag.
 */
using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// Billing Field Values Entity Class
    /// </summary>
    [Serializable]
    public class DSBillingFieldValues : BaseEntity
    {
        #region Configurable Properties

        /// <summary>
        /// The element names in these attributes, not the property names, must match the stored
        /// XML. Renaming a property is harmless, but changing a name string here breaks reading of
        /// existing data.
        /// </summary>
        [XmlElement("number")]
        [Trim]
        public string Number { get; set; }

        [XmlElement("name")]
        [Trim]
        public string Name { get; set; }

        /// <summary>
        /// Parent1 to Parent6 are six separate elements, parent1 to parent6. A seventh level would
        /// need a new property and element.
        /// </summary>
        [XmlElement("parent1")]
        [Trim]
        public string Parent1 { get; set; }

        [XmlElement("parent2")]
        [Trim]
        public string Parent2 { get; set; }

        [XmlElement("parent3")]
        [Trim]
        public string Parent3 { get; set; }

        [XmlElement("parent4")]
        [Trim]
        public string Parent4 { get; set; }

        [XmlElement("parent5")]
        [Trim]
        public string Parent5 { get; set; }

        [XmlElement("parent6")]
        [Trim]
        public string Parent6 { get; set; }


        [XmlElement("clientname")]
        [Trim]
        public string ClientName { get; set; }

        [XmlElement("billingcodetype")]
        [Trim]
        public string BillingCodeType { get; set; }


        /// <summary>
        /// The element is spelled "pricecatelog". Incoming XML must use exactly that name for this
        /// value to load.
        /// </summary>
        [XmlElement("pricecatelog")]
        [Trim]
        public string PriceCatelog { get; set; }

        [XmlElement("departmentnumber")]
        [Trim]
        public string DepartmentNumber { get; set; }

        [Trim]
        [XmlElement("username")]
        public string UserName { get; set; }

        [XmlElement("location")]
        [Trim]
        public string Location { get; set; }

        [XmlElement("projecttype")]
        [Trim]
        public string ProjectType { get; set; }


        [XmlElement("managername")]
        [Trim]
        public string ManagerName { get; set; }

        [XmlElement("accountmanager")]
        [Trim]
        public string AccountManager { get; set; }

        [XmlElement("description")]
        [Trim]
        public string Description { get; set; }

        /// <summary>
        /// Unlike the string members above, Flags, Active, Locked, IsDefault and Status are value
        /// types, so a missing element leaves them at 0.
        /// </summary>
        [XmlElement("flags")]
        public int Flags { get; set; }

        [XmlElement("active")]
        public byte Active { get; set; }

        [XmlElement("locked")]
        public byte Locked { get; set; }


        [XmlElement("isdefault")]
        public byte IsDefault { get; set; }


        [XmlElement("status")]
        public byte Status { get; set; }


        [XmlElement("chargetype")]
        [Trim]
        public string ChargeType { get; set; }

        [XmlElement("unittable")]
        [Trim]
        public string UnitTable { get; set; }


        [XmlElement("organization")]
        [Trim]
        public string Organization { get; set; }


        /// <summary>
        /// This property has no XmlElement attribute, but it is public and read-write, so
        /// XmlSerializer still writes it under its own name, AccountingFlag.
        /// </summary>
        public bool AccountingFlag { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DSBillingFieldValues()
        {

        }



        #endregion
    }
}
