using System;
using System.Collections.Generic;
using DalvoZa.Common;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.DM;

namespace DalvoZa.Business.Entity.DO
{
    /// <summary>
    /// Represents Scan Destination entity object.
    /// </summary>
    [Serializable]
    public class ScanDestinationEntity : BaseEntity
    {
        /// <summary>
        /// Gets or sets the scan destination id.
        /// </summary>
        /// <value>
        /// The scan destination id.
        /// </value>
        public Guid ScanDestinationID { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the display value.
        /// </summary>
        /// <value>
        /// The display value.
        /// </value>
        public string ScanDestinationDiplay { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string ScanDestinationValue { get; set; }

        /// <summary>
        /// Gets or sets the destination type.
        /// </summary>
        /// <value>
        /// The destination type.
        /// </value>
        public ScanDestinationType DestinationType { get; set; }

        /// <summary>
        /// Gets or sets the scan setting id.
        /// </summary>
        /// <value>
        /// The scan setting id.
        /// </value>
        public Nullable<Guid> ScanSettingID { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is public.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is public; otherwise, <c>false</c>.
        /// </value>
        public bool IsPublic { get; set; }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>
        /// The username.
        /// </value>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the userkey.
        /// </summary>
        /// <value>
        /// The userkey.
        /// </value>
        public string UserKey { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public byte Status { get; set; }

        /// <summary>
        /// Gets or sets the create date UTC.
        /// </summary>
        /// <value>
        /// The create date UTC.
        /// </value>
        public DateTime CreatedDateUTC { get; set; }

        /// <summary>
        /// Gets or sets the modified UTC date.
        /// </summary>
        /// <value>
        /// The modified UTC date.
        /// </value>
        public Nullable<DateTime> ModifiedDateUTC { get; set; }

        /// <summary>
        /// Gets or sets the ScanDestinationAccess objects.
        /// </summary>
        /// <value>
        /// ScanDestinationAccess objects
        /// </value>
        public List<ScanDestinationAccessEntity> DestinationAccess { get; set; }

        /// <summary>
        /// Gets or sets the flag value whether it is to display in Favorite list of the Scan Destination.
        /// </summary>
        /// <value>
        /// Gets the flag value whether it is to display in Favorite list of the Scan Destination.
        /// </value>
        public bool IsFavourite { get; set; }

        /// <summary>
        /// Gets or sets the Equipments list.
        /// </summary>
        /// <value>
        /// Gets or sets the Equipments list.
        /// </value>
        public List<EquipmentEntity> EquipmentList;

        /// <summary>
        /// Gets or sets the Locations list.
        /// </summary>
        /// <value>
        /// Gets or sets the Locations list.
        /// </value>
        public List<LocationsEntity> LocationList;
    }
}
