/*
 * Serializable filter that passes a list of run status ids; the list stays null unless a caller
 * assigns it.
 */
using System;
using DalvoZa.Common;
using DalvoZa.Business.Entity.BM;
using System.Collections.Generic;
namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class BillingCalendarRunStatusFilters : BaseFilter
    {
        public List<Guid> RunStatusIds { get; set; }

        public BillingCalendarRunStatusFilters()
        {


        }

    }
}
