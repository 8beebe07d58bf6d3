using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DalvoZa.Common;
using DalvoZa.Business.Entity;

namespace Abacus.Cache.Entity.WH
{
    /// <summary>
    /// WFHDownloadDriverRequest
    /// </summary>
    [Serializable]
    [XmlType("wfhdownloaddriverrequest")]
    public class WFHDownloadDriverRequest
    {
        /// <summary>
        /// Driver Id to dowload driver
        /// </summary>
        [XmlElement("driverId")]
        public Guid DriverId { get; set; }
    }

    /// <summary>
    /// Client-Core class
    /// </summary>
    class WFHDriversEntity
    {
    }

    /// <summary>
    /// Print Drivers 
    /// </summary>
    [Serializable]
    [XmlType("printdrivers")]
    public class PrintDrivers
    {
        /// <summary>
        /// Download url of the driver
        /// </summary>
        [XmlElement("downloadurl")]
        public string DownloadUrl { get; set; }

        /// <summary>
        /// Print Driver
        /// </summary>
        [XmlElement("printdriver")]
        public List<PrintDriver> PrintDriver { get; set; }
    }

    /// <summary>
    /// Print driver
    /// </summary>
    [Serializable]
    [XmlType("printdriver")]
    public class PrintDriver
    {
        /// <summary>
        /// Driver Id
        /// </summary>
        [XmlElement("driverid")]
        public Guid DriverId { get; set; }

        /// <summary>
        /// Driver Name
        /// </summary>
        [XmlElement("drivername")]
        public string DriverName { get; set; }

        /// <summary>
        /// Driver Version
        /// </summary>
        [XmlElement("driverversion")]
        public string DriverVersion { get; set; }

        /// <summary>
        /// Queue name
        /// </summary>
        [XmlElement("queuename")]
        public string QueueName { get; set; }
        
        /// <summary>
        /// Driver Inf file path for 32 bit
        /// </summary>
        [XmlElement("driverinffilepath32bit")]
        public string DriverInfFilePath32Bit { get; set; }

        /// <summary>
        /// Driver Inf file path for 64 bit
        /// </summary>
        [XmlElement("driverinffilepath64bit")]
        public string DriverInfFilePath64Bit { get; set; }

        /// <summary>
        /// Driver NT Print Inf file path
        /// </summary>
        [XmlElement("ntprintinffilepath")]
        public string NtPrintInfFilePath { get; set; }

        /// <summary>
        /// Disable BiDirectional Communication
        /// </summary>
        [XmlElement("disablebidirectional")]
        public bool DisableBiDirectional { get; set; }

        /// <summary>
        /// Driver Spool After Last Page
        /// </summary>
        [XmlElement("spoolafterlastpage")]
        public bool SpoolAfterLastPage { get; set; }

        /// <summary>
        /// IsDefaultQueue. Queue defined in the location selected by the user.
        /// </summary>
        [XmlElement("isdefaultqueue")]
        public bool IsDefaultQueue { get; set; }

        /// <summary>
        /// Flag
        /// </summary>
        [XmlElement("flag")]
        public int Flag { get; set; }

        /// <summary>
        /// Driver Type
        /// </summary>
        [XmlElement("drivertype")]
        public string DriverType { get; set; }

        /// <summary>
        /// Supported Architecture
        /// </summary>
        [XmlElement("supportedarchitecture")]
        public int SupportedArchitecture { get; set; }

        /// <summary>
        /// Port Protocol
        /// </summary>
        [XmlElement("portprotocol")]
        public string PortProtocol { get; set; }

        /// <summary>
        /// Indicates whether it is installed drivers or not
        /// </summary>
        [XmlIgnore]
        public bool IsDefaultDriver { get; set; }

        /// <summary>
        /// DriverZipFileName
        /// </summary>
        [XmlIgnore]
        public string DriverZipFileName { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [XmlIgnore]
        public byte Status { get; set; }

        /// <summary>
        /// CreateDateUtc
        /// </summary>
        [XmlIgnore]
        public DateTime CreateDateUtc { get; set; }
    }

    /// <summary>
    /// Get Driver Configuration Request
    /// </summary>
    [Serializable]
    [XmlType("getdriverconfigurationrequest")]
    public class GetDriverConfigurationRequest
    {
        /// <summary>
        /// OS information
        /// </summary>
        [XmlElement("osinfo")]
        public OsInfo OsInfo { get; set; }
    }

    /// <summary>
    /// OS info
    /// </summary>
    [Serializable]
    [XmlType("osinfo")]
    public class OsInfo
    {
        /// <summary>
        /// Os Name
        /// </summary>
        [XmlElement("osname")]
        public string OsName { get; set; }

        /// <summary>
        /// Os Architecture
        /// </summary>
        [XmlElement("osarchitecture")]
        public string OsArchitecture { get; set; }

        /// <summary>
        /// Platform
        /// </summary>
        [XmlElement("platform")]
        public string Platform { get; set; }

        /// <summary>
        /// Buid Version
        /// </summary>
        [XmlElement("buildversion")]
        public string BuildVersion { get; set; }
    }
}
