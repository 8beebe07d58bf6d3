using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.DO;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary> 
    /// Service entity which holds the Scan To Desk result 
    /// </summary>
    [Serializable]
    public class ScanToDeskFilter : BaseFilter
    {
        /// <summary> Scan To Desk filter related data </summary>
        public ScanToDeskFilter() { }
        
        /// <summary> Get/Set Scan To Desk related data </summary>
        public List<ScanToDeskRequestEntity> ScanToDeskRequests { get; set; }
    }

    /// <summary>
    /// Request IDs are carried as strings, not Guids. STDRequestIDs starts null, so callers assign
    /// a list before adding to it.
    /// </summary>
    [Serializable]
    public class ScanToDeskWorkFlowCompleteFilter : BaseFilter
    {
        public ScanToDeskWorkFlowCompleteFilter() { }
        public List<string> STDRequestIDs { get; set; }
    }
}
