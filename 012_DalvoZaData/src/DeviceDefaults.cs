/*
 * Row entity for a device's default settings. The properties tagged with DatabaseColumn name their
 * result columns for the inherited FillMany. MediaName has no such mapping.
 */
using System.Collections.Generic;
using DalvoZa.DataAccess.Core;
using System;
namespace DalvoZa.Data
{
    public class DeviceDefaults : DataFillerBase, IDataFiller<DeviceDefaults>
    {
        /// <summary>
        /// Device default ID
        /// </summary>
        [DatabaseColumn(DBColName = "DeviceDefaultID")]
        public String DeviceDefaultID
        {
            set;
            get;
        }


        /// <summary>
        /// Default media ID
        /// </summary>
        [DatabaseColumn(DBColName = "DefaultMediaID")]
        public String DefaultMediaID
        {
            set;
            get;
        }


        /// <summary>
        /// Track silently flag
        /// </summary>
        [DatabaseColumn(DBColName = "TrackSiliently")]
        public int TrackSiliently
        {
            set;
            get;
        }

        /// <summary>
        /// Last Modified date
        /// </summary>
        [DatabaseColumn(DBColName = "LastModifiedUtc")]
        public DateTime LastModifiedUtc
        {
            set;
            get;
        }
        /// <summary>
        /// Carries no DatabaseColumn attribute, unlike the properties above, so its value has to be
        /// set by code outside that attribute mapping.
        /// </summary>
        public string MediaName
        {
            set;
            get;
        }

        /// <summary>
        /// Delegates to the inherited generic FillMany with DeviceDefaults as the type argument,
        /// satisfying IDataFiller&lt;DeviceDefaults&gt;.
        /// </summary>
        public IList<DeviceDefaults> FillMany(System.Data.IDataReader reader)
        {
            return (base.FillMany<DeviceDefaults>(reader));
        }
    }
}
