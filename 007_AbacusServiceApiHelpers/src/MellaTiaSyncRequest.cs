/*
 * Serializable request that wraps one bulk user sync request entity; the property stays null until
 * it is assigned.
 */
using System;
using DalvoZa.Business.Entity.AM;

namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class MellaTiaSyncRequest : BaseFilter
    {
        public MellaTiaBulkUserSyncRequestEntity UserSyncRequest { get; set; }
        public MellaTiaSyncRequest()
        {

        }

    }
}
