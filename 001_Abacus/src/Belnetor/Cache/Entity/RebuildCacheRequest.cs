/*
 * Serializable request describing one cache rebuild. It names an optional account and location
 * scope, holds one boolean per cache area to rebuild, and carries popup-rebuild and
 * project-pricing flags, the single changed user, workstation and workstation user, a list of
 * rebuild items and a day count for recalculation.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.WM;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// Cash Rebuild Request Entity
    /// </summary>
    [Serializable]
    public sealed class RebuildCacheRequest
    {
        /// <summary>
        /// Set to true if changes happened / happening to DB 
        /// </summary>
        public bool isDBUpdated { get; set; } = true;
        #region Constructors

        /// <summary>
        /// Instantiates a new <see cref = "RebuildCacheRequest" /> class.
        /// </summary>
        public RebuildCacheRequest()
        {
            // RebuildCacheItems starts as an empty list so callers can add items without a null
            // check. The Changed* references start null.
            this.RebuildCacheItems = new List<RebuildItems>();
        }

        #endregion

        #region publicProperty

        /// <summary>
        /// Null AccountID or LocationID leaves that scope unset on the request.
        /// </summary>
        public Guid? AccountID { get; set; }
        public Guid? LocationID { get; set; }
        public bool AliasCache { get; set; }
        public bool BillingItemsCache { get; set; }
        public bool BillingTypeCodesCache { get; set; }
        public bool CommonCache { get; set; }
        public bool DeviceCache { get; set; }
        public bool PageSizeCache { get; set; }
        public bool RemoteQueueManagementCache { get; set; }
        public bool RuleCache { get; set; }
        public bool UserCache { get; set; }
        public bool PrintProviderMappingCache { get; set; }

        public bool needToRebuildPopupCache { get; set; }
        /// <summary>
        /// Paired with daysToRecalculation below, which defaults to 0 when not set.
        /// </summary>
        public bool needToRecalculateProjectPricing { get; set; }

        public WorkstationUsersEntity ChangedWorkstationUser { get; set; }
        public UsersEntity ChangedUser { get; set; }
        public WorkstationsEntity ChangedWorkstation { get; set; }

        public List<RebuildItems> RebuildCacheItems { get; set; }

        public int daysToRecalculation { get; set; }

        #endregion
    }
}
