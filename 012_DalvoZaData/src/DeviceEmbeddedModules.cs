/*
 * Entity for an embedded module attached to a device. Seven properties carry DatabaseColumn
 * mappings and are filled from a data reader through the inherited FillMany. The rest are unmapped
 * slots that calling code assigns so one object can carry a fuller device picture: the device, a
 * media ID, paper sizes, groups, aliases, defaults and an XML string.
 */
using System.Collections.Generic;
using DalvoZa.DataAccess.Core;
using System;

namespace DalvoZa.Data
{
    /// <summary>
    /// Implementing IDataFiller&lt;DeviceEmbeddedModules&gt; lets callers turn a reader into a list
    /// of this type through FillMany below.
    /// </summary>
    public class DeviceEmbeddedModules : DataFillerBase, IDataFiller<DeviceEmbeddedModules>
    {
        /// <summary>
        /// Embedded module ID
        /// </summary>
        [DatabaseColumn(DBColName = "EmbeddedID")]
        public string EmbeddedID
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
        /// Configuration data
        /// </summary>
        [DatabaseColumn(DBColName = "ConfigData")]
        public string ConfigData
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
        /// CopyBoxName
        /// </summary>
        [DatabaseColumn(DBColName = "CopyBoxName")]
        public string CopyBoxName
        {
            set;
            get;
        }
        /// <summary>
        /// HostMachineName
        /// </summary>
        [DatabaseColumn(DBColName = "HostMachineName")]
        public string HostMachineName
        {
            set;
            get;
        }


        /// <summary>
        /// Device details
        /// </summary>
        public Device device
        {
            // This and the related objects below start null; nothing in this class loads or links
            // them.
            set;
            get;
        }


        public string MediaID
        {
            set;
            get;
        }
        public DevicePaperSizes devicePaperSizes
        {
            set;
            get;
        }

        /// <summary>
        /// DeviceGroups
        /// </summary>
        public DeviceGroups deviceGroups
        {
            set;
            get;
        }
        /// <summary>
        /// Unmapped string, separate from the ConfigData column; this class does not keep the two
        /// in step.
        /// </summary>
        public string XmlString
        {
            set;
            get;
        }


        public DevicePaperSizeAliases devicePaperSizeAliases
        {
            set;
            get;
        }

        public DeviceMediaAliases deviceMediaAliases
        {
            set;
            get;
        }

        public DeviceDefaults deviceDefaults
        {
            set;
            get;
        }
        /// <summary>
        ///  Fills a list of embedded modules from the reader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public IList<DeviceEmbeddedModules> FillMany(System.Data.IDataReader reader)
        {
            // Passes the reader to the inherited generic FillMany. The unattributed properties
            // above carry no column name for that mapping.
            return (base.FillMany<DeviceEmbeddedModules>(reader));
        }
    }

    
}
