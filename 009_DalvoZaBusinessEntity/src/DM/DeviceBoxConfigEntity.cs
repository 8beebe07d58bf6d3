/*
 * Maps an XML reply document through XmlSerializer attributes: the reply root holds copytracking
 * elements, each wrapping one device element whose settings are attributes, plus one configuration
 * element with one field element and an optional pagesizes list. Each constructor creates its
 * nested object and sets its strings to "", so a freshly built tree serializes complete:
 * XmlSerializer leaves out null attributes but writes empty strings as attr="". The Trim attribute
 * on string members comes from DalvoZa.Common and plays no part in the XML mapping shown here.
 */
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.DM
{
    [Serializable]
    [XmlRoot("reply")]
    public class DeviceBoxConfigEntity
    {
        public DeviceBoxConfigEntity()
        {
            // Starts empty so callers can add devices without a null check.
            CopytrackingList = new List<Copytracking>();
        }

        /// <summary>
        /// No wrapper element: each copytracking child of reply becomes one list item.
        /// </summary>
        [XmlElement("copytracking")]
        public List<Copytracking> CopytrackingList { get; set; }
    }

    [Serializable]
    public class PageDetailEntity
    {
        public PageDetailEntity()
        {
            // Chained assignment sets all three to "", so the display, length and width attributes
            // are always written, even before any value is set.
            DisplayName = length = width = "";
        }

        [Trim]
        [XmlAttribute("display")]
        public string DisplayName { get; set; }

        [Trim]
        [XmlAttribute("length")]
        public string length { get; set; }

        [Trim]
        [XmlAttribute("width")]
        public string width { get; set; }
    }

    [Serializable]
    [XmlRoot("Copytracking")]
    public class Copytracking
    {
        public Copytracking()
        {
            device = new Device();
        }

        [XmlElement("device")]
        public Device device { get; set; }
    }

    [Serializable]
    [XmlRoot("device")]
    public class Device
    {
        /// <summary>
        /// Backing field for idletimeout; the accessors pass the value through unchanged.
        /// </summary>
        private int _idletimeout;
        public Device()
        {
            configuration = new Configuration();

            manufacture = string.Empty;
            model = string.Empty;
            type = string.Empty;
            copytype = string.Empty;
            mode = string.Empty;

            ipaddress = string.Empty;
            copyboxname = string.Empty;
            // Defaults turn on copy, scan and fax tracking, page-size choice and bill at desk; the
            // other YesNo flags start as no. ByPassSecret is not set, so it keeps YesNo's zero
            // value.
            copytrack = YesNo.yes;
            scantrack = YesNo.yes;
            faxtrack = YesNo.yes;
            choosepagesize = YesNo.yes;

            loginonline = YesNo.no;
            reprinttrack = YesNo.no;
            allowbillatdesk = YesNo.yes;
            allowloginprintretrieval = YesNo.no;
            allowloginqs = YesNo.no;
            printtrack = YesNo.no;
            enableproxcard = YesNo.no;
            authcardid = YesNo.no;
            cardselfreg = YesNo.no;

            // IDs and names start as "", so the id, friendlyname, name and serialnumber attributes
            // appear even when unset.
            DeviceID = DeviceName = FriendlyName = SerialNumber = "";

            // An empty list together with ShouldSerializePageDetailList means no pagesizes element
            // is written until a size is added.
            PageDetailList = new List<PageDetailEntity>();
        }

        [Trim]
        [XmlAttribute]
        public string manufacture { get; set; }

        [Trim]
        [XmlAttribute]
        public string model { get; set; }

        [Trim]
        [XmlAttribute]
        public string type { get; set; }

        [Trim]
        [XmlAttribute]
        public string copytype { get; set; }

        [Trim]
        [XmlAttribute]
        public string mode { get; set; }

        [Trim]
        [XmlAttribute]
        public string ipaddress { get; set; }

        [Trim]
        [XmlAttribute]
        public string copyboxname { get; set; }

        [XmlAttribute]
        public YesNo copytrack { get; set; }

        [XmlAttribute]
        public YesNo scantrack { get; set; }

        [XmlAttribute]
        public YesNo faxtrack { get; set; }

        [XmlAttribute]
        public YesNo choosepagesize { get; set; }

        [XmlAttribute]
        public YesNo loginonline { get; set; }

        [XmlAttribute]
        public YesNo reprinttrack { get; set; }

        [XmlAttribute]
        public YesNo allowbillatdesk { get; set; }

        [XmlAttribute]
        public YesNo allowloginprintretrieval { get; set; }

        [XmlAttribute]
        public YesNo allowloginqs { get; set; }

        [XmlAttribute]
        public YesNo printtrack { get; set; }

        [XmlAttribute]
        public YesNo enableproxcard { get; set; }

        [XmlAttribute]
        public YesNo authcardid { get; set; }

        [XmlAttribute]
        public YesNo cardselfreg { get; set; }

        [XmlAttribute]
        public YesNo ByPassSecret { get; set; }

        /// <summary>
        /// The int attributes are always written and are 0 unless set.
        /// </summary>
        [XmlAttribute]
        public int cardnavmode { get; set; }

        [XmlAttribute]
        public int idletimeout
        {
            get
            {
                return _idletimeout;
            }
            set
            {
                _idletimeout = value;
            }
        }

        [XmlAttribute]
        public int originalstimeout { get; set; }

        [XmlAttribute]
        public int summarytimeout { get; set; }

        [XmlElement("configuration")]
        public Configuration configuration { get; set; }

        [Trim]
        [XmlAttribute("id")]
        public string DeviceID { get; set; }

        [Trim]
        [XmlAttribute("friendlyname")]
        public string FriendlyName { get; set; }

        [Trim]
        [XmlAttribute("name")]
        public string DeviceName { get; set; }

        [Trim]
        [XmlAttribute("serialnumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Produces &lt;pagesizes&gt;&lt;pagesize display="…" length="…"
        /// width="…"/&gt;&lt;/pagesizes&gt;, one pagesize per entry.
        /// </summary>
        [XmlArray("pagesizes")]
        [XmlArrayItem("pagesize")]
        public List<PageDetailEntity> PageDetailList { get; set; }

        /// <summary>
        /// XmlSerializer finds this method by the name ShouldSerialize plus the property name;
        /// returning false for a null or empty list drops the pagesizes element entirely. Renaming
        /// the property without renaming this method breaks the pairing.
        /// </summary>
        public bool ShouldSerializePageDetailList()
        {
            return PageDetailList != null && PageDetailList.Count > 0;
        }
    }

    [Serializable]
    [XmlRoot("configuration")]
    public class Configuration
    {
        public Configuration()
        {
            // Created up front so every configuration element carries exactly one field element.
            Field = new Field();
        }

        [XmlElement("field")]
        public Field Field { get; set; }
    }

    [Serializable]
    [XmlRoot("field")]
    public class Field
    {
        public Field()
        {
            // All eight attributes start as "" so each is written even when the caller sets none
            // of them.
            name = string.Empty;
            validation = string.Empty;
            sort = string.Empty;
            display = string.Empty;
            displaytext = string.Empty;
            depends = string.Empty;

            fieldtype = string.Empty;
            entrytype = string.Empty;
        }

        [Trim]
        [XmlAttribute]
        public string name { get; set; }

        [Trim]
        [XmlAttribute]
        public string validation { get; set; }

        [Trim]
        [XmlAttribute]
        public string sort { get; set; }

        [Trim]
        [XmlAttribute]
        public string display { get; set; }

        [Trim]
        [XmlAttribute]
        public string displaytext { get; set; }

        [Trim]
        [XmlAttribute]
        public string depends { get; set; }

        [Trim]
        [XmlAttribute]
        public string fieldtype { get; set; }

        [Trim]
        [XmlAttribute]
        public string entrytype { get; set; }
    }
}
