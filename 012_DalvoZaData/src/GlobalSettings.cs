/// <summary>
/// This class deals with entity of Global Setting
/// </summary>
using System.Collections.Generic;
using DalvoZa.DataAccess.Core;
using System;

namespace DalvoZa.Data
{
    /// <summary>
    /// Row data class for one global setting, filled by column name.
    /// </summary>
    public class GlobalSettings : DataFillerBase, IDataFiller<GlobalSettings>
    {
        /// <summary>
        /// GlobalSettings ID
        /// </summary>
        [DatabaseColumn(DBColName = "ID")]
        public String GlobalSettingsID
        {
            set;
            get;
        }

        /// <summary>
        /// GlobalSettings Name 
        /// </summary>
        [DatabaseColumn(DBColName = "Name")]
        public String Name
        {
            set;
            get;
        }

        /// <summary>
        ///  GlobalSettings Value
        /// </summary>
        [DatabaseColumn(DBColName = "Value")]
        public String Value
        {
            set;
            get;
        }

        /// <summary>
        /// GlobalSettings Type 
        /// </summary>
        [DatabaseColumn(DBColName = "Type")]
        public String Type
        {
            // Type is kept as text, and Value is not converted according to it here.
            set;
            get;
        }


        /// <summary>
        /// Fills a list of global settings from the reader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public IList<GlobalSettings> FillMany(System.Data.IDataReader reader)
        {
            // Returns one setting per reader row, or an empty list.
            return (base.FillMany<GlobalSettings>(reader));
        }
    }

}
