using System;
using System.Linq;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.RQM
{
    /// <summary>
    /// Represents a permission details entity object.
    /// </summary>
    [Serializable]
    public class PermissionDetailsEntity : BaseEntity
    {
        /// <summary>
        /// Gets or sets the permission detail Id.
        /// </summary>
        /// <value>
        /// The Permission detail Id.
        /// </value>
        public System.Guid PermissionDetailID { get; set; }

        /// <summary>
        /// Gets or sets the permission Id.
        /// </summary>
        /// <value>
        /// The Permission Id.
        /// </value>
        public System.Guid PermissionID { get; set; }

        /// <summary>
        /// Gets or sets the PermissionType.
        /// </summary>
        /// <value>
        /// The PermissionType.
        /// </value>
        public PermissionType PermissionType { get; set; }

        /// <summary>
        /// Gets or sets the referenceId.
        /// </summary>
        /// <value>
        /// The referenceId.
        /// </value>
        public System.Nullable<Guid> ReferenceId { get; set; }

        /// <summary>
        /// Gets or sets the reference value.
        /// </summary>
        /// <value>
        /// The reference value.
        /// </value>
        public string ReferenceValue { get; set; }

        /// <summary>
        /// Gets or sets the zone details.
        /// </summary>
        /// <value>
        /// The zone details.
        /// </value>
        public ZonesEntity ZoneDetails;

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
        /// Group name for AD group
        /// </summary>
        public string groupName { get; set; }

        /// <summary>
        /// Username for AD user
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Department number for AD department
        /// </summary>
        public string DepartmentNumber { get; set; }

        /// <summary>
        /// Department name for AD department
        /// </summary>
        public string DepartmentName { get; set; }

        /// <summary>
        /// Location name for AD location
        /// </summary>
        public string LocationName { get; set; }

        /// <summary>
        /// Data type (0 -> Integer, 1 -> String)
        /// </summary>
        public byte DataFlag { get; set; }

        /// <summary>
        /// Execution order
        /// </summary>
        public int Ordinal { get; set; }

        /// <summary>
        /// Is Excluded from the parent
        /// </summary>
        public byte IsExcluded { get; set; }

        /// <summary>
        /// Compare operator
        /// </summary>
        public RQMPermissionCompareOperator Operator { get; set; }

    }//End of PermissionDetailsEntity Class

}//End of DalvoZa.Business.Entity.RQM Namespace
