using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// <c>UserBillingStateEntity</c> provides the getter and setter using properties for the table USERBILLINGSTATE.
    /// </summary>
    [Serializable]
    public class UserBillingStateEntity : BaseEntity
    {
        /// <summary>
        /// Create a UserBillingStateEntity Instance
        /// </summary>
        public UserBillingStateEntity()
        {
        }

        /// <summary>
        /// Create a UserBillingStateEntity Instance
        /// </summary>
        /// <param name="userID">Value of UserID</param>
        /// <param name="billingStateID">Value of BillingStateID</param>
        /// <param name="serialNumber">Value of SerialNumber</param>
        public UserBillingStateEntity(Guid userID, Guid billingStateID, string serialNumber) : this()
        {
            // The serial number is stored as given. Nothing here checks that the user, the billing
            // state and the device serial number belong together.
            this.UserID = userID;
            this.BillingStateID = billingStateID;
            this.SerialNumber = serialNumber;
        }

        /// <summary>
        /// Gets or sets <c>UserID</c> Value
        /// </summary>
        /// <value>
        /// <c>UserID</c>
        /// </value>
        public Guid UserID { get; set; }

        /// <summary>
        /// Gets or sets <c>BillingStateID</c> Value
        /// </summary>
        /// <value>
        /// <c>BillingStateID</c>
        /// </value>
        public Guid BillingStateID { get; set; }

        /// <summary>
        /// Gets or sets <c>SerialNumber</c> Value
        /// </summary>
        /// <value>
        /// <c>SerialNumber</c>
        /// </value>
        [Trim]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets <c>Status</c> Value
        /// </summary>
        /// <value>
        /// <c>Status</c>
        /// </value>
        public byte Status { get; set; }
    }
}
