/*
 * Serializable filter that carries a list of billing calendar entities named uniqueListFromDB; the
 * list is null until it is assigned.
 */
using System;
using DalvoZa.Common;
using DalvoZa.Business.Entity.BM;
using System.Collections.Generic;
namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class UniqueBillingCalendarListFilters : BaseFilter
    {
        public List<BillingCalendarEntity> uniqueListFromDB { get; set; }
        public UniqueBillingCalendarListFilters()
        {


        }

    }
}
