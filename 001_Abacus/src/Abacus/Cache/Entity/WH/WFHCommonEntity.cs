using System;
using System.Xml.Serialization;
using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Central.Business.Entity;

namespace Abacus.Cache.Entity.WH
{
    /// <summary>
    /// Class to hold the requests
    /// </summary>
    class WFHCommonEntity
    {
    }    

    /// <summary>
    /// GetPopupCacheRequest
    /// </summary>
    [Serializable]
    [XmlType("getwfhpopupcacherequest")]
    public class CSGetPopupCacheRequest
    {
        /// <summary>
        /// Sender info
        /// </summary>
        [XmlElement("sender")]
        public SenderInfo SenderInfo { get;set;}
    }
}
