/*
 * Maps paper size rows onto PaperSize objects through DataFillerBase, with each property bound to
 * the column named in its DatabaseColumnAttribute. A row holds names, units, nominal, minimum and
 * maximum width and height, status, an existence flag and timestamps.
 */
#region Namespace
using System;
using System.Data;


using DalvoZa.DataAccess.Core;
#endregion

namespace DalvoZa.Data
{
    public class PaperSize : DataFillerBase, IDataFiller<PaperSize>
    {
        [DatabaseColumnAttribute(DBColName = "PageSizeID")]
        public string PageSizeID { get; set; }

        [DatabaseColumnAttribute(DBColName = "Name")]
        public string Name { get; set; }

        [DatabaseColumnAttribute(DBColName = "DisplayName")]
        public string DisplayName { get; set; }

        [DatabaseColumnAttribute(DBColName = "Units")]
        public int Units { get; set; }

        [DatabaseColumnAttribute(DBColName = "Width")]
        public int Width { get; set; }

        [DatabaseColumnAttribute(DBColName = "Height")]
        public int Height { get; set; }

        [DatabaseColumnAttribute(DBColName = "MinWidth")]
        public int MinWidth { get; set; }

        [DatabaseColumnAttribute(DBColName = "MinHeight")]
        public int MinHeight { get; set; }

        [DatabaseColumnAttribute(DBColName = "MaxWidth")]
        public int MaxWidth { get; set; }

        [DatabaseColumnAttribute(DBColName = "MaxHeight")]
        public int MaxHeight { get; set; }

        [DatabaseColumnAttribute(DBColName = "Status")]
        public int Status { get; set; }

        [DatabaseColumnAttribute(DBColName = "CreateDateUtc")]
        public DateTime CreateDateUtc { get; set; }

        [DatabaseColumnAttribute(DBColName = "LastModifiedUtc")]
        public DateTime LastModifiedUtc { get; set; }

        [DatabaseColumnAttribute(DBColName = "IsPaperSizeExist")]
        public bool IsPaperSizeExist { get; set; }

        /// <summary>
        /// Read from each row like any other column, so every row of one result carries its own
        /// copy of this value.
        /// </summary>
        [DatabaseColumnAttribute(DBColName = "TotalRecordCOUNT")]
        public int TotalRecordCOUNT { get; set; }

        /// <summary>
        /// Fills the table data with the specified reader
        /// </summary>
        /// <param name="reader">Reader</param>
        /// <returns>List of records</returns>
        public System.Collections.Generic.IList<PaperSize> FillMany(System.Data.IDataReader reader)
        {
            // Leaves all row reading to the generic base FillMany, so the mapping rests on the
            // column attributes above.
            return base.FillMany<PaperSize>(reader);
        }

    }//End of class
}
