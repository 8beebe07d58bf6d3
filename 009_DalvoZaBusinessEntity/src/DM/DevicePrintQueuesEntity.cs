using DalvoZa.Common;
using System;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.DM
{
    /// <summary>
    /// This Entity will handle all the device print queue information and its properties. 
    /// This will be linked to the Equipment and Device
    /// </summary>
    [Serializable]
    [XmlType("printqueue")]
    public class DevicePrintQueuesEntity : BaseEntity
    {
        #region DevicePrintQueues Entity Constructor
        /// <summary>
        /// Empty constructor for DevicePrintQueueEntity
        /// </summary>
        public DevicePrintQueuesEntity()
        {
            // The property initializer already sets this to empty; repeating it here keeps the
            // value non-null even if the initializer is later removed, since the full constructor
            // chains through this one.
            PortHostIPorName = string.Empty;
        }

        /// <summary>
        /// Constructor for DevicePrintQueueEntity
        /// </summary>
        /// <param name="printQueueID">PrintQueueID Value</param>
        /// <param name="deviceID">DeviceID Value</param>
        /// <param name="fullQueueName">FullQueueName Value</param>
        /// <param name="monitorType">MonitorType Value</param>
        /// <param name="trackingStatus">TrackingStatus Value</param>
        /// <param name="status">Status Value</param>
        /// <param name="processFlags">ProcessFlags Value</param>
        /// <param name="enablePrintingRules">EnablePrintingRules Value</param>
        /// <param name="enablePrintRetrieval">EnablePrintRetrieval Value</param>
        /// <param name="enablePrintValidation">EnablePrintValidation Value</param>
        /// <param name="printServer">PrintServer Value</param>
        public DevicePrintQueuesEntity(Guid printQueueID, Guid deviceID, string fullQueueName, short monitorType, byte trackingStatus, byte status, int processFlags, byte enablePrintingRules, byte enablePrintRetrieval, byte enablePrintValidation, string printServer) : this()
        {
            // The parameterized constructor runs this() first, so PortHostIPorName starts empty
            // and is never set from arguments here.
            PrintQueueID = printQueueID;
            DeviceID = deviceID;
            FullQueueName = fullQueueName;
            MonitorType = monitorType;
            TrackingStatus = trackingStatus;
            Status = status;
            ProcessFlags = processFlags;
            // EnablePrintingRules and EnablePrintValidation are short properties but arrive as
            // byte parameters; values above 255 cannot be passed through this constructor.
            EnablePrintingRules = enablePrintingRules;
            EnablePrintRetrieval = enablePrintRetrieval;
            EnablePrintValidation = enablePrintValidation;
            // IsRqmQueue, LanguageCaps, PrintServerRefID and the non-XML fields are not set by
            // this constructor and keep their defaults (false, 0, null, Guid.Empty).
            PrintServer = printServer;
        }
        #endregion

        #region DevicePrintQueues Entity Properties
        /// <summary>
        /// Gets or Sets the Device Print Queue ID
        /// </summary>
        [XmlAttribute("id")]
        public Guid PrintQueueID { get; set; }

        /// <summary>
        /// Gets or Sets the Device ID
        /// </summary>
        [XmlAttribute("deviceid")]
        public Guid DeviceID { get; set; }

        /// <summary>
        /// Gets or Sets the Fullqueue name
        /// </summary>
        [XmlAttribute("name"), Trim]
        public string FullQueueName { get; set; }

        /// <summary>
        /// Gets or Sets the monitor type
        /// </summary>
        [XmlAttribute("monitortype")]
        public short MonitorType { get; set; }

        /// <summary>
        /// Gets or Sets the tracking status
        /// </summary>
        [XmlAttribute("trackingstatus")]
        public byte TrackingStatus { get; set; }

        /// <summary>
        /// Gets or Sets a boolean value that indicates whether the device server is RQM server or not
        /// </summary>
        [XmlAttribute("isrqmqueue")]
        public bool IsRqmQueue { get; set; }

        /// <summary>
        /// Gets or Sets the status
        /// </summary>
        [XmlAttribute("status")]
        public byte Status { get; set; }

        /// <summary>
        /// Gets or Sets the process flags
        /// </summary>
        [XmlAttribute("processflags")]
        public int ProcessFlags { get; set; }

        /// <summary>
        /// Gets or Sets Enable print
        /// </summary>
        [XmlAttribute("enablerulebasedprinting")]
        public short EnablePrintingRules { get; set; }

        /// <summary>
        /// Gets or Sets the print retrieval
        /// </summary>
        [XmlAttribute("enableprintretrieval")]
        public byte EnablePrintRetrieval { get; set; }

        /// <summary>
        /// Gets or Sets the enable print validation 
        /// </summary>
        [XmlAttribute("enableprintvalidation")]
        public short EnablePrintValidation { get; set; }

        /// <summary>
        /// Gets or Sets the print server
        /// </summary>
        [XmlAttribute("printserver"), Trim]
        public string PrintServer { get; set; }

        /// <summary>
        /// Gets or Sets the print server entity. It is derived from the print server name. Not from database
        /// </summary>
        [XmlIgnore]
        public DalvoZa.Business.Entity.WM.WorkstationsEntity PrintServerEntity
        {
            // Marked XmlIgnore, so this reference is lost on an XML round trip and must be rebuilt
            // by the caller after deserializing.
            get;
            set;
        }

        /// <summary>
        /// Language Caps
        /// </summary>
        [XmlAttribute("languagecaps")]
        public long LanguageCaps { get; set; }

        /// <summary>
        /// Get or set the Local Ref ID
        /// </summary>
        [XmlAttribute("localRefID")]
        public string PrintServerRefID { get; set; }

        /// <summary>
        /// Get or set the Equipment Name
        /// </summary>
        [XmlIgnore]
        public string EquipmentName { get; set; }

        /// <summary>
        /// Get or set the Equipment ID
        /// </summary>
        [XmlIgnore]
        public Guid EquipmentID { get; set; }

        /// <summary>
        /// Get or set Port Host IP or Host name
        /// </summary>
        [XmlAttribute("porthostname")]
        public string PortHostIPorName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or Sets the format type
        /// </summary>
        public FormatType FormatType { get; set; }

        /// <summary>
        /// Gets or Sets the PriceCatalogID
        /// </summary>
        public Guid PriceCatalogID { get; set; }

        /// <summary>
        /// Indicate IPQ created for Multi physical printer
        /// </summary>
        public int MappedEquipmentNo { get; set; }
        #endregion
    }

    /// <summary>
    /// DevicePrintQueusEntityList represents a collection of Device Print Queues.
    /// </summary>
    [Serializable]
    [XmlRoot("printqueus")]
    public class DevicePrintQueuesEntityList
    {
        /// <summary>
        /// Gets or Sets the list of device print queues
        /// </summary>
        [XmlElement("printqueue")]
        public System.Collections.Generic.List<DevicePrintQueuesEntity> PrintQueues { get; set; }
    }

    /// <summary>
    /// DevicePrintQueusConfig
    /// </summary>
    [Serializable]
    [XmlRoot("trackingconfig")]
    public class DevicePrintQueueTrackingConfig
    {
        /// <summary>
        /// Gets or Sets the print server
        /// </summary>
        [XmlAttribute("printserver"), Trim]
        public string PrintServer { get; set; }

        /// <summary>
        /// Gets or Sets the port
        /// </summary>
        [XmlAttribute("port")]
        public int Port { get; set; }

        /// <summary>
        /// Gets or Sets the Queue List
        /// </summary>
        [XmlElement("printqueus")]
        public DevicePrintQueuesEntityList PrintQueueList { get; set; }

        /// <summary>
        /// Gets or Sets the remarks
        /// </summary>
        [XmlAttribute("remarks"), Trim]
        public string Remarks { get; set; }

    }
}
