/*
 * Describes one client row: each property's DatabaseColumn attribute names the column it pairs
 * with. FillMany forwards a data reader to the generic FillMany inherited from DataFillerBase,
 * with Clients as the type to build. Besides contact and address fields, each row also carries a
 * TotalRecordCOUNT column that is read into an int.
 */
using System;
using System.Collections.Generic;
using DalvoZa.DataAccess.Core;
using System.Data;

namespace DalvoZa.Data
{
	public class Clients : DataFillerBase, IDataFiller<Clients>
	{
        /// <summary>
        /// ClientID and AccountID are typed String rather than Guid.
        /// </summary>
        [DatabaseColumn(DBColName="ClientID")]
        public String ClientID{get;set;}
        [DatabaseColumn(DBColName="CompanyName")]
        public String CompanyName{get;set;}
        [DatabaseColumn(DBColName="LastModifiedUtc")]
        public DateTime LastModifiedUtc{get;set;}
        [DatabaseColumn(DBColName="ContactName")]
        public String ContactName{get;set;}
        [DatabaseColumn(DBColName="Address1")]
        public String Address1{get;set;}
        [DatabaseColumn(DBColName="Address2")]
        public String Address2{get;set;}
        [DatabaseColumn(DBColName="City")]
        public String City{get;set;}
        [DatabaseColumn(DBColName="State")]
        public String State{get;set;}
        [DatabaseColumn(DBColName="Country")]
        public String Country{get;set;}
        [DatabaseColumn(DBColName="ZipCode")]
        public String ZipCode{get;set;}
        [DatabaseColumn(DBColName="PhoneWork")]
        public String PhoneWork{get;set;}
        [DatabaseColumn(DBColName="PhoneMobile")]
        public String PhoneMobile{get;set;}
        [DatabaseColumn(DBColName="EmailID")]
        public String EmailID{get;set;}
        [DatabaseColumn(DBColName="Fax")]
        public String Fax{get;set;}
        [DatabaseColumn(DBColName = "AccountID")]
        public String AccountID { get; set; }
        /// <summary>
        /// Read from each row along with the client fields, so every Clients object in a result
        /// holds its own copy of this count.
        /// </summary>
        [DatabaseColumn(DBColName = "TotalRecordCOUNT")]
        public int TotalRecordCOUNT { get; set; }

        public IList<Clients> FillMany(IDataReader reader)
        {
            return base.FillMany<Clients>(reader);
        }
	}

}
