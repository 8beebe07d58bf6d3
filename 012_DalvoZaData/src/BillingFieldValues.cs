//===============================================================================
// Namespace import section
//===============================================================================
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using DalvoZa.DataAccess.Core;
using System.Xml.Serialization;

namespace DalvoZa.Data
{
    /// <summary>
    /// Row entity for billing field values. Each property tagged with DatabaseColumn names the
    /// result column it corresponds to. FillMany hands a data reader to the inherited generic
    /// DataFillerBase.FillMany to produce the list.
    /// </summary>
    public class BillingFieldValues : DataFillerBase, IDataFiller<BillingFieldValues>
    {
        [DatabaseColumn(DBColName = "FieldValueID")]
        public string FieldValueID
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "Number")]
        public string Number
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "Name")]
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// The blank line does not detach the attribute; it still applies to ParentID.
        /// </summary>
        [DatabaseColumn(DBColName = "ParentID")]

        public string ParentID
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "FieldID")]
        public string FieldID
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "Flags")]
        public int Flags
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "Active")]
        public int Active
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "Locked")]
        public int Locked
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "IsDefault")]
        public int IsDefault
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "TaskID")]
        public string TaskID
        {
            get;
            set;
        }
        /// <summary>
        /// DateTime is a value type, so this and LastModifiedUtc are never null; they stay
        /// DateTime.MinValue until assigned.
        /// </summary>
        [DatabaseColumn(DBColName = "CreateDateUtc")]
        public DateTime CreateDateUtc
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "LastModifiedUtc")]
        public DateTime LastModifiedUtc
        {
            get;
            set;
        }
        /// <summary>
        /// A count column mapped onto each row object like any other field, so every filled
        /// instance carries its own copy of the value the reader supplies.
        /// </summary>
        [DatabaseColumn(DBColName = "TotalRecordCOUNT")]
        public int TotalRecordCOUNT
        {
            get;
            set;
        }
        /// <summary>
        /// Satisfies IDataFiller&lt;BillingFieldValues&gt; by passing the reader straight to the
        /// inherited generic FillMany with this type argument. It adds no filtering or mapping of
        /// its own.
        /// </summary>
        public IList<BillingFieldValues> FillMany(System.Data.IDataReader reader)
        {
            return (base.FillMany<BillingFieldValues>(reader));
        }

    }
}
