/*
 * Request and response shapes for the web API calls, exchanged as XML; apart from
 * DiscoveredPrinterInformation's constructor defaults they only hold data. Most take their element
 * names from property names, while the remote-device registration types pin lowercase names with
 * XmlType and XmlElement, so renaming those C# members leaves the wire format unchanged. Under
 * XmlSerializer, filters deriving from ApiFilter also carry that base type's public members.
 */
using DalvoZa.Business.Entity;
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalvoZa.Popup.Host.Runtime.WebApi.DTO
{
    /// <summary>
    /// Data is a plain string, so any structured payload must be encoded into text and parsed back
    /// by the caller.
    /// </summary>
    [Serializable]
    public class PServiceResult
    {
        public bool Status { get; set; }
        public string Message { get; set; }
        public string Data { get; set; }
    }

    [Serializable]
    public class NotifyNetworkModeFilter
    {
        public NetworkMode NetworkMode { get; set; }
        public bool RemoteWork { get; set; }
    }

    [Serializable]
    public class DiscoveryProgressRequest
    {
        public string RequestID { get; set; }
        public int Status { get; set; }
        public DiscoveredPrinterInformation PrinterInfo { get; set; }
    }

    /// <summary>
    /// It lacks the [Serializable] attribute its neighbours have; XmlSerializer does not need it,
    /// but serializers that check for it will refuse this type.
    /// </summary>
    public class DiscoveredPrinterInformation
    {
        public PrinterInterfaceType InterfaceType { get; set; }
        public string VendorOrManufacturer { get; set; }
        public string IPAddressOrQueueName { get; set; }
        public string NameOrModel { get; set; }
        public string Description { get; set; }
        public string DisplayName { get; set; }
        public string PrinterUrl { get; set; }
        public string PrinterUIID { get; set; }
        public int PrinterPort { get; set; }
        public List<string> PrinterLanguages { get; set; }
        public bool IsV4Driver { get; set; }
        public bool IsXpsDriver { get; set; }

        /// <summary>
        /// Strings start empty rather than null and the language list already exists, so readers
        /// need no null checks; PrinterUIID is not set and stays null. PrinterPort -1 lies outside
        /// the port range 0–65535, so an unset port can be told from a real one. On
        /// deserialization, elements missing from the XML keep these defaults.
        /// </summary>
        public DiscoveredPrinterInformation()
        {
            VendorOrManufacturer = string.Empty;
            IPAddressOrQueueName = string.Empty;
            NameOrModel = string.Empty;
            Description = string.Empty;
            DisplayName = string.Empty;
            PrinterUrl = string.Empty;
            PrinterPort = -1;
            PrinterLanguages = new List<string>();
            IsV4Driver = false;
            IsXpsDriver = false;
        }
    }

    [Serializable]
    public class PrinterDiscoveryResultEntity
    {
        public bool DiscoveryInProgress { get; set; }
        public List<PrinterInformation> Printers { get; set; }
    }

    [Serializable]
    public class RegistraionResponseData
    {
        public string AccountName { get; set; }
        public string AccountCode { get; set; }
    }

    [Serializable]
    [XmlType("registerremotedevicesrequest")]
    public class RegisterRemoteDevicesRequest
    {
        [XmlElement("remotedevicedetails")]
        public RemoteDeviceDetails RemoteDeviceDetails { get; set; }
    }

    [Serializable]
    [XmlType("remotedevicedetails")]
    public class RemoteDeviceDetails
    {
        [XmlElement("username")]
        public string UserName { get; set; }

        [XmlElement("machinename")]
        public string MachineName { get; set; }

        [XmlElement("machineip")]
        public string MachineIP { get; set; }

        /// <summary>
        /// XmlElement on a list flattens it: each QueueInfo becomes its own &lt;queuelist&gt;
        /// element directly under &lt;remotedevicedetails&gt;, so two queues give two sibling
        /// &lt;queuelist&gt; nodes and no wrapper.
        /// </summary>
        [XmlElement("queuelist")]
        public List<QueueInfo> QueueList { get; set; }

        [XmlElement("agentversion")]
        public string AgentVersion { get; set; }
    }

    [Serializable]
    [XmlType("queueinfo")]
    public class QueueInfo
    {
        [XmlElement("queuename")]
        public string QueueName { get; set; }

        [XmlElement("queuetype")]
        public RQMPrinterType QueueType { get; set; }
    }

    [Serializable]
    [XmlType("registerremotedevicesresponse")]
    public class RegisterRemoteDevicesResponse
    {
        /// <summary>
        /// XmlSerializer writes 'true' or 'false' and reads those or '1'/'0'; any other text makes
        /// deserialization fail.
        /// </summary>
        [XmlElement("status")]
        public bool Status { get; set; }

        [XmlElement("message")]
        public string Message { get; set; }
    }

    [Serializable]
    public class DeleteRegisterPrinterFilter : ApiFilter
    {
        public Guid PrinterId { get; set; }
    }

    [Serializable]
    public class RegisterPrinterFilter : ApiFilter
    {
        public PrinterInterfaceType Type { get; set; }
        public string DisplayName { get; set; }
        public string VendorOrManufacturer { get; set; }
        public string IPAddressOrQueueName { get; set; }
        public string NameOrModel { get; set; }
        public string Description { get; set; }
        public string ExtendedProperties { get; set; }
        public string PrinterUrl { get; set; }
        /// <summary>
        /// Spelled PrinterUUID here but PrinterUIID on DiscoveredPrinterInformation, so the element
        /// names differ and copying between them must map this field explicitly.
        /// </summary>
        public string PrinterUUID { get; set; }
        /// <summary>
        /// One string here while discovery results hold a List&lt;string&gt;; moving between them
        /// needs a join and split, and this code fixes no separator.
        /// </summary>
        public string PrinterLanguages { get; set; }
    }

    [Serializable]
    public class ValidateEmailFilter : ApiFilter
    {
        public string EmailId { get; set; }
        public string UserName { get; set; }
        public string CompanyCode { get; set; }
    }

    /// <summary>
    /// Not derived from ApiFilter, unlike ValidateEmailFilter, so only these three values are sent.
    /// </summary>
    [Serializable]
    public class RegistraionFilter
    {
        public string EmailId { get; set; }
        public string OTP { get; set; }
        public string CompanyCode { get; set; }
    }

    [Serializable]
    public class SubmitDriverInstallActionFilter
    {
        /// <summary>
        /// Stays Guid.Empty when not assigned, and that is what gets sent.
        /// </summary>
        public Guid PrinterId { get; set; }
        public DriverInstallAction Action { get; set; }
    }

    [Serializable]
    public class WFHDiscoverDeviceEntity
    {
        public Guid DeviceId { get; set; }
        public PrinterScopeType Scope { get; set; }
        public string DisplayName { get; set; }
        public string VendorOrManufacturer { get; set; }
        public string IPAddressOrQueueName { get; set; }
        public string NameOrModel { get; set; }
        public string Description { get; set; }
        public string ExtendedProperties { get; set; }
    }

    [Serializable]
    public class WFHDriverInstallStatusEntity
    {
        public bool InstallationInProgress { get; set; }
        /// <summary>
        /// No initializer, so Details is null until assigned or deserialized; check before
        /// iterating.
        /// </summary>
        public List<WFHDriverInstallDetailsEntity> Details { get; set; }
    }

    [Serializable]
    public class WFHDriverInstallDetailsEntity
    {
        public Guid PrinterId { get; set; }
        public string DriverName { get; set; }
        public string DriverVersion { get; set; }
        public string QueueName { get; set; }
        public PrinterInstallStatus Status { get; set; }
        public double Percentage { get; set; }

        public RemoteDeviceType RemoteDeviceType { get; set; }
    }

    [Serializable]
    public class WFHEquipmentEntity
    {
        public Guid EquipmentId { get; set; }
        public string DisplayName { get; set; }
        public string VendorOrManufacturer { get; set; }
        public string IPAddressOrQueueName { get; set; }
        public string NameOrModel { get; set; }
        public string Description { get; set; }
        public string ExtendedProperties { get; set; }
        public bool IsActive { get; set; }
    }
}
