using System;
using System.Collections.Generic;
using System.Linq;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.RQM
{
    /// <summary>
    /// Represents a Zone entity object.
    /// </summary>
    [Serializable]
    public class ZonesEntity : BaseEntity
    {
        /// <summary>
        /// Gets or sets the Zone Id.
        /// </summary>
        /// <value>
        /// The zone Id.
        /// </value>
        public Guid ZoneID { get; set; }

        /// <summary>
        /// Gets or sets the Parent Zone Id.
        /// </summary>
        /// <value>
        /// The parent zone Id.
        /// </value>
        public Nullable<Guid> ParentZoneId { get; set; }

        /// <summary>
        /// Gets or sets the Zone name.
        /// </summary>
        /// <value>
        /// The Zone name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the MapImage Id.
        /// </summary>
        /// <value>
        /// The MapImageID.
        /// </value>
        public Nullable<Guid> MapImageID { get; set; }

        /// <summary>
        /// Gets or sets the enable flag value whether the entity used or in use.
        /// </summary>
        /// <value>
        /// The active flag value.
        /// </value>
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets or sets the Status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public Common.Status Status { get; set; }

        /// <summary>
        /// Gets or sets the CreateDateUtc.
        /// </summary>
        /// <value>
        /// The CreateDateUtc.
        /// </value>
        public Nullable<DateTime> CreateDateUtc { get; set; }

        /// <summary>
        /// Gets or sets the LastModifiedUtc.
        /// </summary>
        /// <value>
        /// The LastModifiedUtc.
        /// </value>
        public Nullable<DateTime> LastModifiedUtc { get; set; }

        /// <summary>
        /// Gets or sets the Type (from Zone/AD).
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public ZoneType Type { get; set; }

        /// <summary>
        /// Gets or sets the ADControl ID.
        /// </summary>
        /// <value>
        /// The ADControl value.
        /// </value>
        public string ControlValue { get; set; }

        /// <summary>
        /// Gets or sets the RQMPermission.
        /// </summary>
        /// <value>
        /// The RQMPermission.
        /// </value>
        public PermissionEntity RQMPermission { get; set; }

        /// <summary>
        /// Gets or sets the PermissionDetail list.
        /// </summary>
        /// <value>
        /// Gets the PermissionDetail list.
        /// </value>
        public List<PermissionDetailsEntity> PermissionDetailList { get; set; }

        /// <summary>
        /// Gets or sets the ZoneQueue Map list.
        /// </summary>
        /// <value>
        /// Gets the ZoneQueue Map list
        /// </value>
        public List<ZoneQueueMapEntity> FloorMapList { get; set; }

        /// <summary>
        /// Gets or sets the ZoneMapImages.
        /// </summary>
        /// <value>
        /// Gets the ZoneMapImages.
        /// </value>
        public ZoneMapImagesEntity FloorMapImage { get; set; }

    }//End of ZonesEntity Class

}//End of DalvoZa.Business.Entity.RQM Namespace
