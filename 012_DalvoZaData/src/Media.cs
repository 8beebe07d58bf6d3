/*
 * Describes one media row whose column-mapped properties are named by DatabaseColumn attributes.
 * FillMany forwards a reader to the generic FillMany from DataFillerBase. Type, pricing model and
 * status are kept as raw integer codes.
 */
using System;
using System.Collections.Generic;
using DalvoZa.DataAccess.Core;
using System.Data;

namespace DalvoZa.Data
{
	public class Media : DataFillerBase, IDataFiller<Media>
	{
        [DatabaseColumn(DBColName = "MediaID")]
        public String MediaID { get; set; }

        [DatabaseColumn(DBColName="Name")]
        public String Name{get;set;}

        [DatabaseColumn(DBColName = "MediaType")]
        public Int32 MediaType { get; set; }

        [DatabaseColumn(DBColName = "PricingModel")]
        public Int32 PricingModel { get; set; }

        [DatabaseColumn(DBColName = "Status")]
        public Int32 Status { get; set; }

        [DatabaseColumn(DBColName = "CreateDateUtc")]
        public DateTime CreateDateUtc { get; set; }

        [DatabaseColumn(DBColName = "LastModifiedUtc")]
        public DateTime LastModifiedUtc { get; set; }

        [DatabaseColumn(DBColName = "IsMediaExist")]
        public Boolean IsMediaExist { get; set; }

        /// <summary>
        /// These three properties carry no DatabaseColumn attribute, so no column name is attached
        /// to them.
        /// </summary>
        public IList<PaperSize> paperSize { get; set; }
        public DataTable DeviceID { get; set; }

        public int TotalRecordCOUNT { get; set; }

        public IList<Media> FillMany(IDataReader reader)
        {
            return base.FillMany<Media>(reader);
        }
	}

}
