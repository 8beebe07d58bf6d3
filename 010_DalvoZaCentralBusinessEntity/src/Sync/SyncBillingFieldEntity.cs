/*
 * Holds one billing field value for sync: its number, name and department, its flag and state
 * numbers, the P1 to P6 strings, and the account, location, session, task and field it belongs to.
 */
using System;
namespace DalvoZa.Central.Business.Entity.Sync
{
    /// <summary>
    /// BillingFieldEntity.
    /// </summary>
    public class SyncBillingFieldEntity : BaseEntity
    {
        #region Constructors

        /// <summary>
        /// Sets nothing, so string properties start null, Guids start as Guid.Empty and dates start
        /// as DateTime.MinValue.
        /// </summary>
        public SyncBillingFieldEntity()
        {
        }

        #endregion Constructors

        #region Public Properties
        public string Number { get; set; }
        public string Name { get; set; }
        public int Flags { get; set; }
        /// <summary>
        /// Active, Locked and IsDefault are ints, not bools, and this class does not limit which
        /// values they take.
        /// </summary>
        public int Active { get; set; }
        public int Locked { get; set; }
        public int IsDefault { get; set; }
        public Guid TaskID { get; set; }
        public DateTime CreateDateUtc { get; set; }
        public DateTime LastModifiedUtc { get; set; }
        public string P6 { get; set; }
        public string P5 { get; set; }
        public string P4 { get; set; }
        public string P3 { get; set; }
        public string P2 { get; set; }
        public string P1 { get; set; }
        public Guid AccountID { get; set; }
        public Guid SessionID { get; set; }
        public Guid LocationID { get; set; }
        public int Status { get; set; }
        public string FieldName { get; set; }
        public Guid FieldID { get; set; }
        public string DepartmentNumber { get; set; }
        #endregion Public Properties

    }//End of BillingFieldEntity

}//End of namespace
