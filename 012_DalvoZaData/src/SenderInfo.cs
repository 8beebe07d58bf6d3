/*
 * Describes the sender of a message as XML attributes on a sender element: address, name, binding,
 * host name, port, version and application. Copy builds a new instance with each property taken
 * from a given one.
 */
using System;
using System.Xml.Serialization;
using Cyvaro.FrameWork;

namespace DalvoZa.Data
{
    [XmlType(TypeName = "sender")]
    [Serializable]
    public class SenderInfo
    {
        [XmlAttribute("ip")]
        public string IPAddress { get; set; }
        
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("binding")]
        public string Binding { get; set; }

        [XmlAttribute("fqdn")]
        public string Fqdn { get; set; }

        [XmlAttribute("port")]
        public int Port { get; set; }

        [XmlAttribute("version")]
        public string Version { get; set; }

        [XmlAttribute("application")]
        public string Application { get; set; }

        /// <summary>
        /// Copies member by member; a null reference throws a NullReferenceException on the first
        /// property read.
        /// </summary>
        public static SenderInfo Copy(SenderInfo reference)
        {
            return new SenderInfo() {
                Application = reference.Application,
                Binding = reference.Binding,
                Fqdn = reference.Fqdn,
                IPAddress = reference.IPAddress,
                Name = reference.Name,
                Port = reference.Port,
                Version = reference.Version,
            };
        }
     }
}
