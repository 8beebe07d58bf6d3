using System;
using System.Collections.Generic;
using System.Linq;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.RQM
{
    /// <summary>
    /// Represents a permission entity object.
    /// </summary>
    [Serializable]
    public class PermissionEntity : BaseEntity
    {
        /// <summary>
        /// Gets or sets the permission Id.
        /// </summary>
        /// <value>
        /// The Permission Id.
        /// </value>
        public System.Guid PermissionID { get; set; }

        /// <summary>
        /// Gets or sets the zone Id.
        /// </summary>
        /// <value>
        /// The zone Id.
        /// </value>
        public System.Nullable<Guid> ZoneID { get; set; }

        /// <summary>
        /// Gets or sets the floor map Id.
        /// </summary>
        /// <value>
        /// The zone queue map Id.
        /// </value>
        public System.Nullable<Guid> MapID { get; set; }

        /// <summary>
        /// Gets or sets the flag value whether it inherits from the parent.
        /// </summary>
        /// <value>
        /// The the flag value whether it inherits from the parent.
        /// </value>
        public bool IsInheritParent { get; set; }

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
        /// Gets or sets the Status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public Common.Status Status { get; set; }

        /// <summary>
        /// Specifies whether to allow Print Device's auto deployed.
        /// </summary>
        /// <value>
        /// True if to Print Device auto deployed.
        /// </value>
        public bool AutoDeploy { get; set; }

        /// <summary>
        /// Specifies whether to show Print Device on deployment page or not.
        /// </summary>
        /// <value>
        /// True to Show printer on client deployment page.
        /// </value>
        public bool ShowInClientPage { get; set; }

    }//End of PermissionEntity Class

    /// <summary>
    /// Entity class for RQM controls.
    /// </summary>
    public class PermissionObject
    {
        /// <summary>
        /// Row number of this permission entry in the editing control. It identifies the row when
        /// entries are validated or reported back, and carries no meaning once the permission is
        /// saved.
        /// </summary>
        public int RowId { get; set; }
        /// <summary>
        /// Kind of rule this row holds, using the same PermissionType that the stored permission
        /// details and cache entries use.
        /// </summary>
        public PermissionType PermissionType { get; set; }
        /// <summary>
        /// Raw text typed for the rule. It is kept as a string whether it holds a number or text,
        /// and DataFlag tells the two apart.
        /// </summary>
        public string ReferenceValue { get; set; }
        /// <summary>
        /// Data type of ReferenceValue. PermissionDetailsEntity documents 0 as Integer and 1 as
        /// String. This is an int here, while the stored entity holds it as a byte, so values must
        /// fit 0 to 255 when copied across.
        /// </summary>
        public int DataFlag { get; set; }
        /// <summary>
        /// Result of checking this row. Callers read it after validation, so a newly built object
        /// starts as false until a check sets it.
        /// </summary>
        public bool Isvalid { get; set; }
    }

    /// <summary>
    /// Pairs one device with one zone. A device placed in several zones appears once per zone, so
    /// the same DeviceId can repeat with different ZoneId values.
    /// </summary>
    public class customDeviceZone
    {
        /// <summary>
        /// Device side of the pair. Guid.Empty is the default when it is not set, not a real
        /// device.
        /// </summary>
        public Guid DeviceId { get; set; }
        /// <summary>
        /// Zone side of the pair. Like DeviceId it defaults to Guid.Empty, so check both fields
        /// before treating the pair as a real mapping.
        /// </summary>
        public Guid ZoneId { get; set; }
    }

    /// <summary>
    /// Represents a RQMPermissionCacheEntity entity object.
    /// </summary>
    [Serializable]
    public class RQMPermissionCacheEntity : BaseEntity
    {
        /// <summary>
        /// Gets or sets the map Id.
        /// </summary>
        /// <value>
        /// The Map ID.
        /// </value>
        public System.Guid MapId { get; set; }

        /// <summary>
        /// Gets or sets the PermissionType.
        /// </summary>
        /// <value>
        /// The PermissionType.
        /// </value>
        public PermissionType PermissionType { get; set; }

        /// <summary>
        /// Gets or sets the reference value.
        /// </summary>
        /// <value>
        /// The reference value.
        /// </value>
        public string ReferenceValue { get; set; }

        /// <summary>
        /// Gets or sets the flag value whether it excluded from the parent.
        /// </summary>
        /// <value>
        /// The the flag value whether it is excluded from the parent.
        /// </value>
        public bool IsExcluded { get; set; }

        /// <summary>
        /// Gets or sets the OperationType (AND/OR).
        /// </summary>
        /// <value>
        /// The OperationType.
        /// </value>
        public ConditionalOperator OperationType { get; set; }

        /// <summary>
        /// Gets or sets the execution sequence.
        /// </summary>
        /// <value>
        /// The execution sequence.
        /// </value>
        public int Ordinal { get; set; }

        /// <summary>
        /// Gets or sets the permission level.
        /// </summary>
        /// <value>
        /// The permission level.
        /// </value>
        public int PermissionLevel { get; set; }
    }//End of RQMPermissionCacheEntity Class

    /// <summary>
    /// Represents a DevicePermissionDetails entity object.
    /// </summary>
    [Serializable]
    public class DevicePermissionDetailsCache : BaseEntity
    {
        /// <summary>
        /// Specifies the Map Id.
        /// </summary>
        /// <value>
        /// The Map Id.
        /// </value>
        public System.Guid MapId { get; set; }

        /// <summary>
        /// Specifies the Device Id.
        /// </summary>
        /// <value>
        /// The Device Id.
        /// </value>
        public System.Guid DeviceId { get; set; }

        /// <summary>
        /// Specifies the list of RQMPermissionValuesCache object.
        /// </summary>
        /// <value>
        /// The list of RQMPermissionValuesCache object.
        /// </value>
        public List<RQMPermissionValuesCache> RQMPermissionValues { get; set; }
    }//End of DevicePermissionDetails Class

    /// <summary>
    /// Represents a RQMPermissionValuesCache entity object.
    /// </summary>
    [Serializable]
    public class RQMPermissionValuesCache : BaseEntity
    {
        /// <summary>
        /// Gets or sets the execution sequence.
        /// </summary>
        /// <value>
        /// The execution sequence.
        /// </value>
        public int ExecutionSequence { get; set; }

        /// <summary>
        /// Gets or sets the PermissionType.
        /// </summary>
        /// <value>
        /// The PermissionType.
        /// </value>
        public PermissionType PermissionType { get; set; }

        /// <summary>
        /// Gets or sets the reference value.
        /// </summary>
        /// <value>
        /// The reference value.
        /// </value>
        public string ReferenceValue { get; set; }

        /// <summary>
        /// Gets or sets the flag value whether it is excluded from the parent.
        /// </summary>
        /// <value>
        /// The the flag value whether it is excluded from the parent.
        /// </value>
        public bool IsExcluded { get; set; }

        /// <summary>
        /// Gets or sets the compare operator.
        /// </summary>
        /// <value>
        /// The compare operator.
        /// </value>
        public RQMPermissionCompareOperator OperationType { get; set; }

        /// <summary>
        /// Gets or sets the execution sequence.
        /// </summary>
        /// <value>
        /// The execution sequence.
        /// </value>
        public int Ordinal { get; set; }

        /// <summary>
        /// Gets or sets the permission level.
        /// </summary>
        /// <value>
        /// The permission level.
        /// </value>
        public int PermissionLevel { get; set; }

        /// <summary>
        /// Specifies whether to show Print Device on deployment page or not.
        /// </summary>
        /// <value>
        /// True to Show printer on client deployment page.
        /// </value>
        public int ShowInClientPage { get; set; }

        /// <summary>
        /// Specifies whether to allow Print Device's auto deployed.
        /// </summary>
        /// <value>
        /// True to Print Device auto deployed.
        /// </value>
        public int AutoDeploy { get; set; }
    }//End of RQMPermissionValuesCache Class

    /// <summary>
    /// Represents a PermissibleDevice entity object.
    /// </summary>
    [Serializable]
    public class PermissibleDevice : BaseEntity
    {
        /// <summary>
        /// Specifies the Map Id.
        /// </summary>
        /// <value>
        /// The Map Id.
        /// </value>
        public System.Guid MapId { get; set; }

        /// <summary>
        /// Specifies the Device Id.
        /// </summary>
        /// <value>
        /// The Device Id.
        /// </value>
        public System.Guid DeviceId { get; set; }

        /// <summary>
        /// Specifies whether to show Print Device on deployment page or not.
        /// </summary>
        /// <value>
        /// True to Show printer on client deployment page.
        /// </value>
        public int ShowInClientPage { get; set; }

        /// <summary>
        /// Specifies whether to allow Print Device's auto deployed.
        /// </summary>
        /// <value>
        /// True to Print Device auto deployed.
        /// </value>
        public int AutoDeploy { get; set; }
    }//End of PermissibleDevice Class

}//End of DalvoZa.Business.Entity.RQM Namespace
