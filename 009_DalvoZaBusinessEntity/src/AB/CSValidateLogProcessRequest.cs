using System;
using System.Xml.Serialization;
namespace DalvoZa.Business.Entity.AB
{
    /// <summary>
    /// Class to serialize validate request
    /// </summary>
    [XmlTypeAttribute("validatelogprocessrequest")]
    [Serializable]
    public class CSValidateLogProcessRequest
    {
        /// <summary>
        /// Property to get or set AccountID
        /// </summary>
        [XmlElementAttribute("accountID")]
        public Guid AccountID { get; set; }

        /// <summary>
        /// Property to get or set MachineID
        /// </summary>
        [XmlElementAttribute("machineID")]
        public string MachineID { get; set; }

        /// <summary>
        /// Property to get or set ComputerName
        /// </summary>
        [XmlElementAttribute("computerName")]
        public string ComputerName { get; set; }
    }
}
