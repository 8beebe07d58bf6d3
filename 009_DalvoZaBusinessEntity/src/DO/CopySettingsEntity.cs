using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.DO
{
    /// <summary>
    /// Represents a CopySettings entity object.
    /// </summary>
    [Serializable]
    public class CopySettingsEntity : BaseEntity
    {
        /// <summary>
        /// Gets or sets the setting id.
        /// </summary>
        /// <value>
        /// The setting id.
        /// </value>
        public Guid SettingID { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the original orientation.
        /// </summary>
        /// <value>
        /// The original orientation.
        /// </value>
        public CopyOriginalOrientation PageOrientation { get; set; }

        /// <summary>
        /// Gets or sets the output page size.
        /// </summary>
        /// <value>
        /// The output page size.
        /// </value>
        public CopyOutputPageSize OutputPageSize { get; set; }

        /// <summary>
        /// Gets or sets the color option.
        /// </summary>
        /// <value>
        /// The color option.
        /// </value>
        public CopyColorOption ColorOption { get; set; }

        /// <summary>
        /// Gets or sets the page size.
        /// </summary>
        /// <value>
        /// The page size.
        /// </value>
        public CopyOriginalPageSize PageSize { get; set; }

        /// <summary>
        /// Gets or sets the side option.
        /// </summary>
        /// <value>
        /// The side option.
        /// </value>
        public CopySidesOption SideOption { get; set; }

        /// <summary>
        /// Gets or sets the mix original.
        /// </summary>
        /// <value>
        /// The mix original.
        /// </value>
        public CopyMixedOriginals MixedOriginal { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is default.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is default; otherwise, <c>false</c>.
        /// </value>
        public bool IsDefault { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [enable batch copy].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable batch copy]; otherwise, <c>false</c>.
        /// </value>
        public bool EnableBatchCopy { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public Status Status { get; set; }

        /// <summary>
        /// Gets or sets the create date UTC.
        /// </summary>
        /// <value>
        /// The create date UTC.
        /// </value>
        public DateTime CreateDateUTC { get; set; }

        /// <summary>
        /// Gets or sets the last modified UTC.
        /// </summary>
        /// <value>
        /// The last modified UTC.
        /// </value>
        public DateTime LastModifiedUtc { get; set; }
    }
}
