/*
 * Bundles a popup plugin configuration with the account id, partner key, service URI and user id
 * used by the PrintNShare plugin, serialized under the printnshareconfig type name.
 */
#region Using directives...
using System;
using System.Xml.Serialization;
using DalvoZa.Common;
#endregion

namespace DalvoZa.Business.Entity.DC
{
    [Serializable]
    [XmlType("printnshareconfig")]
    public class PrintNSharePluginConfig
    {
       public PopupPluginConfig PopupConfig
        { get; set; }
        public string AccountID { get; set; }
        public string PartnerKey { get; set; }
        public string ServiceURI { get; set; }
        public string UserID { get; set; }
    }
}
