using System;
using System.Collections.Generic;
using DalvoZa.Business;
using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.BI;
using DalvoZa.Business.Entity.BM;
using DalvoZa.Business.Entity.DM;
using DalvoZa.Business.Entity.DO;
using DalvoZa.Business.Entity.PR;
using DalvoZa.Business.Entity.RQM;
using Abacus.License.Lib;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// This is the cache transfer entity used to transfer all the cache data from the cache manager to the requesting application.
    /// </summary>
    [Serializable]
    public class CacheTransferData
    {
        /// <summary>
        /// constructor
        /// </summary>
        public CacheTransferData()
        {
            // Every group is created empty so that callers can fill group properties without null
            // checks; the group lists themselves start null.
            CacheUserGroupData = new CacheUserGroup();
            CacheDeviceGroupData = new CacheDeviceGroup();
            CacheRuleGroupData = new CacheRuleGroup();
            CacheAliasGroupData = new CacheAliasGroup();
            CacheRemoteQueueManagementGroupData = new CacheRemoteQueueManagementGroup();
            CacheBillingTypeCodeGroupData = new CacheBillingTypeCodeGroup();
            CacheBillingItemGroupData = new CacheBillingItemGroup();
            CacheCommonGroupData = new CacheCommonGroup();
            CachePaperSizeGroupData = new CachePaperSizeGroup();
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="rebuildCacheRequest"></param>
        public CacheTransferData(RebuildCacheRequest rebuildCacheRequest)
        {
            // Identical to the parameterless constructor apart from keeping the request; keep both
            // group lists in step when adding a group.
            this.RebuildCacheRequest = rebuildCacheRequest;
            CacheUserGroupData = new CacheUserGroup();
            CacheDeviceGroupData = new CacheDeviceGroup();
            CacheRuleGroupData = new CacheRuleGroup();
            CacheAliasGroupData = new CacheAliasGroup();
            CacheRemoteQueueManagementGroupData = new CacheRemoteQueueManagementGroup();
            CacheBillingTypeCodeGroupData = new CacheBillingTypeCodeGroup();
            CacheBillingItemGroupData = new CacheBillingItemGroup();
            CacheCommonGroupData = new CacheCommonGroup();
            CachePaperSizeGroupData = new CachePaperSizeGroup();
        }

        /// <summary>
        /// The Rebuild Cache Request
        /// </summary>
        public RebuildCacheRequest RebuildCacheRequest { get; set; }

        /// <summary>
        /// The User Group cache data
        /// </summary>
        public CacheUserGroup CacheUserGroupData { get; set; }

        /// <summary>
        /// The Device Group cache data
        /// </summary>
        public CacheDeviceGroup CacheDeviceGroupData { get; set; }

        /// <summary>
        /// The Rule Group cache data
        /// </summary>
        public CacheRuleGroup CacheRuleGroupData { get; set; }

        /// <summary>
        /// The Alias Group cache data
        /// </summary>
        public CacheAliasGroup CacheAliasGroupData { get; set; }

        /// <summary>
        /// The Remote Queue Management Group cache data
        /// </summary>
        public CacheRemoteQueueManagementGroup CacheRemoteQueueManagementGroupData { get; set; }

        /// <summary>
        /// The Billing Type Code Group cache data
        /// </summary>
        public CacheBillingTypeCodeGroup CacheBillingTypeCodeGroupData { get; set; }

        /// <summary>
        /// The Billing Item Group cache data
        /// </summary>
        public CacheBillingItemGroup CacheBillingItemGroupData { get; set; }

        /// <summary>
        /// The Common Group cache data
        /// </summary>
        public CacheCommonGroup CacheCommonGroupData { get; set; }

        /// <summary>
        /// The Paper Size Group cache data
        /// </summary>
        public CachePaperSizeGroup CachePaperSizeGroupData { get; set; }

        /// <summary>
        /// Indicates whether the CacheTransfer is Notification
        /// </summary>
        public bool IsNotificationOnly { get; set; }
    }
}
