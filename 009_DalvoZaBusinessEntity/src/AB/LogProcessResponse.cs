using System;
using System.Xml.Serialization;
namespace DalvoZa.Business.Entity.AB
{
    /// <summary>
    /// Generic log process response.
    /// </summary>
    [XmlTypeAttribute("logprocessresponse")]
    [Serializable]
    public class LogProcessResponse
    {

        /// <summary>
        /// Property to get or set SessionID 
        /// </summary>
        [XmlElementAttribute("sessionID")]
        public string SessionID { get; set; }

        /// <summary>
        /// Property to get or set status
        /// </summary>
        [XmlAttributeAttribute("status")]
        public string Status { get; set; }

        /// <summary>
        /// Property to get or set error code
        /// </summary>
        [XmlAttributeAttribute("error")]
        public string Error { get; set; }

        /// <summary>
        /// Property to get or set error message
        /// </summary>
        [XmlElementAttribute("message")]
        public string Message { get; set; }

        /// <summary>
        /// Property to get or set serveractionsettings
        /// </summary>
        [XmlElementAttribute("serveractionsettings")]
        public string ServerActionSettings { get; set; }
    }
}
