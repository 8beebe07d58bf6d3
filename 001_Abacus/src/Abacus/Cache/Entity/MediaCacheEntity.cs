using System;
using DalvoZa.Common;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// Cached media item; MediaID starts as Guid.Empty and Name as an empty string unless the
    /// constructor sets them.
    /// </summary>
    [Serializable]
    public sealed class MediaCacheEntity : BaseCacheEntity
    {
        public MediaCacheEntity()
        {

        }

        /// <summary>
        /// Constructor to initialise class object with properties
        /// </summary>
        /// <param name="mediaID">Unique Identifier passed to the Constructor</param>
        /// <param name="name">Value passed to the Constructor</param>
        public MediaCacheEntity(Guid mediaID, string name)
            : this()
        {
            // Values passed in are stored as given, so a null name replaces the empty-string
            // default.
            this.MediaID = mediaID;
            this.Name = name;
        }

        #region " Properties "
        

        /// <summary>
        /// Holds the MediaID.
        /// </summary>
        
        public Guid MediaID { get; set; } = System.Guid.Empty;


        /// <summary>
        /// Holds the Name.
        /// </summary>
  
        public string Name { get; set; } = string.Empty;

       
        /// <summary>
        /// Stored as raw numbers here, not as enums.
        /// </summary>
        public byte MediaType { get; set; }

        public int PricingModel { get; set; }
        #endregion
    }
}
