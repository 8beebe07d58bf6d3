using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.RQM
{
    /// <summary>
    /// Represents a RemoteDevicePackageInfo entity object.
    /// </summary>
    [Serializable]
    public class RemoteDevicePackageInfoEntity:BaseEntity
    {
        /// <summary>
        /// Specifies Remote Print Device Package Id.
        /// </summary>
        public System.Guid DevicePackageID { get; set; }

        /// <summary>
        /// Specifies Remote Device ID.
        /// </summary>
        public System.Guid DeviceID { get; set; }

        /// <summary>
        /// Specifies Remote Print Device Package Type.
        /// </summary>
        public DevicePackageInfoType Type { get; set; }

        /// <summary>
        /// Specifies Remote Cloud Printer ID.
        /// </summary>
        public System.Nullable<Guid> CloudPrinterID { get; set; }

        /// <summary>
        /// Specifies OS Architecture of a remote printer package.
        /// </summary>
        public OSArchitecture OSArchitecture { get; set; }

        /// <summary>
        /// Specifies Driver ID of Remote Package Info.
        /// </summary>
        public System.Guid DriverId { get; set; }

        /// <summary>
        /// Specifies Remote Driver Profile ID.
        /// </summary>
        public System.Nullable<Guid> DriverProfileId { get; set; }

        /// <summary>
        /// Specifies Remote Package Info Status.
        /// </summary>
        public Common.Status Status { get; set; }

        /// <summary>
        /// Specifies Remote Package Info Creation date UTC.
        /// </summary>
        public System.Nullable<DateTime> CreateDateUtc { get; set; }

        /// <summary>
        /// Specifies Remote Package Info Last Modified UTC.
        /// </summary>
        public System.Nullable<DateTime> LastModifiedUtc { get; set; }

        /// <summary>
        /// Specifies Remote Package Info OS Type Collection.
        /// </summary>
        public long OSTypes { get; set; }
    }//End of RemoteDevicePackageInfoEntity Class

}//End of DalvoZa.Business.Entity.RQM Namespace
