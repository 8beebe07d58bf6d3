using System.Collections.Generic;
using DalvoZa.DataAccess.Core;
using System;

namespace DalvoZa.Data
{
    /// <summary>
    /// Row data class linking a device to a paper size.
    /// </summary>
    public class DevicePaperSizes : DataFillerBase, IDataFiller<DevicePaperSizes>
    {
        /// <summary>
        /// DevicePaperSizes ID
        /// </summary>
        [DatabaseColumn(DBColName = "ID")]
        public string ID
        {
            set;
            get;
        }

        /// <summary>
        /// Device ID
        /// </summary>
        [DatabaseColumn(DBColName = "DeviceID")]
        public string DeviceID
        {
            set;
            get;
        }

        /// <summary>
        /// Paper size ID
        /// </summary>
        [DatabaseColumn(DBColName = "PaperSizeID")]
        public string PaperSizeID
        {
            set;
            get;
        }

        /// <summary>
        /// DevicePaperSizes SrcCode 
        /// </summary>
        [DatabaseColumn(DBColName = "SrcCode")]
        public string SrcCode
        {
            set;
            get;
        }


        /// <summary>
        /// DevicePaperSizes AliasName 
        /// </summary>
        [DatabaseColumn(DBColName = "AliasName")]
        public string AliasName
        {
            set;
            get;
        }

        /// <summary>
        /// CreateDateUtc 
        /// </summary>
        [DatabaseColumn(DBColName = "CreateDateUtc")]
        public DateTime CreateDateUtc
        {
            set;
            get;
        }


        /// <summary>
        /// LastModifiedUtc
        /// </summary>
        [DatabaseColumn(DBColName = "LastModifiedUtc")]
        public DateTime LastModifiedUtc
        {
            set;
            get;
        }

        /// <summary>
        ///  Fills a list of device paper sizes from the reader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public IList<DevicePaperSizes> FillMany(System.Data.IDataReader reader)
        {
            // Returns one row per reader row, or an empty list.
            return (base.FillMany<DevicePaperSizes>(reader));
        }
    }
}
