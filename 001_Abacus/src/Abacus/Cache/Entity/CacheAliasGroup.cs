using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity.AB;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// CacheAliasGroup
    /// </summary>
    [Serializable]
    public class CacheAliasGroup :  CacheBaseGroup
    {
        /// <summary>
        /// AliasesCache
        /// </summary>
        public List<AliasesEntity> AliasesCache { get; set; }
    }
}
