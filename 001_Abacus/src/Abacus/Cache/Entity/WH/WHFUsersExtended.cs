using System;

namespace Abacus.Cache.Entity.WH
{
    /// <summary>
    /// WHFUsersExtended
    /// </summary>
    [Serializable]
    public class WHFUsersExtended
    {
        /// <summary>
        /// UsersExtendedID
        /// </summary>
        public Guid UsersExtendedID { get; set; }

        /// <summary>
        /// UserID
        /// </summary>
        public Guid UserID { get; set; }

        /// <summary>
        /// SecureCode
        /// </summary>
        public string SecureCode { get; set; }

        /// <summary>
        /// OTP
        /// </summary>
        public string OTP { get; set; }

        /// <summary>
        /// Registered date
        /// </summary>
        public DateTime RegisteredDate { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        public byte Status { get; set; }

        /// <summary>
        /// Sync ready
        /// </summary>
        public bool SyncReady { get; set; }

        /// <summary>
        /// CreateDateUtc
        /// </summary>
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// LastModifiedUtc
        /// </summary>
        public DateTime LastModifiedUtc { get; set; }

        /// <summary>
        /// AccountID
        /// </summary>
        public Guid AccountID { get; set; }
    }
}
