/*
 * Holds two separate types. Aliases is a row record whose DatabaseColumn attributes name its
 * source columns, and its FillMany forwards a reader to the generic FillMany of DataFillerBase.
 * StaticActivityData is a set of lookup tables that map option keys to display labels for
 * delimiters, quoting, page-size units and activity filters. The tables are public instance fields
 * filled by collection initializers, so each new StaticActivityData carries its own editable
 * copies and nothing is shared between instances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DalvoZa.DataAccess.Core;

namespace DalvoZa.Data
{
    public class Aliases : DataFillerBase, IDataFiller<Aliases>
    {
        /// <summary>
        /// The key is typed String, unlike the Guid keys that AMLocation uses.
        /// </summary>
        [DatabaseColumn(DBColName="ID")]
        public String ID{get;set;}
        [DatabaseColumn(DBColName="SrcType")]
        public Int32 SrcType{get;set;}
        [DatabaseColumn(DBColName="AliasName")]
        public String AliasName{get;set;}
        [DatabaseColumn(DBColName="Value")]
        public String Value{get;set;}
        [DatabaseColumn(DBColName="LastModifiedUtc")]
        public DateTime LastModifiedUtc{get;set;}

        /// <summary>
        /// Forwards to the base class with Aliases as the type to build for each row.
        /// </summary>
        public System.Collections.Generic.IList<Aliases> FillMany(IDataReader reader)
        {
            return base.FillMany<Aliases>(reader);
        }
    }

    public class StaticActivityData
    {
         /// <summary>
         /// Keys are short codes (csv, tab, custom) and values are the labels to show; reading a
         /// key that is not listed through the indexer throws KeyNotFoundException.
         /// </summary>
         public Dictionary<string, string> ColumnDelits = new Dictionary<string, string>() 
                                                                                {
                                                                                     {"csv", "CSV Delimiter"},
                                                                                     {"tab", "Tab Delimiter"},
                                                                                     {"custom","Custom Delimiter"}
                                                                                 };

        /// <summary>
        /// Only one row delimiter, newln, is offered.
        /// </summary>
        public  Dictionary<string, string> RowDelits = new Dictionary<string, string>() 
                                                                                {
                                                                                     {"newln", "New Line"}
                                                                                 };

        /// <summary>
        /// The first entry uses the double-quote character as both key and label; the none key is
        /// labelled None.
        /// </summary>
        public  Dictionary<string, string> ColSpecifier = new Dictionary<string, string>() 
                                                                                {
                                                                                     {"\"", "\""},
                                                                                     {"none","None"}
                                                                                 };
        /// <summary>
        /// Unit codes 1 to 3 map to their labels; the numbers are keys only and do not order the
        /// units by size.
        /// </summary>
        public Dictionary<int, string> PageSizeUnits = new Dictionary<int, string>() 
                                                                                {
                                                                                     {1, "Centimeters"},
                                                                                     {2, "Inches"},
                                                                                     {3, "Milimeters"}
                                                                                 };

        /// <summary>
        /// Keys are neither contiguous nor sorted (1, 20, 22, 23, then 30 to 35), so filters should
        /// be looked up by key rather than by position or numeric range.
        /// </summary>
        public Dictionary<int, string> ActivityFilters = new Dictionary<int, string>() 
                                                                                {
                                                                                     {1,"Projects"},
                                                                                     {30,"Devices"},
                                                                                     {31,"Activity Type"},
                                                                                     {20,"Billing Code"},
                                                                                     {32,"Users"},
                                                                                     {33,"Departments"},
                                                                                     {34,"Print From"},
                                                                                     {22,"Location_Key"},
                                                                                     {23,"Provider Key"},
                                                                                     {35,"Equipments"},
                                                                                 };
    }
}
