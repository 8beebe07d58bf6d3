/*
 * Serializable container that does not derive from BaseFilter and groups lists of users, media,
 * global comments, billing type codes and billing field export values into one payload.
 */
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.BM;
using DalvoZa.Business.Entity.DM;
using System;
using System.Collections.Generic;

namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class PushJobData
    {
        public List<UsersEntity> Users { get; set; }
        public List<MediaEntity> MediaValues { get; set; }
        public List<GlobalCommentsEntity> GlobalComments { get; set; }
        public List<BillingTypeCodesEntity> BillingTypeCodes { get; set; }
        public List<BillingFieldValuesExportEntity> BillingFieldExportValues { get; set; }
    }
}
