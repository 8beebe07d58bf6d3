using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.RQM
{
    /// <summary>
    /// Represents a ZoneQueueMap entity object.
    /// </summary>
    [Serializable]
    public class ZoneQueueMapEntity : BaseEntity
    {
        /// <summary>
        /// Gets or sets the Map Id.
        /// </summary>
        /// <value>
        /// The zone queue mapping id.
        /// </value>
        public Guid MapId { get; set; }

        /// <summary>
        /// Gets or sets the Zone Id.
        /// </summary>
        /// <value>
        /// The zone mapping id.
        /// </value>
        public Guid ZoneID { get; set; }

        /// <summary>
        ///  Gets or sets the Object Id.
        /// </summary>
        /// <value>
        /// The ObjectID.
        /// </value>
        public Guid ObjectID { get; set; }

        /// <summary>
        /// Gets or sets the X coordinate.
        /// </summary>
        /// <value>
        /// The X coordinate.
        /// </value>
        public int CoordinatesX { get; set; }

        /// <summary>
        /// Gets or sets the Y coordinate.
        /// </summary>
        /// <value>
        /// The Y coordinate.
        /// </value>
        public int CoordinatesY { get; set; }

        /// <summary>
        /// Gets or sets the Status.
        /// </summary>
        /// <value>
        /// The Status.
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
        /// Gets or sets the MapObject Type.
        /// </summary>
        /// <value>
        /// The MapObject Type.
        /// </value>
        public MapObjectType MapObjectType { get; set; }

        /// <summary>
        /// Gets or sets the MapImage Type.
        /// </summary>
        /// <value>
        /// The MapImage Type.
        /// </value>
        public MapImageType MapImageType { get; set; }

        /// <summary>
        /// Gets or sets the Remote Device.
        /// </summary>
        /// <value>
        /// The remote device.
        /// </value>
        public RemoteDeviceEntity RemoteDevice { get; set; }

        /// <summary>
        /// Gets or sets Zone.
        /// </summary>
        /// <value>
        /// The zone.
        /// </value>
        public ZonesEntity Zone { get; set; }

    }//End of ZoneQueueMapEntity Class

}//End of DalvoZa.Business.Entity.RQM Namespace
