using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using MsgPack.Serialization;
using System.IO;
using DalvoZa.Common;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// Cache representation of popup cache data
    /// </summary>
    [Serializable]
    [XmlType("popupcache")]
    public class PopupCache
    {
        /// <summary>
        /// Current Version
        /// </summary>
        [XmlElement("CurrentVersions")]
        public string CurrentVersion { get; set; }

        /// <summary>
        /// Current Time Stamp
        /// </summary>
        [XmlElement("CurrentTimeStamp")]
        public long CurrentTimeStamp { get; set; }

        /// <summary>
        /// Billing fields cache
        /// </summary>
        [XmlArray(ElementName = "fields")]
        [MessagePackMember(1)]
        public List<Field> BillingFields { get; set; }

        /// <summary>
        /// Department list
        /// </summary>
        [XmlElement("departments")]
        [MessagePackMember(2)]
        public GenericField Departments { get; set; }

        /// <summary>
        /// Client list
        /// </summary>
        [XmlElement("clients")]
        [MessagePackMember(3)]
        public GenericField Clients { get; set; }

        /// <summary>
        /// Billing Type Codes
        /// </summary>
        [XmlElement("billingtypecodes")]
        [MessagePackMember(4)]
        public GenericField BillingTypeCodes { get; set; }

        /// <summary>
        /// Global comments
        /// </summary>
        [XmlElement("globalcomments")]
        [MessagePackMember(5)]
        public GenericField GloablComments { get; set; }

        /// <summary>
        /// Equipment list
        /// </summary>
        [XmlElement("equipments")]
        [MessagePackMember(6)]
        public List<Equipment> Equipments { get; set; }

        /// <summary>
        /// Media list
        /// </summary>
        [XmlElement("medias")]
        [MessagePackMember(7)]
        public GenericField MediaList { get; set; }

        /// <summary>
        /// Printer queue list
        /// </summary>
        [XmlArray(ElementName = "queues")]
        [MessagePackMember(8)]
        public List<Device> Devices { get; set; }

        /// <summary>
        /// Batch settings list
        /// </summary>
        [XmlElement("batch")]
        [MessagePackMember(9)]
        public BatchSettings BatchSettings { get; set; }

        /// <summary>
        /// Snooze setting list
        /// </summary>
        [XmlElement("snooze")]
        [MessagePackMember(10)]
        public SnoozeSettings SnoozeSettings { get; set; }

        /// <summary>
        /// Config setting lit
        /// </summary>
        [XmlElement("config")]
        [MessagePackMember(11)]
        public ConfigSettings ConfigSettings { get; set; }

        /// <summary>
        /// External links
        /// </summary>
        [XmlElement("external_links")]
        [MessagePackMember(12)]
        public ExternalLinks ExternalLinks { get; set; }

        /// <summary>
        /// Do the activity query on the list or not. if not, it defaults to current users activity
        /// </summary>
        [MessagePackMember(13)]
        public ActivityQuerySetting ActivityQuery { get; set; }
    }

    /// <summary>
    /// Extension methods over MsgPack.Cli. Strings skip MessagePack entirely and travel as raw
    /// UTF-8 bytes.
    /// </summary>
    public static class MsgPack
    {
        public static byte[] SerializeUsingMsgPack(this object item)
        {
            // The string branch must match the deserializer's string branch, otherwise a packed
            // string would not read back.
            if (item is string)
            {
                return System.Text.Encoding.UTF8.GetBytes(item.ToString());
            }

            // Uses the runtime type of item, so a derived instance is packed with its own members;
            // a null item throws here.
            IMessagePackSingleObjectSerializer serializer = MessagePackSerializer.Get(item.GetType());
            using (var stream = new MemoryStream())
            {
                serializer.Pack(stream, item);
                return stream.ToArray();
            }
        }
        /// <summary>
        /// The caller must ask for the same type that was packed, or Unpack will fail or misread
        /// the data.
        /// </summary>
        public static T DeserializeUsingMsgPack<T>(this byte[] serializedObject) where T : class
        {
            if (typeof(T) == typeof(string))
            {
                return System.Text.Encoding.UTF8.GetString(serializedObject) as T;
            }
            var serializer = MessagePackSerializer.Get<T>();
            using (var stream = new MemoryStream(serializedObject))
            {
                return serializer.Unpack(stream);
            }
        }
    }

    /// <summary>
    /// Represents the popup field value entity
    /// </summary>
    [Serializable]
    [XmlType("value")]
    public class FieldValue
    {
        /// <summary>
        /// Read-only with no setter, so XmlSerializer leaves it out; it has no MessagePackMember,
        /// so it is not packed either.
        /// </summary>
        public string Type
        {
            get { return GetType().ToString(); }
        }

        /// <summary>
        /// Gets or sets the int field value ID.
        /// </summary>
        /// <value>The int field value ID.</value>
        [XmlAttribute("intid")]
        [MessagePackMember(1)]
        public int IntFieldValueID { get; set; }

        /// <summary>
        /// Sets or Gets Number of the field.
        /// </summary>
        [XmlAttribute("number")]
        [MessagePackMember(2)]
        public string Number { get; set; }

        /// <summary>
        /// Sets or Gets Name of the field
        /// </summary>
        [XmlAttribute("name")]
        [MessagePackMember(3)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the int parent ID.
        /// </summary>
        /// <value>The int parent ID.</value>
        [XmlAttribute("intparentid")]
        [MessagePackMember(4)]
        public int IntParentID { get; set; }

        /// <summary>
        /// Sets or Gets flag value.
        /// </summary>
        [XmlAttribute("flags")]
        [MessagePackMember(5)]
        public int Flags { get; set; }



        /// <summary>
        /// Sets or Gets flag to mark IsLocked
        /// </summary>
        [XmlAttribute("islocked")]
        [MessagePackMember(6)]
        public string iIsLocked
        {
            // Flags are written as "0" or "1" text in both XML and MessagePack; IsLocked is the
            // bool view of them.
            get
            {
                if (!IsLocked)
                    return "0";
                else
                    return "1";
            }
            // Text that AsBool cannot read becomes false.
            set { this.IsLocked = value.AsBool(false); }
        }

        [XmlIgnore]
        public bool IsLocked { get; set; }

        /// <summary>
        /// Sets or Gets the isdefault.
        /// </summary>
        [XmlAttribute("isdefault")]
        [MessagePackMember(7)]
        public string iIsdefault
        {
            // Same "0"/"1" encoding as iIsLocked.
            get
            {
                if (!IsDefault)
                    return "0";
                else
                    return "1";
            }
            set { IsDefault = value.AsBool(false); }
        }

        [XmlIgnore]
        public bool IsDefault { get; set; }


        /// <summary>
        /// Sets or Gets the deptname
        /// </summary>
        [XmlAttribute("deptname")]
        [MessagePackMember(8)]
        public string DepartmentName { get; set; }

        /// <summary>
        /// Sets or Gets the deptnumber
        /// </summary>
        [XmlAttribute("deptnumber")]
        [MessagePackMember(9)]
        public string DepartmentNumber { get; set; }

        /// <summary>
        /// Sets or Gets the deptid
        /// </summary>
        [XmlAttribute("deptid")]
        [MessagePackMember(10)]
        public string DepartmentIDStr { get; set; }

        /// <summary>
        /// An empty or missing deptid reads as Guid.Empty, and Guid.Empty is stored back as empty
        /// text. For example, setting Guid.Empty gives deptid="".
        /// </summary>
        [XmlIgnore]
        public Guid DepartmentID
        {
            get
            {
                // Non-empty text that is not a Guid throws FormatException from this getter.
                if (!string.IsNullOrEmpty(DepartmentIDStr))
                    return Guid.Parse(DepartmentIDStr);
                else
                    return Guid.Empty;
            }
            set
            {
                DepartmentIDStr = value == Guid.Empty ? string.Empty : value.AsString();
            }
        }

        /// <summary>
        /// Sets or gets the PDType value
        /// </summary>
        [XmlAttribute("PDType")]
        [MessagePackMember(11)]
        public int PredefinedType { get; set; }

        /// <summary>
        /// Gets or Sets the Default Billing Code
        /// </summary>
        [XmlAttribute("DefBillCodeType")]
        [MessagePackMember(12)]
        public string DefaultBillingCodeStr { get; set; }

        /// <summary>
        /// Same empty-text and Guid.Empty mapping as DepartmentID, applied to DefBillCodeType.
        /// </summary>
        [XmlIgnore]
        public Guid DefaultBillingCode
        {
            get
            {
                if (!string.IsNullOrEmpty(DefaultBillingCodeStr))
                    return Guid.Parse(DefaultBillingCodeStr);
                else
                    return Guid.Empty;
            }
            set
            {
                DefaultBillingCodeStr = value == Guid.Empty ? string.Empty : value.AsString();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is unlisted; always <c>false</c>.
        /// </summary>
        [XmlIgnore]
        public bool IsUnlisted
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the display_ number.
        /// </summary>
        /// <value>The display_ number.</value>
        [XmlIgnore]
        public string Display_Number
        {
            get
            {
                return GetDisplayText(DisplayOption.Number);
            }
        }

        /// <summary>
        /// Gets the display_ name.
        /// </summary>
        /// <value>The display_ name.</value>
        [XmlIgnore]
        public string Display_Name
        {
            get
            {
                return GetDisplayText(DisplayOption.Name);
            }
        }

        /// <summary>
        /// Gets the display_ name_ number.
        /// </summary>
        /// <value>The display_ name_ number.</value>
        [XmlIgnore]
        public string Display_Name_Number
        {
            get
            {
                return GetDisplayText(DisplayOption.Name_Number);
            }
        }

        /// <summary>
        /// Gets the display_ number_ name.
        /// </summary>
        /// <value>The display_ number_ name.</value>
        [XmlIgnore]
        public string Display_Number_Name
        {
            get
            {
                return GetDisplayText(DisplayOption.Number_Name);
            }
        }

        /// <summary>
        /// Not serialized in either format, so it is lost after a round trip.
        /// </summary>
        [XmlIgnore]
        public Guid FieldId { get; set; }

        /// <summary>
        /// The result always falls back to Number when the chosen text is empty. For example, with
        /// Name "Sales" and Number "42", Name_Number gives "Sales(42)" and Number_Name gives
        /// "42(Sales)".
        /// </summary>
        private string GetDisplayText(DisplayOption option)
        {
            string _displayText = string.Empty;
            switch (option)
            {
                case DisplayOption.Number:
                    _displayText = this.Number;
                    break;

                case DisplayOption.Name:
                    _displayText = this.Name;
                    break;

                case DisplayOption.Name_Number:
                    // When only one part is present, Name is preferred, then Number. With Name
                    // empty and Number "42" the result is "42".
                    if (!string.IsNullOrEmpty(this.Number) && !string.IsNullOrEmpty(this.Name))
                    {
                        _displayText = string.Format("{0}({1})", this.Name, this.Number);
                    }
                    else if (!string.IsNullOrEmpty(this.Name))
                    {
                        _displayText = this.Name;
                    }
                    else
                    {
                        _displayText = this.Number;
                    }
                    break;

                case DisplayOption.Number_Name:
                    // The same fallback order as Name_Number: Name first, then Number.
                    if (!string.IsNullOrEmpty(this.Number) && !string.IsNullOrEmpty(this.Name))
                    {
                        _displayText = string.Format("{0}({1})", this.Number, this.Name);
                    }
                    else if (!string.IsNullOrEmpty(this.Name))
                    {
                        _displayText = this.Name;
                    }
                    else
                    {
                        _displayText = this.Number;
                    }
                    break;

                default:
                    _displayText = this.Number;
                    break;
            }

            // Name alone may be empty, so the Name option can end up showing Number. The result
            // can still be null when Number is null.
            if (string.IsNullOrEmpty(_displayText))
            {
                _displayText = this.Number;
            }

            return _displayText;
        }
    }
}
