/*
 * Serializable request that carries two lists of billing calendar entities, the second named for
 * deleted rows; it has no behaviour of its own.
 */
using System;
using DalvoZa.Common;
using DalvoZa.Business.Entity.BM;
using System.Collections.Generic;
namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class BillingCalendarImportFilters : BaseFilter
    {
        public List<BillingCalendarEntity> listData { get; set; }
        public List<BillingCalendarEntity> deletedlistData { get; set; }

        public BillingCalendarImportFilters()
        {


        }

    }
}
