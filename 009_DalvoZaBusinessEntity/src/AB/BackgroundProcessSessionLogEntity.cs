/*
 * Carries the record counts and message of a background run as a backgroundprocesslog element,
 * with each count written as an attribute.
 */
using System;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    [XmlRoot("backgroundprocesslog")]
    [Serializable()]
    public class BackgroundProcessSessionLogEntity
    { 
        [XmlAttribute("totalrecord")]
        public int TotalRecord { get; set; }

        [XmlAttribute("totalinsertedrecord")]
        public int TotalInsertedRecord { get; set; }
        
        [XmlAttribute("totalfailedrecord")]
        public int TotalFailedRecord { get; set; }

        [XmlAttribute("totalskippedrecord")]
        public int TotalSkippedRecord { get; set; }
 
        [XmlAttribute("logmessage")]
        public string LogMessage { get; set; }

        /// <summary>
        /// XmlIgnore keeps this text out of the serialized log, so it does not survive a round trip
        /// through XML.
        /// </summary>
        [XmlIgnore]
        public string LogInfoToWrite { get; set; }
    }
}
