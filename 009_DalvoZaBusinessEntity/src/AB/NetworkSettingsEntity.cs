/*
 * Groups network settings: multicast and unicast address containers, SNMP community, port and
 * timeout, and an HTTP timeout.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    /// <summary>
    /// Holding Network Settings
    /// </summary>
    public class NetworkSettingsEntity
    {
        /// <summary>
        /// The constructor leaves both containers null, while each container's own constructor
        /// starts both of its address lists empty.
        /// </summary>
        public IPAddressContainerEntity MulticastContainer { get; set; } 

        public IPAddressContainerEntity UnicastContainer { get; set; } 

         public string SNMPCommunity { get; set; }

         /// <summary>
         /// XmlIgnore keeps SNMPCommunities and HTTPTimeout out of XML, so both are lost on an XML
         /// round trip.
         /// </summary>
         [XmlIgnore]
         public string SNMPCommunities { get; set; }

         public int SNMPPort { get; set; }

         public int SNMPTimeout { get; set; }

         [XmlIgnore]
         public int HTTPTimeout { get; set; }

        public NetworkSettingsEntity()
        {
        }
    }

    public class IPAddressContainerEntity
    {
        
        public List<string> IP4Addresses { get; set; }

        public List<string> IP6Addresses { get; set; }

        public IPAddressContainerEntity() 
        {
            IP4Addresses = new List<string>();
            IP6Addresses = new List<string>();
        }
    }
}
