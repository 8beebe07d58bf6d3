/*
 * Maps one activity's billing record to and from XML as a billing element, built on BaseEntity,
 * which adds AccountID and LocationID elements. Guids that appear in XML go through string twin
 * properties: BillingTypeIDstr and MediaIDstr turn an absent or empty attribute into null, and
 * turn a non-null Guid into its text. The numbered field values, custom texts, ActivityID and
 * LastModifiedUtc are marked XmlIgnore and are filled only in code, for example through the full
 * constructor. The XML side carries only billcode, mediaid, the nested billing items and comments.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using AbacusSync.Common;

namespace AbacusSync.Entities
{
    [Serializable]
    [XmlType("billing")]
    public class ActivityBillingEntity : BaseEntity
    {
        public ActivityBillingEntity()
        {
        }

        /// <summary>
        /// Positional order matters: lastModifiedUtc sits between the fourth and fifth field IDs,
        /// so callers must pass it there. Passing a Guid to BillingTypeID always gives it a value,
        /// even Guid.Empty. BillingItems, MediaID and Comments stay unset.
        /// </summary>
        public ActivityBillingEntity(Guid activityID, Guid billingTypeID, Guid fieldValueID_1, Guid fieldValueID_2,
            Guid fieldValueID_3, Guid fieldValueID_4, DateTime lastModifiedUtc, Guid fieldValueID_5,
            Guid fieldValueID_6, string fieldValueCustom_1, string fieldValueCustom_2, string fieldValueCustom_3,
            string fieldValueCustom_4, string fieldValueCustom_5, string fieldValueCustom_6)
            : this()
        {
            ActivityID = activityID;
            BillingTypeID = billingTypeID;
            FieldValueID_1 = fieldValueID_1;
            FieldValueID_2 = fieldValueID_2;
            FieldValueID_3 = fieldValueID_3;
            FieldValueID_4 = fieldValueID_4;
            LastModifiedUtc = lastModifiedUtc;
            FieldValueID_5 = fieldValueID_5;
            FieldValueID_6 = fieldValueID_6;
            FieldValueCustom_1 = fieldValueCustom_1;
            FieldValueCustom_2 = fieldValueCustom_2;
            FieldValueCustom_3 = fieldValueCustom_3;
            FieldValueCustom_4 = fieldValueCustom_4;
            FieldValueCustom_5 = fieldValueCustom_5;
            FieldValueCustom_6 = fieldValueCustom_6;
        }

        [XmlIgnore]
        public Guid ActivityID { get; set; }

        [XmlIgnore]
        public Guid? BillingTypeID { get; set; }

        [XmlAttribute("billcode")]
        public string BillingTypeIDstr
        {
            // Null yields a null string, which XmlSerializer leaves out as an attribute, so a
            // missing billcode reads back as null through the setter below.
            get =>
                BillingTypeID.HasValue ? BillingTypeID.Value.ToString() : (string) null;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    BillingTypeID = null;
                }
                else
                {
                    BillingTypeID = Common.Helpers.AsGuid(value);
                }
            }
        }

        [XmlIgnore]
        public Guid FieldValueID_1 { get; set; }

        [XmlIgnore]
        public Guid FieldValueID_2 { get; set; }

        [XmlIgnore]
        public Guid FieldValueID_3 { get; set; }

        [XmlIgnore]
        public Guid FieldValueID_4 { get; set; }

        [XmlIgnore]
        public DateTime LastModifiedUtc { get; set; }

        [XmlIgnore]
        public Guid FieldValueID_5 { get; set; }

        [XmlIgnore]
        public Guid FieldValueID_6 { get; set; }

        [XmlIgnore]
        public string FieldValueCustom_1 { get; set; }

        [XmlIgnore]
        public string FieldValueCustom_2 { get; set; }

        [XmlIgnore]
        public string FieldValueCustom_3 { get; set; }

        [XmlIgnore]
        public string FieldValueCustom_4 { get; set; }

        [XmlIgnore]
        public string FieldValueCustom_5 { get; set; }

        [XmlIgnore]
        public string FieldValueCustom_6 { get; set; }

        /// <summary>
        /// Each item is written as its own billing element directly inside this one; neither
        /// constructor creates the list.
        /// </summary>
        [XmlElement("billing")]
        public List<BillingItems> BillingItems { get; set; }

        [XmlIgnore]
        public Guid? MediaID { get; set; }

        [XmlAttribute("mediaid")]
        public string MediaIDstr
        {
            get =>
                MediaID.HasValue ? MediaID.Value.ToString() : (string) null;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    MediaID = null;
                }
                else
                {
                    MediaID = Common.Helpers.AsGuid(value);
                }
            }
        }

        [XmlElement("comments")]
        public string Comments { get; set; }
    }
}
