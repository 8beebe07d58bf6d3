/*
 * Represents one device group row (ID, name, default settings ID, and UTC create and modify
 * times), with each property tagged with its DatabaseColumn name for the DataFillerBase reader
 * mapping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DalvoZa.DataAccess.Core;
using System.Data;

namespace DalvoZa.Data
{
    public class DeviceGroups : DataFillerBase, IDataFiller<DeviceGroups>
    {
		[DatabaseColumn(DBColName="DeviceGroupID")]
		public string DeviceGroupID { get; set; }
		[DatabaseColumn(DBColName="DeviceGroupName")]
		public string DeviceGroupName { get; set; }
		[DatabaseColumn(DBColName="DefaultSettingsID")]
		public string DefaultSettingsID { get; set; }
		[DatabaseColumn(DBColName="CreateDateUtc")]
		public DateTime CreateDateUtc { get; set; }
		[DatabaseColumn(DBColName="LastModifiedUtc")]
		public DateTime LastModifiedUtc { get; set; }

		
		/// <summary>
		/// Row reading is left entirely to the generic base FillMany.
		/// </summary>
		public IList<DeviceGroups> FillMany(IDataReader reader)
		{
			return base.FillMany<DeviceGroups>(reader);
		}
    }
}
