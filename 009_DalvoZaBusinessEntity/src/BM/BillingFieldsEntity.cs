using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// Entity class for table dbo.BillingFields
    /// </summary>
    [Serializable]
    public class BillingFieldsEntity : BaseEntity
    {
        #region Constructors

        /// <summary>
        /// Constructor method
        /// </summary>
        public BillingFieldsEntity()
        {
            //Do nothing
        }

        /// <summary>
        /// Constructor method
        /// </summary>
        public BillingFieldsEntity(Guid fieldID, Guid parentFieldID, string name, string pluralName, string description, byte isRequired, byte sortType, byte fieldSelType, byte predefinedFieldType, byte ordinal, DateTime createDateUtc, DateTime lastModifiedUtc, byte active, bool masterField, DisplayOption displayOption)
            : this()
        {
            // All fifteen arguments are copied; Status is not among them and keeps its default of
            // 0 until set.
            this.FieldID = fieldID;
            this.ParentFieldID = parentFieldID;
            this.Name = name;
            this.PluralName = pluralName;
            this.Description = description;
            // IsRequired and Active are bytes while MasterField is a bool, so callers must pass
            // byte values for the first two.
            this.IsRequired = isRequired;
            this.SortType = sortType;
            this.FieldSelType = fieldSelType;
            this.PredefinedFieldType = predefinedFieldType;
            // Ordinal is a byte, so no more than 256 distinct orderings from 0 to 255 can be
            // stored.
            this.Ordinal = ordinal;
            this.CreateDateUtc = createDateUtc;
            this.LastModifiedUtc = lastModifiedUtc;
            this.Active = active;
            this.MasterField = masterField;
            // DisplayOption here drives BillingFieldValuesEntity.DisplayName for every value that
            // links this field.
            this.DisplayOption = displayOption;
        }

        #endregion Constructors

        /// <summary>
        /// FieldID 
        /// </summary>
        public Guid FieldID { get; set; }

        /// <summary>
        /// ParentFieldID 
        /// </summary>
        public Guid ParentFieldID { get; set; }
        
        /// <summary>
        /// Name 
        /// </summary>
        [Trim]
        public string Name { get; set; }

        /// <summary>
        /// PluralName 
        /// </summary>
        [Trim]
        public string PluralName { get; set; }

        /// <summary>
        /// Description 
        /// </summary>
        [Trim]
        public string Description { get; set; }

        /// <summary>
        /// IsRequired 
        /// </summary>
        public byte IsRequired { get; set; }

        /// <summary>
        /// SortType 
        /// </summary>
        public byte SortType { get; set; }

        /// <summary>
        /// FieldSelType 
        /// </summary>
        public byte FieldSelType { get; set; }

        /// <summary>
        /// PredefinedFieldType 
        /// </summary>
        public byte PredefinedFieldType { get; set; }

        /// <summary>
        /// Ordinal 
        /// </summary>
        public byte Ordinal { get; set; }

        /// <summary>
        /// CreateDateUtc 
        /// </summary>
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// LastModifiedUtc 
        /// </summary>
        public DateTime LastModifiedUtc { get; set; }

        /// <summary>
        /// Active 
        /// </summary>
        public byte Active { get; set; }

        /// <summary>
        /// MasterField 
        /// </summary>
        public bool MasterField { get; set; }

        /// <summary>
        /// DisplayOption 
        /// </summary>
        public DisplayOption DisplayOption { get; set; }

        /// <summary>
        /// Status 
        /// </summary>
        public byte Status { get; set; }
    }
}
