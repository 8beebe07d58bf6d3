/*
 * Defines the settings for purging dispatch log history, serialized under
 * dispatchloghistorysetting, plus a similar job store history class that has no XML mapping
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    [XmlRoot("dispatchloghistorysetting")]
    public class DispatchLogHistorySettingEntity
    {
        [XmlAttribute("dispatchloghistorytype")]
        public DispathLogHistoryType DispathLogHistoryType { get; set; }

        /// <summary>
        /// Written as a usernames element holding one username child per list entry.
        /// </summary>
        [XmlArray("usernames")]
        [XmlArrayItem("username")]
        public List<string> UserName { get; set; }

        [XmlAttribute("pendingcount ")]
        public bool PendingCount { get; set; }           
    }

    /// <summary>
    /// With no serialization attributes, XmlSerializer would use the property names as element
    /// names.
    /// </summary>
    public class JobStoreHistorySettingEntity
    { 
        public JobStoreHistoryType JobStoreHistoryType { get; set; }
        public List<string> UserID { get; set; }
        public int RecordCount { get; set; }
    }
}
