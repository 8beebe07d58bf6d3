using System;
using System.Xml.Serialization;
using DalvoZa.Common;
using DalvoZa.Business.Entity.DM;

namespace DalvoZa.Business.Entity.TR
{
    /// <summary>
    /// Partial-update request: each value only counts when its paired Is* flag is true. A false
    /// flag means the field is left alone, whatever value it holds.
    /// </summary>
    [Serializable]
    public class ActivityUpdateEntity : BaseEntity
    {
        #region Public Members

        /// <summary>
        /// Identifies the user the update is made for or by; it has no Is* flag, so it is always
        /// supplied.
        /// </summary>
        public Guid UserID { get; set; }
        /// <summary>
        /// Set : true if to be updated
        /// </summary>
        public bool IsBillingTypeID { get; set; }
        /// <summary>
        /// Set : when IsBillingTypeID is true
        /// </summary>
        public Guid? BillingTypeID { get; set; }

        /// <summary>
        /// Set : true if to be updated
        /// </summary>
        public bool IsMediaID { get; set; }
        /// <summary>
        /// Set : when IsMediaID is true
        /// </summary>
        public Guid? MediaID { get; set; }

        /// <summary>
        /// Set : true if to be updated
        /// </summary>
        public bool IsComments { get; set; }
        /// <summary>
        /// Set : when IsComments is true
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// Set : true if to be updated
        /// </summary>
        public bool IsJobStatus { get; set; }
        /// <summary>
        /// Plain backing field; the property adds no range check, so any byte value passes through.
        /// </summary>
        private byte _jobStatus;
        /// <summary>
        /// Set : when IsJobStatus is true
        /// </summary>
        public byte JobStatus 
        {
            get 
            { 
                return _jobStatus;
            }
            set 
            { 
                _jobStatus = value;
            } 
        }

        /// <summary>
        /// Set : true if to be updated
        /// </summary>
        public bool IsFieldValueCustom_1 { get; set; }
        /// <summary>
        /// Set : when IsFieldValueCustom_1 is true
        /// </summary>
        public string FieldValueCustom_1 { get; set; }

        /// <summary>
        /// Set : true if to be updated
        /// </summary>
        public bool IsFieldValueCustom_2 { get; set; }
        /// <summary>
        /// Set : when IsFieldValueCustom_2 is true
        /// </summary>
        public string FieldValueCustom_2 { get; set; }

        
        /// <summary>
        /// Set : true if to be updated
        /// </summary>
        public bool IsFieldValueCustom_3 { get; set; }
        /// <summary>
        /// Set : when IsFieldValueCustom_3 is true
        /// </summary>
        public string FieldValueCustom_3 { get; set; }

        /// <summary>
        /// Set : true if to be updated
        /// </summary>
        public bool IsFieldValueCustom_4 { get; set; }
        /// <summary>
        /// Set : when IsFieldValueCustom_4 is true
        /// </summary>
        public string FieldValueCustom_4 { get; set; }

        /// <summary>
        /// Set : true if to be updated
        /// </summary>
        public bool IsFieldValueCustom_5 { get; set; }
        /// <summary>
        /// Set : when IsFieldValueCustom_5 is true
        /// </summary>
        public string FieldValueCustom_5 { get; set; }

        /// <summary>
        /// Set : true if to be updated
        /// </summary>
        public bool IsFieldValueCustom_6 { get; set; }
        /// <summary>
        /// Set : when IsFieldValueCustom_6 is true
        /// </summary>
        public string FieldValueCustom_6 { get; set; }

        /// <summary>
        /// Set : true if to be updated
        /// </summary>
        public bool IsFieldValueID_1 { get; set; }
        /// <summary>
        /// Set : when IsFieldValueID_1 is true
        /// </summary>
        public Guid? FieldValueID_1 { get; set; }

        /// <summary>
        /// Set : true if to be updated
        /// </summary>
        public bool IsFieldValueID_2 { get; set; }
        /// <summary>
        /// Set : when IsFieldValueID_2 is true
        /// </summary>
        public Guid? FieldValueID_2 { get; set; }

        /// <summary>
        /// Set : true if to be updated
        /// </summary>
        public bool IsFieldValueID_3 { get; set; }
        /// <summary>
        /// Set : when IsFieldValueID_3 is true
        /// </summary>
        public Guid? FieldValueID_3 { get; set; }

        /// <summary>
        /// Set : true if to be updated
        /// </summary>
        public bool IsFieldValueID_4 { get; set; }
        /// <summary>
        /// Set : when IsFieldValueID_4 is true
        /// </summary>
        public Guid? FieldValueID_4 { get; set; }

        /// <summary>
        /// Set : true if to be updated
        /// </summary>
        public bool IsFieldValueID_5 { get; set; }
        /// <summary>
        /// Set : when IsFieldValueID_5 is true
        /// </summary>
        public Guid? FieldValueID_5 { get; set; }

        /// <summary>
        /// Set : true if to be updated
        /// </summary>
        public bool IsFieldValueID_6 { get; set; }
        /// <summary>
        /// Set : when IsFieldValueID_6 is true
        /// </summary>
        public Guid? FieldValueID_6 { get; set; }

        /// <summary>
        /// Gate for BillingStatus. Because BillingStatus is a non-nullable enum, its default value
        /// is sent even when this flag is false, so readers must test the flag first.
        /// </summary>
        public bool IsBillingStatus { get; set; }

        /// <summary>
        /// Set : when IsBillingStatus is true
        /// </summary>
        public ActivityBillingStatus BillingStatus { get; set; }

        /// <summary>
        /// Has no Is* flag of its own, unlike Comments, so callers decide when it applies.
        /// </summary>
        public string ReviewerComments { get; set; }

        #endregion

        #region Constructor
        public ActivityUpdateEntity()
        {
        }
        #endregion
    }
    /// <summary>
    /// Lighter single-activity update that carries only billing status and comment, with the
    /// modifier and time stamped on it. It has no Is* flags, so every field is taken as set.
    /// </summary>
    public class InlineActivityUpdateEntity
    {
        public Guid ActivityID { get; set; }
        public ActivityBillingStatus BillingStatusValue { get; set; }
        public string Comment { get; set; }
        public Guid ModifyBy { get; set; }
        /// <summary>
        /// Non-nullable, so an unset instance carries DateTime.MinValue rather than null.
        /// </summary>
        public DateTime LastModifiedUtc { get; set; }
        
    }
}
