/*
 * Holds a device ID, paper size ID, source code, alias name, paper size name and modification time
 * in column-tagged properties. FillMany builds a list of them from an IDataReader through the base
 * generic FillMany.
 */
using System;
using System.Collections.Generic;
using DalvoZa.DataAccess.Core;
using System.Data;

namespace DalvoZa.Data
{
    public class DevicePaperSizeAliases : DataFillerBase, IDataFiller<DevicePaperSizeAliases>
    {

        /// <summary>
        /// Public and parameterless, so the type can be created with new and no arguments.
        /// </summary>
        public DevicePaperSizeAliases()
        {
        }

        [DatabaseColumn(DBColName = "DeviceID")]
        public string DeviceID { get; set; }

        [DatabaseColumn(DBColName = "PaperSizeID")]
        public string PaperSizeID { get; set; }

        [DatabaseColumn(DBColName = "SrcCode")]
        public string SrcCode { get; set; }

        [DatabaseColumn(DBColName = "AliasName")]
        public string AliasName { get; set; }

        [DatabaseColumn(DBColName = "LastModifiedUtc")]
        public DateTime LastModifiedUtc { get; set; }

        [DatabaseColumn(DBColName = "PaperSizeName")]
        public string PaperSizeName { get; set; }


        /// <summary>
        /// Forwards the reader to the base generic FillMany, typed to this class.
        /// </summary>
        public IList<DevicePaperSizeAliases> FillMany(IDataReader reader)
        {
            return base.FillMany<DevicePaperSizeAliases>(reader);
        }
    }
}
