/*
 * Models a billing record that XML-serializes as a billing element with a recordtime attribute and
 * repeated item children, each carrying fieldid, value and unlisted attributes. Named properties
 * such as Project, Phase, Media and the custom fields are views over the single BillingItems list.
 * Getters return the first matching item's Value or an empty string, and setters overwrite the
 * first match or append a new item, creating the list if it is null. Matching compares a
 * lowercased FieldId with a fixed id and, for some fields, also accepts a PredefineType code.
 * PredefineType is never serialized, so items read back from XML can be matched only by FieldId.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cyvaro.FrameWork;
using System.ComponentModel;

namespace DalvoZa.Data
{
    /// <summary>
    /// One entry of the billing list; FieldId names the field and Value holds its content.
    /// </summary>
    [Serializable()]
    [XmlType(TypeName = "item")]
    public class BillingItem
    {
        /// <summary>
        /// Serialized as the fieldid attribute; it is always compared lowercased, so its case in
        /// the XML does not matter.
        /// </summary>
        [XmlAttribute("fieldid")]
        public String FieldId { get; set; }
        [XmlAttribute("value")]
        public String Value { get; set; }
        /// <summary>
        /// Serialized as an integer; the setters in Billing only ever write 0 or 1 to it.
        /// </summary>
        [XmlAttribute("unlisted")]
        public Int32 Unlisted { get; set; }
        /// <summary>
        /// Ignored by XmlSerializer, so it exists only in memory and reads as 0 on any deserialized
        /// item; DefaultValue(0) does not change that.
        /// </summary>
        [XmlIgnore]
        [DefaultValue(0)]
        public Int32 PredefineType { get; set; }
    }

    /// <summary>
    /// Root XML type. Its only state is RecordDatesStr and BillingItems, so every named property
    /// reads from and writes into that list.
    /// </summary>
    [Serializable()]
    [XmlType(TypeName = "billing")]
    public class Billing
    {
        /// <summary>
        /// The field ids are lowercase, and every comparison lowercases both sides, so an item with
        /// fieldid PROJECT or Project also matches.
        /// </summary>
        private const String _DefaultProjectFieldID="project";
        private const String _DefaultPhaseFieldID="phase";
        private const String _DefaultCustomFieldFiledID="customfield";
        private const String _DefaultNotesFieldID = "comment";
        private const String _DefaultBillingCodeFieldID = "billcode";
        private const String _DefaultMediaFieldID = "media";

        /// <summary>
        /// Codes stored in PredefineType. The Project, Phase and custom-field setters stamp these
        /// codes on items they create, so those items can also be found by type. BillingFiled,
        /// GlobalComments and Media have no code and leave PredefineType at 0.
        /// </summary>
        public const Int32 Project_predefinedtype = 1;
        public const Int32 Phase_predefinetype = 2;
        public const Int32 Custom1_predefinetype = 3;
        public const Int32 Custom2_predefinetype = 4;

        /// <summary>
        /// Kept as the raw attribute text; nothing in this class parses it.
        /// </summary>
        [XmlAttribute("recordtime")]
        public String RecordDatesStr { get; set; }

        /// <summary>
        /// XmlElement with no wrapper puts each item directly under billing as an item element;
        /// every accessor below tolerates a null list.
        /// </summary>
        [XmlElement("item")]
        public List<BillingItem> BillingItems { get; set; }

        /// <summary>
        /// Write-only. It sets Unlisted to 1 for true and 0 for false on every project and phase
        /// item in the list, not only the first of each, and leaves all other items untouched.
        /// </summary>
        [XmlIgnore]
        public Boolean Unlisted
        {
            set
            {
                if (BillingItems != null)
                {
                    foreach (BillingItem bItem in BillingItems)
                    {
                        // Each item's FieldId must be non-null because ToLower is called on it;
                        // the same precondition holds for every lookup in this class.
                        if (bItem.FieldId.ToLower() == _DefaultProjectFieldID.ToLower() || bItem.PredefineType == Project_predefinedtype)
                        {
                            bItem.Unlisted = value == true ? 1 : 0;
                        }
                        if (bItem.FieldId.ToLower() == _DefaultPhaseFieldID.ToLower() || bItem.PredefineType == Phase_predefinetype)
                        {
                            bItem.Unlisted = value == true ? 1 : 0;
                        }
                    }
                }
            }
        }

        [XmlIgnore]
        public String Project
        {
            get
            {
                // Returns String.Empty when the list is null or nothing matches; a matching item's
                // Value is returned as it is, even if it is null.
                String retVal = String.Empty;
                if (BillingItems != null)
                {
                    foreach (BillingItem bItem in BillingItems)
                    {
                        // The first match wins; if two items qualify, later ones are never read or
                        // written through this property.
                        if (bItem.FieldId.ToLower() == _DefaultProjectFieldID.ToLower() || bItem.PredefineType == Project_predefinedtype)
                        {
                            retVal = bItem.Value;
                            break;
                        }
                    }
                }
                return retVal;
            }
            // Overwrites the value of an existing item, first marking it unlisted when its old
            // value is not a GUID; otherwise adds a new item.
            set
            {
                // Example: with one item {fieldid project, value Acme}, assigning X marks the item
                // unlisted because MPUtility.IsGUID rejects Acme, then sets its value to X. With
                // no project item, a new item {project, type 1, X} is appended and its Unlisted
                // stays 0.
                Boolean found = false;
                if (BillingItems != null)
                {
                    foreach (BillingItem bItem in BillingItems)
                    {
                        if (bItem.FieldId.ToLower() == _DefaultProjectFieldID.ToLower() || bItem.PredefineType == Project_predefinedtype)
                        {
                            if (!MPUtility.IsGUID(bItem.Value))
                            {
                                bItem.Unlisted = 1;
                            }
                            bItem.Value = value;
                            found = true;
                            break;
                        }
                    }
                }
                // Reached when the list is null, empty or has no match; the new item is stamped
                // with both the project id and the type code, so both lookup paths find it.
                if (!found)
                {
                    if (BillingItems == null)
                    {
                        BillingItems = new List<BillingItem>();
                    }
                    BillingItem newItem = new BillingItem();
                    newItem.FieldId = _DefaultProjectFieldID;
                    newItem.PredefineType = Project_predefinedtype;
                    newItem.Value = value;
                    BillingItems.Add(newItem);
                }
            }
        }

        /// <summary>
        /// Follows the same lookup and write rules as Project, keyed on FieldId phase or
        /// PredefineType 2.
        /// </summary>
        [XmlIgnore]
        public String Phase
        {
            get
            {
                String retVal = String.Empty;
                if (BillingItems != null)
                {
                    foreach (BillingItem bItem in BillingItems)
                    {
                        if (bItem.FieldId.ToLower() == _DefaultPhaseFieldID.ToLower() || bItem.PredefineType == Phase_predefinetype)
                        {
                            retVal = bItem.Value;
                            break;
                        }
                    }
                }
                return retVal;
            }
            // Like Project, this overwrites the value of an existing item; the GUID check runs
            // on the old value before the overwrite.
            set
            {
                Boolean found = false;
                if (BillingItems != null)
                {
                    foreach (BillingItem bItem in BillingItems)
                    {
                        if (bItem.FieldId.ToLower() == _DefaultPhaseFieldID.ToLower() || bItem.PredefineType == Phase_predefinetype)
                        {
                            if (!MPUtility.IsGUID(bItem.Value))
                            {
                                bItem.Unlisted = 1;
                            }
                            bItem.Value = value;
                            found = true;
                            break;

                        }
                    }
                }
                if (!found)
                {
                    if (BillingItems == null)
                    {
                        BillingItems = new List<BillingItem>();
                    }
                    BillingItem newItem = new BillingItem();
                    newItem.FieldId = _DefaultPhaseFieldID;
                    newItem.PredefineType = Phase_predefinetype;
                    newItem.Value = value;
                    BillingItems.Add(newItem);
                }
            }
        }


        /// <summary>
        /// Reads and writes the billcode item by FieldId alone; a newly created item keeps
        /// PredefineType 0, and no unlisted handling applies.
        /// </summary>
        [XmlIgnore]
        public String BillingFiled
        {
            get
            {
                String retVal = String.Empty;
                if (BillingItems != null)
                {
                    foreach (BillingItem bItem in BillingItems)
                    {
                        if (bItem.FieldId.ToLower() == _DefaultBillingCodeFieldID.ToLower())
                        {
                            retVal = bItem.Value;
                            break;
                        }
                    }
                }
                return retVal;
            }
            set
            {
                Boolean found = false;
                if (BillingItems != null)
                {
                    foreach (BillingItem bItem in BillingItems)
                    {
                        if (bItem.FieldId.ToLower() == _DefaultBillingCodeFieldID.ToLower())
                        {
                            bItem.Value = value;
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                {
                    if (BillingItems == null)
                    {
                        BillingItems = new List<BillingItem>();
                    }
                    BillingItem newItem = new BillingItem();
                    newItem.FieldId = _DefaultBillingCodeFieldID;
                    newItem.Value = value;
                    BillingItems.Add(newItem);
                }
            }
        }

        /// <summary>
        /// Backed by the item whose FieldId is comment, with the same first-match and append rules
        /// as BillingFiled.
        /// </summary>
        [XmlIgnore]
        public String GlobalComments
        {
            get
            {
                String retVal = String.Empty;
                if (BillingItems != null)
                {
                    foreach (BillingItem bItem in BillingItems)
                    {
                        if (bItem.FieldId.ToLower() == _DefaultNotesFieldID.ToLower())
                        {
                            retVal = bItem.Value;
                            break;
                        }
                    }
                }
                return retVal;
            }
            set
            {
                Boolean found = false;
                if (BillingItems != null)
                {
                    foreach (BillingItem bItem in BillingItems)
                    {
                        if (bItem.FieldId.ToLower() == _DefaultNotesFieldID.ToLower())
                        {
                            bItem.Value = value;
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                {
                    if (BillingItems == null)
                    {
                        BillingItems = new List<BillingItem>();
                    }
                    BillingItem newItem = new BillingItem();
                    newItem.FieldId = _DefaultNotesFieldID;
                    newItem.Value = value;
                    BillingItems.Add(newItem);
                }
            }
        }

        /// <summary>
        /// Backed by the media item, matched by FieldId alone, with the same first-match and append
        /// rules.
        /// </summary>
        [XmlIgnore]
        public String Media
        {
            get
            {
                String retVal = String.Empty;
                if (BillingItems != null)
                {
                    foreach (BillingItem bItem in BillingItems)
                    {
                        if (bItem.FieldId.ToLower() == _DefaultMediaFieldID.ToLower())
                        {
                            retVal = bItem.Value;
                            break;
                        }
                    }
                }
                return retVal;
            }
            set
            {
                Boolean found = false;
                if (BillingItems != null)
                {
                    foreach (BillingItem bItem in BillingItems)
                    {
                        if (bItem.FieldId.ToLower() == _DefaultMediaFieldID.ToLower())
                        {
                            bItem.Value = value;
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                {
                    if (BillingItems == null)
                    {
                        BillingItems = new List<BillingItem>();
                    }
                    BillingItem newItem = new BillingItem();
                    newItem.FieldId = _DefaultMediaFieldID;
                    newItem.Value = value;
                    BillingItems.Add(newItem);
                }
            }
        }

        /// <summary>
        /// Looks up an item by the given id, case-insensitively and without regard to
        /// PredefineType, and returns an empty string when nothing matches. A null FieldID throws
        /// if the list has any item.
        /// </summary>
        public String GetCustomFiled(String FieldID)
        {
            String retVal = String.Empty;
            if (BillingItems != null)
            {
                foreach (BillingItem bItem in BillingItems)
                {
                    if (bItem.FieldId.ToLower() == FieldID.ToLower())
                    {
                        retVal = bItem.Value;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Takes no field id and always targets the customfield item (or PredefineType 3), the same
        /// item CustomField1 uses. Unlike that setter, it first marks the item unlisted when its
        /// old value is not a GUID.
        /// </summary>
        public void SetCustomFiled(String value)
        {
            Boolean found = false;
            if (BillingItems != null)
            {
                foreach (BillingItem bItem in BillingItems)
                {
                    if (bItem.FieldId.ToLower() == _DefaultCustomFieldFiledID.ToLower() || bItem.PredefineType == Custom1_predefinetype)
                    {
                        if (!MPUtility.IsGUID(bItem.Value))
                        {
                            bItem.Unlisted = 1;
                        }
                        bItem.Value = value;
                        found = true;
                        break;
                    }

                }
            }
            // The created item has FieldId customfield and PredefineType 3, so a later
            // CustomField1 read returns this value.
            if (!found)
            {
                if (BillingItems == null)
                {
                    BillingItems = new List<BillingItem>();
                }
                BillingItem newItem = new BillingItem();
                newItem.FieldId = _DefaultCustomFieldFiledID;
                newItem.PredefineType = Custom1_predefinetype;
                newItem.Value = value;
                BillingItems.Add(newItem);
            }

        }

        /// <summary>
        /// Shares its item with SetCustomFiled; assigning through this property skips the GUID
        /// check, so Unlisted keeps its previous value.
        /// </summary>
        [XmlIgnore]
        public String CustomField1
        {
            get
            {
                String retVal = String.Empty;
                if (BillingItems != null)
                {
                    foreach (BillingItem bItem in BillingItems)
                    {
                        if (bItem.FieldId.ToLower() == _DefaultCustomFieldFiledID.ToLower() || bItem.PredefineType == Custom1_predefinetype)
                        {
                            retVal = bItem.Value;
                            break;
                        }
                    }
                }
                return retVal;
            }
            // Overwrites the value of an existing match, or adds a new item.
            set
            {
                Boolean found = false;
                if (BillingItems != null)
                {
                    foreach (BillingItem bItem in BillingItems)
                    {
                        if (bItem.FieldId.ToLower() == _DefaultCustomFieldFiledID.ToLower() || bItem.PredefineType == Custom1_predefinetype)
                        {
                            bItem.Value = value;
                            found = true;
                            break;
                        }

                    }
                }
                if (!found)
                {
                    if (BillingItems == null)
                    {
                        BillingItems = new List<BillingItem>();
                    }
                    BillingItem newItem = new BillingItem();
                    newItem.FieldId = _DefaultCustomFieldFiledID;
                    newItem.PredefineType = Custom1_predefinetype;
                    newItem.Value = value;
                    BillingItems.Add(newItem);
                }
            }
        }

        /// <summary>
        /// Matches by PredefineType 4 only, never by FieldId, so it finds only items stamped in
        /// memory. After an XML round trip the getter returns an empty string and the setter
        /// appends a new item.
        /// </summary>
        [XmlIgnore]
        public String CustomField2
        {
            get
            {
                String retVal = String.Empty;
                if (BillingItems != null)
                {
                    foreach (BillingItem bItem in BillingItems)
                    {
                        if (bItem.PredefineType == Custom2_predefinetype)
                        {
                            retVal = bItem.Value;
                            break;
                        }
                    }
                }
                return retVal;
            }
            // Adds an item with an empty FieldId, so code that lowers FieldId on this list can
            // still reach past it.
            set
            {
                Boolean found = false;
                if (BillingItems != null)
                {
                    foreach (BillingItem bItem in BillingItems)
                    {
                        if (bItem.PredefineType == Custom2_predefinetype)
                        {
                            bItem.Value = value;
                            found = true;
                            break;
                        }

                    }
                }
                if (!found)
                {
                    if (BillingItems == null)
                    {
                        BillingItems = new List<BillingItem>();
                    }
                    BillingItem newItem = new BillingItem();
                    newItem.FieldId = String.Empty;
                    newItem.PredefineType = Custom2_predefinetype;
                    newItem.Value = value;
                    BillingItems.Add(newItem);
                }
            }
        }
    }

}
