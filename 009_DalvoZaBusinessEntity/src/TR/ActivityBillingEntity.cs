/*
 * Records the billing choices attached to one activity: a billing type, six field value ids with
 * six matching free-text custom values, a list of billing items, an optional media id, comments
 * and a session id. MediaID is hidden from XML and carried by MediaIDstr as the mediaid attribute.
 * BillingTypeIDstr exposes BillingTypeID in the same way as the billcode attribute. Both string
 * wrappers turn a null id into a null string and turn empty text back into a null id.
 */
#region Using directives...
using System;
using System.Collections.Generic;
using DalvoZa.Common;
using System.Xml.Serialization;
#endregion

namespace DalvoZa.Business.Entity.TR
{
    /// <summary>
    /// Represents Activity Billing Entity
    /// </summary>
    /// <CreateDate>29/Aug/2012</CreateDate>
    /// <ModifyDate>29/Aug/2012</ModifyDate>
    /// <version>11001</version>
    [Serializable]
    [XmlType("billing")]
    public class ActivityBillingEntity : BaseEntity
    {
        #region Constructors
        public ActivityBillingEntity()
        {
        }

        /// <summary>
        /// The full constructor sets only the billing type and the six id/custom pairs. Status, the
        /// BP fields, BillingItems, MediaID, Comments and SessionID keep their defaults, so
        /// BillingItems stays null.
        /// </summary>
        public ActivityBillingEntity(Guid activityID, Guid billingTypeID, Guid fieldValueID_1, Guid fieldValueID_2,
            Guid fieldValueID_3, Guid fieldValueID_4, Guid fieldValueID_5, Guid fieldValueID_6, string fieldValueCustom_1,
            string fieldValueCustom_2, string fieldValueCustom_3, string fieldValueCustom_4, string fieldValueCustom_5,
            string fieldValueCustom_6)
            : this()
        {
            this.ActivityID = activityID;
            // A plain Guid is passed in, so this constructor always gives a non-null
            // BillingTypeID, even for Guid.Empty.
            this.BillingTypeID = billingTypeID;
            this.FieldValueID_1 = fieldValueID_1;
            this.FieldValueID_2 = fieldValueID_2;
            this.FieldValueID_3 = fieldValueID_3;
            this.FieldValueID_4 = fieldValueID_4;
            this.FieldValueID_5 = fieldValueID_5;
            this.FieldValueID_6 = fieldValueID_6;
            this.FieldValueCustom_1 = fieldValueCustom_1;
            this.FieldValueCustom_2 = fieldValueCustom_2;
            this.FieldValueCustom_3 = fieldValueCustom_3;
            this.FieldValueCustom_4 = fieldValueCustom_4;
            this.FieldValueCustom_5 = fieldValueCustom_5;
            this.FieldValueCustom_6 = fieldValueCustom_6;
        }
        #endregion
        #region Properties
        public Guid ActivityID { get; set; }
        public Guid? BillingTypeID { get; set; }

        [TrimAttribute]
        [XmlAttribute("billcode")]
        public string BillingTypeIDstr
        {
            get
            {
                // A null id gives a null string, which the XML serializer leaves out instead of
                // writing an empty attribute.
                if (this.BillingTypeID == null) return null;
                return this.BillingTypeID.Value.ToString();
            }
            set 
            {
                // Null or empty text clears the id. Any other text is handed to AsGuid, and how
                // AsGuid handles text that is not a Guid decides what gets stored.
                if (string.IsNullOrEmpty(value))
                {
                    this.BillingTypeID = null;
                }
                else
                {
                    this.BillingTypeID = value.AsGuid();
                }
            }
        }

        public Guid FieldValueID_1 { get; set; }

        public Guid FieldValueID_2 { get; set; }

        public Guid FieldValueID_3 { get; set; }

        public Guid FieldValueID_4 { get; set; }

        public byte Status { get; set; }

        public Guid FieldValueID_5 { get; set; }

        public Guid FieldValueID_6 { get; set; }

        /// <summary>
        /// Only the first BP field is serialized. BP2 through BP6 carry XmlIgnore, so their values
        /// are lost in an XML round trip.
        /// </summary>
        public int FieldValueID_BP1 { get; set; }

        [XmlIgnore]
        public int FieldValueID_BP2 { get; set; }

        [XmlIgnore]
        public int FieldValueID_BP3 { get; set; }

        [XmlIgnore]
        public int FieldValueID_BP4 { get; set; }

        [XmlIgnore]
        public int FieldValueID_BP5 { get; set; }

        [XmlIgnore]
        public int FieldValueID_BP6 { get; set; }

        [TrimAttribute]
        public string FieldValueCustom_1 { get; set; }

        [TrimAttribute]
        public string FieldValueCustom_2 { get; set; }

        [TrimAttribute]
        public string FieldValueCustom_3 { get; set; }     

        [TrimAttribute]
        public string FieldValueCustom_4 { get; set; }

        [TrimAttribute]
        public string FieldValueCustom_5 { get; set; }

        [TrimAttribute]
        public string FieldValueCustom_6 { get; set; }

        /// <summary>
        /// Items are written as repeated billing elements directly inside this element, with no
        /// wrapper element.
        /// </summary>
        [XmlElement("billing")]
        public List<BillingItems> BillingItems { get; set; }

        [XmlIgnore]
        public Guid? MediaID { get; set; }

        [TrimAttribute]
        [XmlAttribute("mediaid")]
        public string MediaIDstr 
        {
            get
            {
                if (this.MediaID == null) return null;
                return this.MediaID.Value.ToString();
            }
            set
            {
                // Follows the same rule as BillingTypeIDstr: empty text means no media, and any
                // other text goes through AsGuid.
                if (string.IsNullOrEmpty(value))
                {
                    this.MediaID = null;
                }
                else
                {
                    this.MediaID = value.AsGuid();
                }
            }
        }

        [TrimAttribute]
        [XmlElement("comments")]
        public string Comments { get; set; }

        /// <summary>
        /// SessionID has no XML attribute, so the serializer writes it as an element named
        /// SessionID.
        /// </summary>
        public Guid? SessionID { get; set; }

        #endregion
    }
}
