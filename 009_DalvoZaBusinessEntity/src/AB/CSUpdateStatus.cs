using System;
using System.Xml.Serialization;
using DalvoZa.Common;
namespace DalvoZa.Business.Entity.AB
{
    /// <summary>
    /// Class to serialize update log process status request
    /// </summary>
    [XmlTypeAttribute("updatelogprocessstatus")]
    [Serializable]
    public class CSUpdateStatus
    {
        /// <summary>
        /// Property to get or set SessionID
        /// </summary>
        [XmlElementAttribute("sessionID")]
        public string SessionID { get; set; }

        /// <summary>
        /// Property to get or set LogProcessStatus
        /// </summary>
        [XmlElementAttribute("status")]
        public LoggingProcessStatus Status { get; set; }

        /// <summary>
        /// Property to get or set Remarks
        /// </summary>
        [XmlElementAttribute("remarks")]
        public string Remarks { get; set; }
    }
}
