using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.RQM
{
    /// <summary>
    /// Represents a DriverProfileEntity entity object.
    /// </summary>
    [Serializable]
    public class DriverProfileEntity : BaseEntity
    {
        /// <summary>
        /// Gets or sets the Driver Profile ID.
        /// </summary>
        /// <value>
        /// The driver profile ID.
        /// </value>
        public System.Guid DriverProfileId { get; set; }

        /// <summary>
        /// Gets or sets the driver Id.
        /// </summary>
        /// <value>
        /// The driver Id.
        /// </value>
        public System.Guid DriverId { get; set; }

        /// <summary>
        /// Gets or sets the Profile name.
        /// </summary>
        /// <value>
        /// The profile name.
        /// </value>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the profile comments.
        /// </summary>
        /// <value>
        /// The profile comments.
        /// </value>
        public string Comments { get; set; }

        /// <summary>
        /// Gets or sets the profile reference.
        /// </summary>
        /// <value>
        /// The profile reference.
        /// </value>
        public string ProfileReference { get; set; }

        /// <summary>
        /// Gets or sets the profile ColorInfo.
        /// </summary>
        /// <value>
        /// The color info.
        /// </value>
        public string ColorInfo { get; set; }

        /// <summary>
        /// Gets or sets the profile PageInfo.
        /// </summary>
        /// <value>
        /// The page info.
        /// </value>
        public string PageInfo { get; set; }

        /// <summary>
        /// Gets or sets the DuplexInfo.
        /// </summary>
        /// <value>
        /// The duplex info.
        /// </value>
        public string DuplexInfo { get; set; }

        /// <summary>
        /// Gets or sets the ResolutionInfo.
        /// </summary>
        /// <value>
        /// The resolution info.
        /// </value>
        public string ResolutionInfo { get; set; }

        /// <summary>
        /// Gets or sets the orientation.
        /// </summary>
        /// <value>
        /// The orientation.
        /// </value>
        public string Orientation { get; set; }

        /// <summary>
        /// Gets or sets the CreateDateUtc.
        /// </summary>
        /// <value>
        /// The profile create date UTC.
        /// </value>
        public Nullable<DateTime> CreateDateUtc { get; set; }

        /// <summary>
        /// Gets or sets the LastModifiedUtc.
        /// </summary>
        /// <value>
        /// The profile last modified date UTC.
        /// </value>
        public Nullable<DateTime> LastModifiedUtc { get; set; }

        /// <summary>
        /// Gets or sets the Status.
        /// </summary>
        /// <value>
        /// The status of a profile.
        /// </value>
        public Common.Status Status { get; set; }

    }//End of DriverProfileEntity Class

}//End of DalvoZa.Business.Entity.RQM Namespace
