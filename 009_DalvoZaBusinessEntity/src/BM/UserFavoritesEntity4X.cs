using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// <c>UserFavoritesEntity4X</c> provides the getter and setter using properties for the table USERFAVORITES4X.
    /// </summary>
    [Serializable]
    public class UserFavoritesEntity4X : BaseEntity
    {
        /// <summary>
        /// This parameterless constructor is needed for XML deserialization. It leaves all string
        /// properties null.
        /// </summary>
        public UserFavoritesEntity4X()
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
        /// <param name="billingType">Value of BillingType</param>
        /// <param name="isFavorite">Value of IsFavorite</param>
        /// <param name="ordinal">Value of Ordinal</param>
        /// <param name="lastModifiedUtc">Value of LastModifiedUtc</param>
        /// <param name="userFavoriteID">Value of UserFavoriteID</param>
        /// <param name="notes">Value of Notes</param>
        public UserFavoritesEntity4X(Guid userID, string fieldValueID_1, string fieldValueID_2, string fieldValueID_3, long fieldValueID_4, string billingType, byte isFavorite, int ordinal, DateTime lastModifiedUtc, Guid userFavoriteID, string notes) : this()
        {
            // Only the user, billing type, ordering, timestamp, ID and notes are copied. The
            // fieldValueID arguments are not assigned to any property, and the FieldValueNumber
            // properties stay null.
            this.UserID = userID;
            this.BillingType = billingType;
            this.IsFavorite = isFavorite;
            this.Ordinal = ordinal;
            this.LastModifiedUtc = lastModifiedUtc;
            this.UserFavoriteID = userFavoriteID;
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
        /// FieldValueNumber1.
        /// </summary>
        public string FieldValueNumber1 { get; set; }

        /// <summary>
        /// FieldValueNumber2.
        /// </summary>
        public string FieldValueNumber2 { get; set; }

        /// <summary>
        /// FieldValueNumber3.
        /// </summary>
        public string FieldValueNumber3 { get; set; }

        /// <summary>
        /// BillingType.
        /// </summary>
        public string BillingType { get; set; }
        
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
        /// Gets or sets <c>Notes</c> Value
        /// </summary>
        /// <value>
        /// <c>Notes</c>
        /// </value>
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
