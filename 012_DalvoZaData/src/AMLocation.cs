/*
 * Describes one location row: every property carries a DatabaseColumn attribute naming the column
 * it pairs with. FillMany satisfies IDataFiller<AMLocation> by handing a data reader to the
 * generic FillMany inherited from DataFillerBase and returning that method's list. The class holds
 * no logic of its own, so the base class decides how columns become property values.
 */
using System;
using System.Collections.Generic;
using DalvoZa.DataAccess.Core;
using System.Data;
using System.ComponentModel.DataAnnotations;

namespace DalvoZa.Data
{
    /// <summary>
    /// Marked Serializable so instances can pass through .NET runtime serialization; every property
    /// here is a plain auto-property.
    /// </summary>
    [Serializable]
    public class AMLocation : DataFillerBase, IDataFiller<AMLocation>
    {
        [DatabaseColumn(DBColName = "LocationID")]
        public Guid LocationID { get; set; }

        [DatabaseColumn(DBColName = "AccountID")]
        public Guid AccountID { get; set; }

        [DatabaseColumn(DBColName = "Name")]
        public string Name { get; set; }

        [DatabaseColumn(DBColName = "Address1")]
        public string Address1 { get; set; }

        [DatabaseColumn(DBColName = "Address2")]
        public string Address2 { get; set; }

        [DatabaseColumn(DBColName = "City")]
        public string City { get; set; }

        [DatabaseColumn(DBColName = "State")]
        public string State { get; set; }

        [DatabaseColumn(DBColName = "ZipCode")]
        public string ZipCode { get; set; }

        [DatabaseColumn(DBColName = "LocationCode")]
        public string LocationCode { get; set; }

        [DatabaseColumn(DBColName = "PhoneWork")]
        public string PhoneWork { get; set; }

        [DatabaseColumn(DBColName = "PhoneMobile")]
        public string PhoneMobile { get; set; }

        [DatabaseColumn(DBColName = "Email")]
        public string Email { get; set; }

        [DatabaseColumn(DBColName = "Fax")]
        public string Fax { get; set; }

        [DatabaseColumn(DBColName = "CountryID")]
        public int CountryID { get; set; }

        [DatabaseColumn(DBColName = "PrimaryAreaCode")]
        public int PrimaryAreaCode { get; set; }

        [DatabaseColumn(DBColName = "GMTDiff")]
        public float GMTDiff { get; set; }

        /// <summary>
        /// The type argument tells the base method which class to build for each row.
        /// </summary>
        public IList<AMLocation> FillMany(IDataReader reader)
        {
            return base.FillMany<AMLocation>(reader);
        }
    }

}
