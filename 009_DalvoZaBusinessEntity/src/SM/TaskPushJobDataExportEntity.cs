/*
 * Describes the XML shape of a data-export push job: the export root nests a corp-code element, a
 * source element and an auto-billing element, which in turn nests email and FTP delivery elements.
 * Almost every setting is a plain string carrying the Trim attribute, including yes/no style
 * flags, so interpreting those strings is left to the code that reads the object. The sort options
 * class exposes its text "order" element as an enum through a property that parses on read and
 * caches the result in a private field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.SM
{    
    /// <summary>
    /// ExportDataType and OrderedFields are child elements, not attributes, so they appear as text
    /// content under the export element.
    /// </summary>
    public class TaskPushJobDataExportEntity
    {
        [Trim]
        [XmlElement("exportdatatype")]
        public string ExportDataType { get; set; }

        [Trim]
        [XmlElement("orderedfields")]
        public string OrderedFields { get; set; }

        [XmlElement("corpcode", Type = typeof(TaskPushJobCorpCodeEntity))]
        public TaskPushJobCorpCodeEntity CorpCode { get; set; }

        [XmlElement("source", Type = typeof(PushJobDataExportSourceEntity))]
        public PushJobDataExportSourceEntity PushJobDataExportSource { get; set; }
               
        [XmlElement("autobillinginfo", Type = typeof(PushJobDataExportAutoBillingEntity))]
        public PushJobDataExportAutoBillingEntity PushJobDataExportAutoBillingInfo { get; set; }
    }

    [Serializable]
    public class PushJobDataExportSourceEntity
    {
        [Trim]
        [XmlAttribute("type")]
        public string Type { get; set; }

        [Trim]
        [XmlElement("sql")]
        public string Sql { get; set; }

        /// <summary>
        /// Each filter is a bare string written as a "filter" element inside a "filters" wrapper.
        /// </summary>
        [XmlArray("filters")]
        [XmlArrayItem("filter")]
        public List<string> FilterList { get; set; }

        [XmlElement("sortoptions", Type = typeof(PushJobDataExportSortOptionsEntity))]
        public PushJobDataExportSortOptionsEntity PushJobDataExportSortOptions { get; set; }
    }

    [Serializable]
    public class PushJobDataExportSortOptionsEntity
    {
        [Trim]
        [XmlAttribute("col")]
        public string Column { get; set; }

        [Trim]
        [XmlElement("order")]
        public string Order { get; set; }

        /// <summary>
        /// A non-empty Order string takes precedence: every get re-parses it with Enum.Parse, which
        /// accepts a member name (case-sensitive) or a number and throws ArgumentException for
        /// anything else. The setter only stores the backing field, so an assigned value is
        /// returned only while Order is null or empty; otherwise the next get overwrites it with
        /// the parsed Order.
        /// </summary>
        [XmlIgnore]
        public SortOptions OrderType
        {
            get
            {
                if (!string.IsNullOrEmpty(this.Order))
                {
                    this.order = (SortOptions)Enum.Parse(typeof(SortOptions), this.Order);
                }
                return this.order;
            }
            set
            {
                this.order = value;
            }
        }
        /// <summary>
        /// Holds the last parsed or assigned value; it starts at the enum's zero value, which is
        /// returned when Order is empty and nothing was assigned.
        /// </summary>
        private SortOptions order;
    }

    [Serializable]
    public class PushJobDataExportSourceFilterEntity
    {
        [Trim]
        [XmlAttribute("type")]
        public string Type { get; set; }

        [Trim]
        [XmlAttribute("value")]
        public string Value { get; set; }
    }

    [Serializable]
    public class PushJobDataExportAutoBillingEntity
    {
        [Trim]
        [XmlAttribute("showbillingpage")]
        public string ShowBillingPage { get; set; }

        /// <summary>
        /// The attribute name must match the XML exactly, spelling included, or the value is not
        /// read.
        /// </summary>
        [Trim]
        [XmlAttribute("billlingperiod")]
        public string BilllingPeriod { get; set; }

        [Trim]
        [XmlAttribute("client")]
        public string Client { get; set; }

        /// <summary>
        /// XML names are case-sensitive, so the capital Z is part of the attribute name that must
        /// appear in the document.
        /// </summary>
        [Trim]
        [XmlAttribute("emailfileZip")]
        public string EmailFileZip { get; set; }

        [XmlElement("emailinfo", Type = typeof(PushJobDataExportEmailEntity))]
        public PushJobDataExportEmailEntity PushJobDataExportEmailInfo { get; set; }

        [XmlElement("ftpinfo", Type = typeof(PushJobDataExportFTPEntity))]
        public PushJobDataExportFTPEntity PushJobDataExportFTPInfo { get; set; }
    }

    [Serializable]
    public class PushJobDataExportEmailEntity
    {
        [Trim]
        [XmlAttribute("sendviaemail")]
        public string SendViaEmail { get; set; }

        [Trim]
        [XmlAttribute("emailtoaddress")]
        public string EmailToAddress { get; set; }

        [Trim]
        [XmlAttribute("emailfromaddress")]
        public string EmailFromAddress { get; set; }

        [Trim]
        [XmlAttribute("emailpass")]
        public string EmailPass { get; set; }

        [Trim]
        [XmlAttribute("emailuser")]
        public string EmailUser { get; set; }        

        [Trim]
        [XmlAttribute("emailserver")]
        public string EmailServer { get; set; }
    }

    [Serializable]
    public class PushJobDataExportFTPEntity
    {
        [Trim]
        [XmlAttribute("sendviaftp")]
        public string SendViaFTP { get; set; }

        [Trim]
        [XmlAttribute("ftpaddress")]
        public string FTPAddress { get; set; }

        [Trim]
        [XmlAttribute("ftpfolder")]
        public string FTPFolder { get; set; }

        [Trim]
        [XmlAttribute("ftpuser")]
        public string FTPUser { get; set; }

        [Trim]
        [XmlAttribute("ftppass")]
        public string FTPPass { get; set; }

        [Trim]
        [XmlAttribute("ftppassivemode")]
        public string FTPPassiveMode { get; set; }
    }

    [Serializable]
    public class PushJobDataExportDestinationTargetEntity
    {
        [Trim]
        [XmlAttribute("urlbase")]
        public string UrlBase { get; set; }

        [Trim]
        [XmlAttribute("port")]
        public string Port { get; set; }

        [Trim]
        [XmlAttribute("username")]
        public string UserName { get; set; }

        [Trim]
        [XmlAttribute("password")]
        public string Password { get; set; }

        [Trim]
        [XmlAttribute("domain")]
        public string Domain { get; set; }

        /// <summary>
        /// The one non-string setting here; the serializer reads it as an XML boolean ("true",
        /// "false", "1" or "0") and fails on other text.
        /// </summary>
        [XmlAttribute("usessl")]
        public bool UseSsl { get; set; }
    }

    [Serializable]
    public class TaskPushJobCorpCodeEntity
    {
        [Trim]
        [XmlAttribute("withprice")]
        public string WithPrice { get; set; }

        [Trim]
        [XmlAttribute("fields")]
        public string Fields { get; set; }
    }
}
