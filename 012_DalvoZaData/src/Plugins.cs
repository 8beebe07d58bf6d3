/*
 * Describes one plugin row: identity, name, version, a Settings string, path, assembly name, file
 * list and creation time, each tied to a column by its DatabaseColumn attribute, plus a
 * TotalRecordCOUNT column read from every row. FillMany forwards a reader to the generic FillMany
 * of DataFillerBase.
 */
using System;
using System.Collections.Generic;
using DalvoZa.DataAccess.Core;
using System.Data;

namespace DalvoZa.Data
{
   	public class Plugins : DataFillerBase, IDataFiller<Plugins>
	{
        [DatabaseColumn(DBColName="PluginID")]
        public String PluginID{get;set;}
        [DatabaseColumn(DBColName="Name")]
        public String Name{get;set;}
        [DatabaseColumn(DBColName="Version")]
        public String Version{get;set;}
        [DatabaseColumn(DBColName="Settings")]
        public String Settings{get;set;}
        [DatabaseColumn(DBColName="Path")]
        public String Path{get;set;}
        /// <summary>
        /// Enabled is an int, not a Boolean, so it is compared as a number.
        /// </summary>
        [DatabaseColumn(DBColName="Enabled")]
        public int Enabled { get; set; }
        [DatabaseColumn(DBColName="CreateDateUtc")]
        public DateTime CreateDateUtc{get;set;}
        [DatabaseColumn(DBColName="AssemblyName")]
        public String AssemblyName{get;set;}
        [DatabaseColumn(DBColName="PluginFiles")]
        public String PluginFiles{get;set;}
        [DatabaseColumn(DBColName = "TotalRecordCOUNT")]
        public Int32 TotalRecordCOUNT { get; set; }

        public IList<Plugins> FillMany(IDataReader reader)
        {
            return base.FillMany<Plugins>(reader);
        }

	}
}
