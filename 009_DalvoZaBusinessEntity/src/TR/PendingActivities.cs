/*
 * Wraps a server reply as pendingactivities XML: a sender element, an Activities list, version and
 * error attributes and an integer lpi. HasActivities checks the list.
 */
using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.TR
{
    [Serializable]
    [XmlType("pendingactivities")]
    public class PendingActivities
    {
        [XmlElement("sender")]
        public SenderInfo Server { get; set; }

        [XmlElement("Activities")]
        public ActivityList Activities { get; set; }

        [TrimAttribute]
        [XmlAttribute("vmajor")]
        public string VersionMajor { get; set; }

        [TrimAttribute]
        [XmlAttribute("vminor")]
        public string VersionMinior { get; set; }

        [TrimAttribute]
        [XmlAttribute("error")]
        public string Error { get; set; }

        [XmlAttribute("lpi")]
        public int LPI { get; set; }

        /// <summary>
        /// Returns true only when Activities and its ActList are non-null and HasPendingActivities
        /// is set. The null checks run first, so an empty reply gives false instead of throwing.
        /// </summary>
        public bool HasActivities()
        {
            if ((Activities != null) && (Activities.ActList != null) && (Activities.HasPendingActivities))
            {
                 return true;
            }

            return false;
        }
    }
}
