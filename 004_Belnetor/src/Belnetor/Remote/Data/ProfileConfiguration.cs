/*
 * Describes a print profile to apply: its identifiers, session, file path, driver links, display
 * settings, and the target device's address, port type and port number.
 */
using DalvoZa.Common;
using System;

namespace Abacus.Remote.Data
{
    [Serializable]
    public class ProfileConfiguration
    {
        public string ProfileID { get; set; }
        public string SessionId { get; set; }
        public string ProfileFilePath { get; set; }
        /// <summary>
        /// DriverId is a string here but a Guid in ProfileInfo, so moving between them needs a
        /// conversion.
        /// </summary>
        public string DriverId { get; set; }
        public string DriverRefId { get; set; }
        public string Title { get; set; }
        public string Comments { get; set; }
        public string ColorInfo { get; set; }
        public string PageInfo { get; set; }
        public string DuplexInfo { get; set; }
        public string ResolutionInfo { get; set; }
        public string DeviceIP { get; set; }
        public PortType DevicePortType { get; set; }
        public int DevicePort { get; set; }
    }
}
