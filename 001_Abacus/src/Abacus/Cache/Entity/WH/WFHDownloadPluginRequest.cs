using System;
using System.Xml.Serialization;
using DalvoZa.Business.Entity.TR;

namespace Abacus.Cache.Entity.WH
{
    /// <summary>
    /// WFH Download plugin request entity
    /// </summary>
    [Serializable]
    [XmlType("wfhdownloadpluginrequest")]
    public class WFHDownloadPluginRequest
    {
        /// <summary>
        /// Plugin file name
        /// </summary>
        [XmlElement("pluginfilename")]
        public string PluginFileName { get; set; }

        /// <summary>
        /// Sender information
        /// </summary>
        [XmlElement("sender")]
        public SenderInfo SenderInfo { get; set; }
    }
}
