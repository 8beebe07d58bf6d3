/*
 * Represents one billing field value row, read from an IDataReader through the shared
 * DataFillerBase machinery. Each scalar property carries the column name it maps to, and FillMany
 * hands the reader to the base generic FillMany to build the list. The object-typed related
 * properties have no column attribute, so callers assign them.
 */
using System;
using System.Collections.Generic;
using DalvoZa.DataAccess.Core;
using System.Data;

namespace DalvoZa.Data
{
    public class BillingFieldExtendedValues : DataFillerBase, IDataFiller<BillingFieldExtendedValues>
    {
        //Field Values
        [DatabaseColumn(DBColName = "FieldValueID")]
        public string FieldValueID
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "DepartmentID")]
        public string DepartmentID
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "LocationID")]
        public string LocationID
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "ManagerUserID")]
        public string ManagerUserID
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "BillingTypeID")]
        public string BillingTypeID
        {
            get;
            set;
        }
        /// <summary>
        /// Int32 rather than string like the other IDs, so an unset instance reads 0, not null.
        /// </summary>
        [DatabaseColumn(DBColName = "PriceCatalogID")]
        public Int32 PriceCatalogID
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "ProjectType")]
        public string ProjectType
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "Description")]
        public string Description
        {
            get;
            set;
        }
        [DatabaseColumn(DBColName = "ClientID")]
        public string ClientID
        {
            get;
            set;
        }

        /// <summary>
        /// DateTime is a value type; before assignment this reads DateTime.MinValue.
        /// </summary>
        [DatabaseColumn(DBColName = "LastModifiedUtc")]

        public DateTime LastModifiedUtc
        {
            get;
            set;
        }

        //Reference Values
        public Department department { get; set; }
        /// <summary>
        /// Like department, this and the following related objects have no DatabaseColumn
        /// attribute, and nothing in this class sets them.
        /// </summary>
        public Location location { get; set; }
        public BillingTypeCode billingTypeCode { get; set; }
        public PriceCatalogs priceCatalogs { get; set; }
        public Clients clients { get; set; }

        /// <summary>
        /// Meets IDataFiller by forwarding to the base generic FillMany, typed to this class.
        /// </summary>
        public IList<BillingFieldExtendedValues> FillMany(IDataReader reader)
        {
            return base.FillMany<BillingFieldExtendedValues>(reader);
        }
    }
}
