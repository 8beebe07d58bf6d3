using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// <c>UserFavoritesEntity</c> provides the getter and setter using properties for the table USERFAVORITES.
    /// </summary>
    [Serializable]
    public class UserFavoritesEntity : BaseEntity
    {
        /// <summary>
        /// This parameterless constructor is needed for XML deserialization. It leaves every
        /// nullable field value ID as null.
        /// </summary>
        public UserFavoritesEntity()
        {
        }

        /// <summary>
        /// Create a UserFavoritesEntity Instance)
        /// </summary>
        /// <param name="userID">Value of userID</param>
        /// <param name="fieldValueID_1">Value of FieldValueID_1</param>
        /// <param name="fieldValueID_2">Value of FieldValueID_2</param>
        /// <param name="fieldValueID_3">Value of FieldValueID_3</param>
        /// <param name="fieldValueID_4">Value of FieldValueID_4</param>
        /// <param name="billingTypeID">Value of BillingTypeID</param>
        /// <param name="isFavorite">Value of IsFavorite</param>
        /// <param name="ordinal">Value of Ordinal</param>
        /// <param name="lastModifiedUtc">Value of LastModifiedUtc</param>
        /// <param name="userFavoriteID">Value of UserFavoriteID</param>
        /// <param name="fieldValueID_5">Value of FieldValueID_5</param>
        /// <param name="fieldValueID_6">Value of FieldValueID_6</param>
        /// <param name="fieldValueCustom_1">Value of FieldValueCustom_1</param>
        /// <param name="fieldValueCustom_2">Value of FieldValueCustom_2</param>
        /// <param name="fieldValueCustom_3">Value of FieldValueCustom_3</param>
        /// <param name="fieldValueCustom_4">Value of FieldValueCustom_4</param>
        /// <param name="fieldValueCustom_5">Value of FieldValueCustom_5</param>
        /// <param name="fieldValueCustom_6">Value of FieldValueCustom_6</param>
        /// <param name="notes">Value of Notes</param>
        public UserFavoritesEntity(Guid userID, long fieldValueID_1, long fieldValueID_2, long fieldValueID_3, long fieldValueID_4, Guid billingTypeID, byte isFavorite, int ordinal, DateTime lastModifiedUtc, Guid userFavoriteID, long fieldValueID_5, long fieldValueID_6, string fieldValueCustom_1, string fieldValueCustom_2, string fieldValueCustom_3, string fieldValueCustom_4, string fieldValueCustom_5, string fieldValueCustom_6, string notes)
            : this()
        {
            // The long arguments are assigned to long? properties, so the six field value IDs are
            // never null after this constructor runs. A caller that wants an empty slot has to set
            // the property to null afterwards.
            this.UserID = userID;
            FieldValueID_1 = fieldValueID_1;
            FieldValueID_2 = fieldValueID_2;
            FieldValueID_3 = fieldValueID_3;
            FieldValueID_4 = fieldValueID_4;
            this.BillingTypeID = billingTypeID;
            this.IsFavorite = isFavorite;
            // Ordinal is stored without any range check. Negative values and duplicate ordinals
            // for the same user are accepted.
            this.Ordinal = ordinal;
            this.LastModifiedUtc = lastModifiedUtc;
            this.UserFavoriteID = userFavoriteID;
            FieldValueID_5 = fieldValueID_5;
            FieldValueID_6 = fieldValueID_6;
            // The custom field values and Notes are stored as passed. The Trim attribute has no
            // effect on assignment in this code.
            FieldValueCustom_1 = fieldValueCustom_1;
            FieldValueCustom_2 = fieldValueCustom_2;
            FieldValueCustom_3 = fieldValueCustom_3;
            FieldValueCustom_4 = fieldValueCustom_4;
            FieldValueCustom_5 = fieldValueCustom_5;
            FieldValueCustom_6 = fieldValueCustom_6;
            this.Notes = notes;
        }

        /// <summary>
        /// Gets or sets <c>UserID</c> Value
        /// </summary>
        /// <value>
        /// <c>UserID</c>
        /// </value>
        public Guid UserID { get; set; }

        /// <summary>
        /// Gets or sets <c>FieldValueID_1</c> Value
        /// </summary>
        /// <value>
        /// <c>FieldValueID_1</c>
        /// </value>
        public long? FieldValueID_1 { get; set; }

        /// <summary>
        /// Gets or sets <c>FieldValueID_2</c> Value
        /// </summary>
        /// <value>
        /// <c>FieldValueID_2</c>
        /// </value>
        public long? FieldValueID_2 { get; set; }

        /// <summary>
        /// Gets or sets <c>FieldValueID_3</c> Value
        /// </summary>
        /// <value>
        /// <c>FieldValueID_3</c>
        /// </value>
        public long? FieldValueID_3 { get; set; }

        /// <summary>
        /// Gets or sets <c>FieldValueID_4</c> Value
        /// </summary>
        /// <value>
        /// <c>FieldValueID_4</c>
        /// </value>
        public long? FieldValueID_4 { get; set; }

        /// <summary>
        /// Gets or sets <c>BillingTypeID</c> Value
        /// </summary>
        /// <value>
        /// <c>BillingTypeID</c>
        /// </value>
        public Guid BillingTypeID { get; set; }

        /// <summary>
        /// Gets or sets <c>IsFavorite</c> Value
        /// </summary>
        /// <value>
        /// <c>IsFavorite</c>
        /// </value>
        public byte IsFavorite { get; set; }

        /// <summary>
        /// Gets or sets <c>Ordinal</c> Value
        /// </summary>
        /// <value>
        /// <c>Ordinal</c>
        /// </value>
        public int Ordinal { get; set; }

        /// <summary>
        /// Gets or sets <c>LastModifiedUtc</c> Value
        /// </summary>
        /// <value>
        /// <c>LastModifiedUtc</c>
        /// </value>
        public DateTime LastModifiedUtc { get; set; }

        /// <summary>
        /// Gets or sets <c>UserFavoriteID</c> Value
        /// </summary>
        /// <value>
        /// <c>UserFavoriteID</c>
        /// </value>
        public Guid UserFavoriteID { get; set; }

        /// <summary>
        /// Gets or sets <c>FieldValueID_5</c> Value
        /// </summary>
        /// <value>
        /// <c>FieldValueID_5</c>
        /// </value>
        public long? FieldValueID_5 { get; set; }

        /// <summary>
        /// Gets or sets <c>FieldValueID_6</c> Value
        /// </summary>
        /// <value>
        /// <c>FieldValueID_6</c>
        /// </value>
        public long? FieldValueID_6 { get; set; }

        /// <summary>
        /// Gets or sets <c>FieldValueCustom_1</c> Value
        /// </summary>
        /// <value>
        /// <c>FieldValueCustom_1</c>
        /// </value>
        [Trim]
        public string FieldValueCustom_1 { get; set; }

        /// <summary>
        /// Gets or sets <c>FieldValueCustom_2</c> Value
        /// </summary>
        /// <value>
        /// <c>FieldValueCustom_2</c>
        /// </value>
        [Trim]
        public string FieldValueCustom_2 { get; set; }

        /// <summary>
        /// Gets or sets <c>FieldValueCustom_3</c> Value
        /// </summary>
        /// <value>
        /// <c>FieldValueCustom_3</c>
        /// </value>
        [Trim]
        public string FieldValueCustom_3 { get; set; }

        /// <summary>
        /// Gets or sets <c>FieldValueCustom_4</c> Value
        /// </summary>
        /// <value>
        /// <c>FieldValueCustom_4</c>
        /// </value>
        [Trim]
        public string FieldValueCustom_4 { get; set; }

        /// <summary>
        /// Gets or sets <c>FieldValueCustom_5</c> Value
        /// </summary>
        /// <value>
        /// <c>FieldValueCustom_5</c>
        /// </value>
        [Trim]
        public string FieldValueCustom_5 { get; set; }

        /// <summary>
        /// Gets or sets <c>FieldValueCustom_6</c> Value
        /// </summary>
        /// <value>
        /// <c>FieldValueCustom_6</c>
        /// </value>
        [Trim]
        public string FieldValueCustom_6 { get; set; }

        /// <summary>
        /// Gets or sets <c>Notes</c> Value
        /// </summary>
        /// <value>
        /// <c>Notes</c>
        /// </value>
        [Trim]
        public string Notes { get; set; }


        /// <summary>
        /// Gets or sets <c>Status</c> Value
        /// </summary>
        /// <value>
        /// <c>Status</c>
        /// </value>
        public byte Status { get; set; }
    }
}
