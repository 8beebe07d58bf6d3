/*
 * Maps rows from a data reader onto this class, with each property tied to its column by the
 * attribute above it. FillMany passes the whole reader to the base class's generic FillMany, with
 * this class as the target type.
 */
using System;
using System.Collections.Generic;
using DalvoZa.DataAccess.Core;
using System.Data;

namespace DalvoZa.Data
{
    public class BillingTypeCode : DalvoZa.DataAccess.Core.DataFillerBase, DalvoZa.DataAccess.Core.IDataFiller<BillingTypeCode>
    {
        [DatabaseColumnAttribute(DBColName = "BillingTypeID")]
        public string BillingTypeID { get; set; }

        [DatabaseColumnAttribute(DBColName = "Description")]
        public string Description { get; set; }

        [DatabaseColumnAttribute(DBColName = "Name")]
        public string Name { get; set; }

        [DatabaseColumnAttribute(DBColName = "IsBillable")]
        public int IsBillable { get; set; }

        [DatabaseColumnAttribute(DBColName = "CreateDateUtc")]
        public DateTime CreateDateUtc { get; set; }

        [DatabaseColumnAttribute(DBColName = "LastModifiedUtc")]
        public DateTime LastModifiedUtc { get; set; }

        /// <summary>
        /// This count is read from its own column like the other values, so it arrives on each row
        /// alongside that row's data.
        /// </summary>
        [DatabaseColumnAttribute(DBColName = "TotalRecordCOUNT")]
        public int TotalRecordCOUNT { get; set; }

        #region Fill Methods


        /// <summary>
        /// The instance this is called on only serves as the entry point; the base filler produces
        /// the returned items.
        /// </summary>
        public IList<BillingTypeCode> FillMany(IDataReader reader)
        {
            return base.FillMany<BillingTypeCode>(reader);
        }

        #endregion
    }
}
