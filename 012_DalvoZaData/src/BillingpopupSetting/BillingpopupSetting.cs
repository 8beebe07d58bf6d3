#region NameSpaces...
using System;
using System.Data;


using DalvoZa.DataAccess.Core;
#endregion

namespace DalvoZa.Data.BillingpopupSetting
{
    /// <summary>
    /// Billing popup settings table
    /// </summary>
    [Serializable]
    public class BillingpopupSetting : DataFillerBase, IDataFiller<BillingpopupSetting>
    {
        #region Properties, Enum Declarations...

        /// <summary>
        /// Id field property
        /// </summary>
        [DatabaseColumnAttribute(DBColName = "ID")]
        public int ID { get; set; }

        /// <summary>
        /// Name field property
        /// </summary>
        [DatabaseColumnAttribute(DBColName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Value field property
        /// </summary>
        [DatabaseColumnAttribute(DBColName = "Value")]
        public string Value { get; set; }

        /// <summary>
        /// Type field property
        /// </summary>
        [DatabaseColumnAttribute(DBColName = "Type")]
        public string Type { get; set; }

        /// <summary> 
        /// Field Id property 
        /// </summary> 
        [DatabaseColumnAttribute(DBColName = "FieldID")]
        public string FieldID { get; set; }
        
        #endregion

        #region Interface implemenetations...

        /// <summary>
        /// Fills the table data with the specified reader
        /// </summary>
        /// <param name="reader">Reader</param>
        /// <returns>List of records</returns>
        public System.Collections.Generic.IList<BillingpopupSetting> FillMany(System.Data.IDataReader reader)
        {
            // Filling is delegated to the generic base filler.
            return base.FillMany<BillingpopupSetting>(reader);
        }
        #endregion
    }

    /// <summary>
    /// Fields table
    /// </summary>
    [Serializable]
    public class Fields
    {
        /// <summary>
        /// Field Id property
        /// </summary>
        [DatabaseColumnAttribute(DBColName = "FieldID")]
        public string FieldID { get; set; }

        /// <summary>
        /// Name field property
        /// </summary>
        [DatabaseColumnAttribute(DBColName = "Name")]
        public string Name { get; set; }
    }
}
