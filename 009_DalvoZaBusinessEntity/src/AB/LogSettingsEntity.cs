/*
 * Settings root stored for LogPurge sessions: a start and end date kept as strings, a date format,
 * the log type and module, an IIS log flag and selected item ids. OperationType and LogLevel are
 * marked XmlIgnore, so they are lost when the settings pass through XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization; 
using System.Security.AccessControl;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    [XmlRoot("logsettings")]
    public class LogSettingsEntity
    {
        [XmlAttribute("dateformat")]
        public string DefaultDateFormat { get; set; }

        /// <summary>
        /// Kept as a string with no parsing here, so StartDateStr and EndDateStr are not checked
        /// against DefaultDateFormat by this class.
        /// </summary>
        [XmlAttribute("startdate")]
        public string StartDateStr { get; set; }

        [XmlAttribute("enddate")]
        public string EndDateStr { get; set; }

        [XmlAttribute("logtype")]
        public DalvoZa.Common.LogType LogType { get; set; }

        [XmlAttribute("logmodule")]
        public DalvoZa.Common.LogModule LogModule { get; set; }

        [XmlAttribute("iislog")]
        public bool IISLog { get; set; }

        /// <summary>
        /// Written as an ItemIDs element with one ItemID child per string.
        /// </summary>
        [XmlArray("ItemIDs")]
        [XmlArrayItem("ItemID")]
        public List<string> ItemID { get; set; }

        [XmlIgnore]
        public DalvoZa.Common.AdminOperationType OperationType { get; set; }
        [XmlIgnore]
        public string LogLevel { get; set; }
    }
}
