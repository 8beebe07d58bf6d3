using DalvoZa.Common;
using System;
using System.Collections.Generic;

namespace DalvoZa.Business.Entity.DO
{
    /// <summary>
    /// Scan profile. SettingAssociation has no initializer, so callers must handle a null list as
    /// well as an empty one. The constructor leaves IsDefault and EnableBatchScan false.
    /// </summary>
    [Serializable]
    public class ScanSettingEntity : BaseEntity
    {
        /// <summary>
        /// Scan Setting ID
        /// </summary>
        public Guid ScanSettingID { get; set; }

        /// <summary>
        /// Profile Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Page Orientation
        /// </summary>
        public ScanPageOrientation PageOrientation { get; set; }

        /// <summary>
        /// Resolution
        /// </summary>
        public ScanResolution Resolution { get; set; }

        /// <summary>
        /// Page Feed Type
        /// </summary>
        public ScanFeedType FeedType { get; set; }

        /// <summary>
        /// Color Option
        /// </summary>
        public ScanColorOption ColorOption { get; set; }

        /// <summary>
        /// Output File Type
        /// </summary>
        public ScanOutputFileType OutputFileType { get; set; }

        /// <summary>
        /// Page Size
        /// </summary>
        public ScanPageSize PageSize { get; set; }

        /// <summary>
        /// Whether Default
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// Whether Batch Scan Option is Enabled or Not
        /// </summary>
        public bool EnableBatchScan { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        public Status Status { get; set; }

        /// <summary>
        /// Record Created Date in UTC
        /// </summary>
        public DateTime CreatedDateUTC { get; set; }

        /// <summary>
        /// Record Last Updated Date in UTC
        /// </summary>
        public DateTime LastModifiedUtc { get; set; }

        /// <summary>
        /// Assotiation List
        /// </summary>
        public List<ScanSettingAssociationEntity> SettingAssociation { get; set; }

    }
}
