/*
 * Serializable filter that narrows a billing calendar list request by a single module type value.
 */
using System;
using DalvoZa.Common;
using DalvoZa.Business.Entity.BM;
namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class BillingCalendarListFilters : BaseFilter
    {
        public BillingCalenderModuleType moduleID { get; set; }
        public BillingCalendarListFilters()
        {


        }

    }
}
