using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.RQM
{
    /// <summary>
    /// Represents a ZoneMapImages entity object.
    /// </summary>
    [Serializable]
    public class ZoneMapImagesEntity : BaseEntity
    {
        /// <summary>
        /// Gets or sets the Map Image Id.
        /// </summary>
        /// <value>
        /// The map image id.
        /// </value>
        public System.Guid MapImageID { get; set; }

        /// <summary>
        /// Gets or sets the  map image data.
        /// </summary>
        /// <value>
        /// The map image data.
        /// </value>
        public byte[] ImageData { get; set; }

        /// <summary>
        /// Gets or sets the map image hash key.
        /// </summary>
        /// <value>
        /// The image hash key.
        /// </value>
        public string ImageHashKey { get; set; }

        /// <summary>
        /// Gets or sets the height of the image.
        /// </summary>
        /// <value>
        /// The height of the image.
        /// </value>
        public int Height { get; set; }

        /// <summary>
        /// Gets or sets the width of the image.
        /// </summary>
        /// <value>
        /// The width of the image.
        /// </value>
        public int Width { get; set; }

        /// <summary>
        /// Gets or sets the Status.
        /// </summary>
        /// <value>
        /// The status of ZoneMapImages.
        /// </value>
        public Common.Status Status { get; set; }

        /// <summary>
        /// Gets or sets the CreateDateUtc.
        /// </summary>
        /// <value>
        /// The create date UTC.
        /// </value>
        public Nullable<DateTime> CreateDateUtc { get; set; }

        /// <summary>
        /// Gets or sets the LastModifiedUtc.
        /// </summary>
        /// <value>
        /// The last modified date UTC.
        /// </value>
        public Nullable<DateTime> LastModifiedUtc { get; set; }

    }//End of ZoneMapImagesEntity Class

}//End of DalvoZa.Business.Entity.RQM Namespace
