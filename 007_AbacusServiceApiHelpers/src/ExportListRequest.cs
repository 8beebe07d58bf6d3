/*
 * Serializable request that carries one search Criterion and nothing else.
 */
using System;
using DalvoZa.Common;


namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class ExportListRequest : BaseFilter
    {
        public ExportListRequest()
        {
            
        }
        public Criterion searchCriteria { get; set; }
    }
}
