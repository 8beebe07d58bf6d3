/*
 * Serializable holder for the print provider mapping list; unlike the other groups, it does not
 * derive from CacheBaseGroup.
 */
using DalvoZa.Business.Entity.AB;
using System;
using System.Collections.Generic;

namespace Abacus.Cache.Entity
{
    [Serializable]
    public class CachePrintProviderMappinGroup
    {
        public List<DalsaRixProviderMappingEntity> PrintProviderMappingsCache { get; set; }
    }
}
