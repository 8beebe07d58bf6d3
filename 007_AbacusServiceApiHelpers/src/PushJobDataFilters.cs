/*
 * Serializable filter for gathering push job data: a device id defaulting to Guid.Empty, one sort
 * option each for billing type codes, global comments, media and users, a user display option, and
 * a string of billing field predefined types.
 */
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.BM;
using DalvoZa.Business.Entity.DM;
using DalvoZa.Common;
using System;

namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class PushJobDataFilters : BaseFilter
    {
        public Guid DeviceId { get; set; } = Guid.Empty;
        public SortOptions BillingTypeCodeSortOption { get; set; }
        public SortOptions GlobaloCmmentSortOption { get; set; }
        public SortOptions MediaSortOption { get; set; }
        public SortOptions UserSortOption { get; set; }
        public DisplayOption UserDisplayOption { get; set; }
        public string BillingFieldPredefinedTypes { get; set; }

        public PushJobDataFilters()
        {


        }

    }
}
