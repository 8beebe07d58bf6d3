/*
 * Accumulating counterpart of RebuildCacheRequest that holds lists of changed users, workstations
 * and workstation users instead of single references, plus a HasChanges marker. The constructor
 * creates every list empty, and Reset returns the instance to a cleared state so the same object
 * can be reused to gather the next batch of changes.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.WM;

namespace Abacus.Cache.Entity
{
    ///<summary>
    /// Cash Rebuild Request Entity
    /// </summary>
    public sealed class RebuildCacheRequestQueuedItems
    {
        /// <summary>
        /// Set to true if changes happened / happening to DB 
        /// </summary>
        public bool isDBUpdated { get; set; } = true;
        #region Constructors

        /// <summary>
        /// Instantiates a new <see cref = "RebuildCacheRequestQueuedItems" /> class.
        /// </summary>
        public RebuildCacheRequestQueuedItems()
        {
            // All four lists are created here so items can be appended immediately after
            // construction.
            this.RebuildCacheItems = new List<RebuildItems>();
            this.ChangedWorkstationUser = new List<WorkstationUsersEntity>();
            this.ChangedUser = new List<UsersEntity>();
            this.ChangedWorkstation = new List<WorkstationsEntity>();
        }

        /// <summary>
        /// Reset this instance.
        /// </summary>
        public void Reset()
        {
            // Clears the scope, the cache flags and the popup and pricing flags. It also sets
            // isDBUpdated to false, whereas a newly constructed instance starts with true.
            this.AccountID = null;
            this.LocationID = null;
            this.AliasCache = false;
            this.BillingItemsCache = false;
            this.BillingTypeCodesCache = false;
            this.CommonCache = false;
            this.DeviceCache = false;
            this.PageSizeCache = false;
            this.RuleCache = false;
            this.UserCache = false;
            this.PrintProviderMappingCache = false;
            this.isDBUpdated = false;
            this.needToRebuildPopupCache = false;
            this.needToRecalculateProjectPricing = false;
            // The lists are replaced with new instances rather than cleared, so any caller still
            // holding the old lists keeps their contents.
            this.ChangedWorkstation = new List<WorkstationsEntity>();
            this.ChangedWorkstationUser = new List<WorkstationUsersEntity>();
            this.ChangedUser = new List<UsersEntity>();
            this.RebuildCacheItems = new List<RebuildItems>();
            this.HasChanges = false; //Reset work status
            // The recalculation day count goes back to 0, matching a newly constructed instance.
            this.daysToRecalculation = 0;
        }

        #endregion

        #region publicProperty

        /// <summary>
        /// HasChanges is not set by anything in this class except Reset, which sets it to false.
        /// </summary>
        public bool HasChanges { get; set; }
        public Guid? AccountID { get; set; }
        public Guid? LocationID { get; set; }
        public bool AliasCache { get; set; }
        public bool RemoteQueueManagementCache { get; set; }
        public bool BillingItemsCache { get; set; }
        public bool BillingTypeCodesCache { get; set; }
        public bool CommonCache { get; set; }
        public bool DeviceCache { get; set; }
        public bool PageSizeCache { get; set; }
        public bool RuleCache { get; set; }
        public bool UserCache { get; set; }
        public bool PrintProviderMappingCache { get; set; }

        public bool needToRebuildPopupCache { get; set; }
        public bool needToRecalculateProjectPricing { get; set; }

        public List<WorkstationUsersEntity> ChangedWorkstationUser { get; set; }
        public List<WorkstationsEntity> ChangedWorkstation { get; set; }
        public List<UsersEntity> ChangedUser { get; set; }

        public List<RebuildItems> RebuildCacheItems { get; set; }

        public int daysToRecalculation { get; set; }

        #endregion        
    }
}
