using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// This is the cache entity which contains the EquipmentMediaMap data
    /// </summary>    
    [Serializable]
    public sealed class EquipmentMediaMapCacheEntity : BaseCacheEntity
    {
        #region Public Properties

        /// <summary>
        /// GUID of Media
        /// </summary>
        public Guid MediaID { get; set; } = Guid.Empty;

        /// <summary>
        /// GUID of Equipment
        /// </summary>
        public Guid EquipmentID { get; set; } = Guid.Empty;

        /// <summary>
        /// GUID of EquipmentMediaMap
        /// </summary>
        public Guid EquipmentMediaMapId { get; set; } = Guid.Empty;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public EquipmentMediaMapCacheEntity() : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mediaID"></param>
        /// <param name="equipmentID"></param>
        public EquipmentMediaMapCacheEntity(Guid mediaID, Guid equipmentID) : this()
        {
            // Only the media and equipment IDs are set; EquipmentMediaMapId stays Guid.Empty until
            // assigned.
            this.EquipmentID = equipmentID;
            this.MediaID = mediaID;
        }
        #endregion
    }
}
