using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.TR;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Service entity which holds the Job store related filters </summary>
    [Serializable]
    public class JobStoreFilters : BaseFilter
    {
        /// <summary> Job store filters constructor </summary>
        public JobStoreFilters() { }
        /// <summary> Job store filter request </summary>
        public List<JobStoreEntity> JobStores { get; set; }
    }
}
