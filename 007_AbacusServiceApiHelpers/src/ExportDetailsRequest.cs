/*
 * Serializable request that wraps a single bulk user sync entity under the property name
 * bulkUserSyncInfo.
 */
using System;
using DalvoZa.Business.Entity.AM;


namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class ExportDetailsRequest : BaseFilter
    {
        public ExportDetailsRequest()
        {
            
        }
        public MellaTiaBulkUserSyncRequestEntity bulkUserSyncInfo { get; set; }
    }
}
