using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// Entity class for table dbo.BillingFieldValues
    /// </summary>
    [Serializable]
    public class BillingFieldValuesEntity : BaseEntity
    {
        #region Constructors

        /// <summary>
        /// Constructor method
        /// </summary>
        public BillingFieldValuesEntity()
        {
            //Do nothing
        }

        /// <summary>
        /// Constructor method
        /// </summary>
        public BillingFieldValuesEntity(Guid fieldValueID, string number, string name, Guid parentID, Guid fieldID, Int32 flags, byte active, byte locked, byte isDefault, Guid taskID, DateTime createDateUtc, DateTime lastModifiedUtc, byte status,Int64 fieldIDInt, Int64? parentIDInt)
            : this()
        {
            // Every column is copied as given; the Guid fields get Guid.Empty only if the caller
            // passes it, nothing here checks them.
            this.FieldValueID = fieldValueID;
            this.Number = number;
            this.Name = name;
            this.ParentID = parentID;
            this.FieldID = fieldID;
            this.Flags = flags;
            this.Active = active;
            this.Locked = locked;
            // Active, Locked and IsDefault are bytes, not bools, so any value from 0 to 255 is
            // stored without mapping.
            this.IsDefault = isDefault;
            this.TaskID = taskID;
            this.CreateDateUtc = createDateUtc;
            this.LastModifiedUtc = lastModifiedUtc;
            this.Status = status;
            // FieldIDInt and ParentIDInt are the integer keys kept alongside the Guids;
            // ParentIDInt stays nullable so a value with no parent can carry null.
            this.FieldIDInt = fieldIDInt;
            this.ParentIDInt = parentIDInt;
        }

        #endregion Constructors

        /// <summary>
        /// FieldValueID 
        /// </summary>
        public Guid FieldValueID { get; set; }

        /// <summary>
        /// Number 
        /// </summary>
        [Trim]
        public string Number { get; set; }

        /// <summary>
        /// Name 
        /// </summary>
        [Trim]
        public string Name { get; set; }

        /// <summary>
        /// ParentID 
        /// </summary>
        public Guid ParentID { get; set; }

        /// <summary>
        /// FieldID 
        /// </summary>
        public Guid FieldID { get; set; }

        /// <summary>
        /// Flags 
        /// </summary>
        public int Flags { get; set; }

        /// <summary>
        /// Active 
        /// </summary>
        public byte Active { get; set; }

        /// <summary>
        /// Locked 
        /// </summary>
        public byte Locked { get; set; }

        /// <summary>
        /// IsDefault 
        /// </summary>
        public byte IsDefault { get; set; }

        /// <summary>
        /// TaskID 
        /// </summary>
        public Guid TaskID { get; set; }

        /// <summary>
        /// CreateDateUtc 
        /// </summary>
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// LastModifiedUtc 
        /// </summary>
        public DateTime LastModifiedUtc { get; set; }

        /// <summary>
        /// Status 
        /// </summary>
        public byte Status { get; set; }

        /// <summary>
        /// FieldID Int 
        /// </summary>
        public Int64 FieldIDInt { get; set; }

        /// <summary>
        /// ParentID Int 
        /// </summary>
        public Int64? ParentIDInt { get; set; }

        /// <summary>
        /// Billing Field entitiy associated with current billing field values entity..Since we are dealing with three type of billing fields..instead of traching field type for each type. just linking their billingfield entities into this entity
        /// </summary>
        public BillingFieldsEntity BillingFieldsEntity { get; set; }
        /// <summary>
        /// Billing Field Extended Valeu 
        /// </summary>
        public BillingFieldExtendedValuesEntity billingFieldextendedValue { get; set; }
        /// <summary>
        /// Gets the Display name based on the Display option
        /// </summary>
        [Trim]
        public string DisplayName
        {
            // Computed on every read and has no setter, so it is never stored and always follows
            // the current Name, Number and linked field.
            get
            {
                string displayName = "";
                // Without a linked BillingFieldsEntity the display name is always the empty
                // string, never null, whatever Number and Name hold.
                if (this.BillingFieldsEntity != null)
                {
                    switch (this.BillingFieldsEntity.DisplayOption)
                    {
                        case DisplayOption.NAME:
                            displayName = Name;
                            break;
                        case DisplayOption.NUMBER:
                            displayName = Number;
                            break;
                        case DisplayOption.NUMBERANDNAME:
                            // With NUMBERANDNAME an empty or null Name drops the brackets, so
                            // Number "101" with no name gives "101", and with Name "Lobby" gives
                            // "101 (Lobby)".
                            string numberAndName = string.IsNullOrEmpty(Name) ? "" : " (" + Name + ")";
                            displayName = Number + numberAndName;
                            break;
                        case DisplayOption.NAMEANDNUMBER:
                            // The mirror case: Name "Lobby" with Number "101" gives "Lobby (101)",
                            // and an empty Number leaves just "Lobby".
                            string nameAndnumber = string.IsNullOrEmpty(Number) ? "" : " (" + Number + ")";
                            displayName = Name + nameAndnumber;
                            break;
                        // Any DisplayOption not listed falls back to Number, the same as NUMBER.
                        default:
                            displayName = Number;
                            break;
                    }
                }
                return displayName;
            }
        }
    }
}
