/*
 * Describes one device media alias row. Each property carries a DatabaseColumn attribute that
 * names the result-set column it pairs with. FillMany passes the reader straight to the generic
 * DataFillerBase.FillMany<T> with this type as T, so this class holds no row-reading logic of its
 * own.
 */
using System;
using System.Collections.Generic;
using DalvoZa.DataAccess;
using DalvoZa.DataAccess.Core;
using Cyvaro.FrameWork.LogManagement;
using System.Data;

namespace DalvoZa.Data
{
    public class DeviceMediaAliases : DataFillerBase, IDataFiller<DeviceMediaAliases>
    {

        [DatabaseColumn(DBColName = "ID")]
        public string ID { get; set; }

        [DatabaseColumn(DBColName = "DeviceID")]
        public string DeviceID { get; set; }

        [DatabaseColumn(DBColName = "MediaID")]
        public string MediaID { get; set; }

        [DatabaseColumn(DBColName = "SrcCode")]
        public string SrcCode { get; set; }

        [DatabaseColumn(DBColName = "AliasName")]
        public string AliasName { get; set; }

        [DatabaseColumn(DBColName = "CreateDateUtc")]
        public DateTime CreateDateUtc { get; set; }

        [DatabaseColumn(DBColName = "LastModifiedUtc")]
        public DateTime LastModifiedUtc { get; set; }

        [DatabaseColumn(DBColName = "MediaName")]
        public string MediaName { get; set; }

        /// <summary>
        /// Returns exactly what the base call yields; no empty-to-null conversion is done here,
        /// unlike UserInfo.
        /// </summary>
        public IList<DeviceMediaAliases> FillMany(IDataReader reader)
        {
            return base.FillMany<DeviceMediaAliases>(reader);
        }
    }
}
