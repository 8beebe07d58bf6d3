/*
 * Serializable filter that wraps one regular task additional-info entity for a maintenance
 * clean-up call.
 */
using DalvoZa.Business.Entity.SM;
using System;

namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class CommonMaintenaceCleanUp : BaseFilter
    {
        public TaskAdditionalInfoRegularEntity RegularEntity { get; set; }
    }
}
