using System;
using DalvoZa.Business.Entity.WM;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.RQM
{
    /// <summary>
    /// Represents a WorkstationTrackingDetails entity object.
    /// </summary>

    [Serializable]
    public class WorkstationTrackingDetailsEntity : BaseEntity
    {
        /// <summary>
        /// Specifies the ID.
        /// </summary>
        /// <value>
        /// The ID.
        /// </value>
        public System.Guid ID { get; set; }

        /// <summary>
        /// Specifies the Device ID.
        /// </summary>
        /// <value>
        /// The Device ID.
        /// </value>
        public System.Nullable<Guid> DeviceID { get; set; }

        /// <summary>
        /// Specifies Workstation ID.
        /// </summary>
        /// <value>
        /// The Workstation ID.
        /// </value>
        public System.Nullable<Guid> WorkstationID { get; set; }

        /// <summary>
        /// Specifies the Machine Name.
        /// </summary>
        /// <value>
        /// The Machine Name.
        /// </value>
        public string MachineName { get; set; }

        /// <summary>
        /// Specifies the machine IP address.
        /// </summary>
        /// <value>
        /// The machine IP address.
        /// </value>
        public string MachineIP { get; set; }

        /// <summary>
        /// Specifies the Queue Name of a printer where it installed.
        /// </summary>
        /// <value>
        /// The Queue Name of a printer where it installed.
        /// </value>
        public string QueueName { get; set; }

        /// <summary>
        /// Specifies the Count of total queue exist on Machine.
        /// </summary>
        /// <value>
        /// The number of queues on the machine.
        /// </value>
        public int NoOfQueues { get; set; }

        /// <summary>
        /// Specifies the Printer Tracking Status
        /// </summary>
        /// <value>
        /// The printer tracking status.
        /// </value>
        public TrackingStatus TrackingStatus { get; set; }

        /// <summary>
        /// Specifies the Remote Agent Version
        /// </summary>
        /// <value>
        /// The remote agent Agent Version.
        /// </value>
        public string RemoteAgentVersion { get; set; }

        /// <summary>
        /// Specifies the Current Status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public Common.Status Status { get; set; }

        /// <summary>
        /// Specifies the Created Date UTC of a record.
        /// </summary>
        /// <value>
        /// The record create date UTC.
        /// </value>
        public Nullable<DateTime> CreateDateUtc { get; set; }

        /// <summary>
        /// Specifies the UTC of a record, Last Modified.
        /// </summary>
        /// <value>
        /// The record last modified date UTC.
        /// </value>
        public Nullable<DateTime> LastModifiedUtc { get; set; }

        /// <summary>
        /// Full workstation record that WorkstationID points to, filled in when the caller loads
        /// it. It stays null otherwise, and nothing here keeps it in step with WorkstationID.
        /// </summary>
        public WorkstationsEntity WorkStationDetail { get; set; }
    }
}
