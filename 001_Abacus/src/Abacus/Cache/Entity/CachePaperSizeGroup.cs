using DalvoZa.Business.Entity.DM;
using System;
using System.Collections.Generic;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// CachePaperSizeGroup
    /// </summary>
    [Serializable]
    public class CachePaperSizeGroup : CacheBaseGroup
    {
        /// <summary>
        /// PaperSizesCache
        /// </summary>
        public List<PaperSizesEntity> PaperSizesCache { get; set; }
    }
}
