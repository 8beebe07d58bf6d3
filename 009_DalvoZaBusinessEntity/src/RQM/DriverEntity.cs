using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.RQM
{
    /// <summary>
    /// Represents a Driver entity object.
    /// </summary>
    [Serializable]
    public class DriverEntity : BaseEntity
    {
        /// <summary>
        /// Specifies the Driver Id.
        /// </summary>
        /// <value>
        /// The DriverId.
        /// </value>
        public System.Guid DriverId { get; set; }

        /// <summary>
        /// Specifies the Driver Type.
        /// </summary>
        /// <value>
        /// The DriverType.
        /// </value>
        public DriverType DriverType { get; set; }

        /// <summary>
        /// Specifies the Driver Name.
        /// </summary>
        /// <value>
        /// The driver name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Specifies the driver Model Name.
        /// </summary>
        /// <value>
        /// The ModelName.
        /// </value>
        public string ModelName { get; set; }

        /// <summary>
        /// Specifies the driver Installer File name.
        /// </summary>
        /// <value>
        /// The Installer filename.
        /// </value>
        public string InfFileName { get; set; }

        /// <summary>
        /// Specifies the Driver Reference.
        /// </summary>
        /// <value>
        /// The driver Reference.
        /// </value>
        public string DriverReference { get; set; }

        /// <summary>
        /// Specifies the Driver Class ID of a driver.
        /// </summary>
        /// <value>
        /// The driver Class ID.
        /// </value>
        public string DriverClassID { get; set; }

        /// <summary>
        /// Specifies the Driver Class.
        /// </summary>
        /// <value>
        /// The Driver Class.
        /// </value>
        public DriverClass DriverClass { get; set; }

        /// <summary>
        /// Specifies the Driver Architecture. 
        /// </summary>
        /// <value>
        /// The Driver Architecture.
        /// </value>
        public DriverArchitecture DriverArchitecture { get; set; }

        /// <summary>
        /// Specifies the Driver Version. 
        /// </summary>
        /// <value>
        /// The Driver Version.
        /// </value>
        public string DriverVersion { get; set; }

        /// <summary>
        /// Specifies the Driver Created DateTime in UTC format.
        /// </summary>
        /// <value>
        /// The driver Created DateTime in UTC format.
        /// </value>
        public Nullable<DateTime> CreateDateUtc { get; set; }

        /// <summary>
        /// Specifies the Driver Last Modified DateTime in UTC format.
        /// </summary>
        /// <value>
        /// The driver Last Modified DateTime in UTC format.
        /// </value>
        public Nullable<DateTime> LastModifiedUtc { get; set; }

        /// <summary>
        /// Specifies the driver Status.
        /// </summary>
        /// <value>
        /// The driver status.
        /// </value>
        public Common.Status Status { get; set; }

        /// <summary>
        /// Specifies the Driver Print Processor. 
        /// </summary>
        /// <value>
        /// The Driver Print Processor.
        /// </value>
        public string PrintProcessor { get; set; }

        /// <summary>
        /// Specifies the Driver File Size. 
        /// </summary>
        /// <value>
        /// The Driver File Size.
        /// </value>
        public long FileSize { get; set; }

        /// <summary>
        /// Specifies the Driver CheckSum.
        /// </summary>
        /// <value>
        /// The Driver CheckSum.
        /// </value>
        public string DriverCheckSum { get; set; }

    }//End of DriverEntity Class

}//End of DalvoZa.Business.Entity.RQM Namespace
