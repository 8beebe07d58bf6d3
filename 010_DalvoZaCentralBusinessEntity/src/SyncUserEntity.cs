/*
 * Holds one user record for sync, with identity, contact, login, card and department fields, and
 * the account, location, session and task ids it belongs to.
 */
using System;
namespace DalvoZa.Central.Business.Entity
{
    public class SyncUserEntity : BaseEntity
	{
        #region Properties
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Status is an int here, while the user table in SyncUser holds status as a string.
        /// </summary>
        public int Status { get; set; }
        public string Email { get; set; }
        public string PhoneExtn { get; set; }
        public string DomainName { get; set; }
        public Guid LocationID { get; set; }
        public DateTime CreateDateUtc { get; set; }
        public DateTime LastModifiedUtc { get; set; }
        public Guid TaskID { get; set; }
        public string Password { get; set; }
        public int IsWebLoginEnabled { get; set; }
        public string PinNumber { get; set; }
        public string CardID { get; set; }
        public string PhoneNumber { get; set; }
        public string DepartmentNumber { get; set; }
        public Guid SessionID { get; set; }
        public Guid AccountID { get; set; }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Sets strings to empty, Status and IsWebLoginEnabled to 0, and LocationID and TaskID to
        /// Guid.Empty. SessionID and AccountID are left at the Guid.Empty default, and both dates
        /// stay at DateTime.MinValue.
        /// </summary>
        public SyncUserEntity()
        {
            this.UserName = string.Empty;
            this.FirstName = string.Empty;
            this.LastName = string.Empty;
            this.Status = 0;
            this.Email = string.Empty;
            this.PhoneExtn = string.Empty;
            this.DomainName = string.Empty;
            this.LocationID = System.Guid.Empty;
            this.TaskID = System.Guid.Empty;
            this.Password = string.Empty;
            this.IsWebLoginEnabled = 0;
            this.PinNumber = string.Empty;
            this.CardID = string.Empty;
            this.PhoneNumber = string.Empty;
            this.DepartmentNumber = string.Empty;

        }
        #endregion Constructors
    }
}
