/*
 * Shapes the XML request element popupruntimeconfig_request, carrying version, user name and last
 * build timestamp as attributes and sender details as a child element.
 */
using DalvoZa.Business.Entity.TR;
using DalvoZa.Common;
using System;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable()]
    [XmlRoot("popupruntimeconfig_request")]
    public class PopupRuntimeConfigRequest
    {
        [XmlAttribute("version"), Trim()]
        public string Version { get; set; }

        [XmlAttribute("username"), Trim()]
        public string UserName { get; set; }

        /// <summary>
        /// Int64 here is the same type as the long LastBuildTime written as the timestamp attribute
        /// of PopupRuntimeConfiguration.
        /// </summary>
        [XmlAttribute("lastbuildtimestamp")]
        public Int64 LastBuildTimeStamp { get; set; }

        [XmlElement("sender")]
        public SenderInfo Sender { get; set; }
    }
}
