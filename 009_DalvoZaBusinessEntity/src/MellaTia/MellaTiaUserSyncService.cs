/*
 * Data shapes for syncing users between Abacus and MellaTia accounts: callback parameters, a user
 * retrieval request, per-user details, and a record that lists the mismatches found for one user.
 */
using System.Collections.Generic;

namespace DalvoZa.Business.Entity.MellaTia
{
    public class BulkUserSyncCallbackParams
    {
        public string AbacusAccountID { get; set; }
        public string MellaTiaAccountID { get; set; }
        public string MellaTiaAdminID { get; set; }
        public string SyncRequestID { get; set; }
        public string AbacusPartnerKey { get; set; }
        public string MellaTiaProjectApiBaseUrl { get; set; }
    }

    public class MellaTiaUserDetail
    {
        public string PWAccountID { get; set; }
        public string PWUserID { get; set; }
        public string Email { get; set; }
    }

    public class MellaTiaUserRetrievalRequest
    {
        public string AbacusAccountID { get; set; }
        public string MellaTiaAccountID { get; set; }
        public string SyncRequestID { get; set; }
    }

    public class MellaTiaUserSyncDicrepancy
    {
        public string UserID { get; set; }
        public string Email { get; set; }
        public string MellaTiaUserID { get; set; }
        public string MellaTiaAccountID { get; set; }
        public List<string> Discrepancies { get; set; }

        /// <summary>
        /// Starts with an empty list so that mismatch messages can be added without a null check.
        /// </summary>
        public MellaTiaUserSyncDicrepancy()
        {
            this.Discrepancies = new List<string>();
        }
    }
}
