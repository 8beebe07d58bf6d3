/*
 * Carries one sync request for an account and location: a version string, an error text and
 * optional sections for users, departments and up to six billing fields.
 */
using System;

namespace DalvoZa.Central.Business.Entity.Sync
{
    public class SyncRequest
    {

        #region Relay

        public Guid AccountID { get; set; }
        public Guid LocationID { get; set; }
        public string Version { get; set; }

        public string Error { get; set; }

        public SyncUser SyncUsers { get; set; }
        public SyncDepartment SyncDepartments { get; set; }
        public SyncBillingFieldReq SyncBilling1 { get; set; }
        public SyncBillingFieldReq SyncBilling2 { get; set; }
        public SyncBillingFieldReq SyncBilling3 { get; set; }
        public SyncBillingFieldReq SyncBilling4 { get; set; }
        public SyncBillingFieldReq SyncBilling5 { get; set; }
        public SyncBillingFieldReq SyncBilling6 { get; set; }
         
        /// <summary>
        /// Ids start as Guid.Empty and strings start empty. Every section starts null, so a caller
        /// fills only the sections it wants synced and anything reading them must handle null.
        /// </summary>
        public SyncRequest()
        {
            AccountID = Guid.Empty;
            LocationID = Guid.Empty;
            Version = string.Empty;
            Error = string.Empty;
            SyncUsers = null;
            SyncDepartments = null;
            SyncBilling1 = null;
            SyncBilling2 = null;
            SyncBilling3 = null;
            SyncBilling4 = null;
            SyncBilling5 = null;
            SyncBilling6 = null;
        }

        #endregion

    }
}
