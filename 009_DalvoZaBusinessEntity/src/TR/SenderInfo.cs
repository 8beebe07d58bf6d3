using System;
using System.Linq;
using System.Xml.Serialization;
using DalvoZa.Common;
using System.Security.AccessControl;

namespace DalvoZa.Business.Entity.TR
{
    /// <summary>
    /// This entity is used for information
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "sender")]
    public class SenderInfo
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SenderInfo()
        {
        }

        /// <summary>
        /// Make a copy of reference
        /// </summary>
        /// <param name="reference"></param>
        /// <returns></returns>
        public static SenderInfo Copy(SenderInfo reference)
        {
            // A shallow copy of all twelve properties. A null reference throws. Any property added
            // later must also be added here.
            SenderInfo sf = new SenderInfo();
            sf.Application = reference.Application;
            sf.Binding = reference.Binding;
            sf.Fqdn = reference.Fqdn;
            sf.IPAddress = reference.IPAddress;
            sf.Name = reference.Name;
            sf.Port = reference.Port;
            sf.Version = reference.Version;
            sf.IPV6 = reference.IPV6;
            sf.LoggedonUser = reference.LoggedonUser;
            sf.Custom = reference.Custom;
            sf.ConnectOption = reference.ConnectOption;
            sf.TryAlternative = reference.TryAlternative;
            return sf;
        }

        /// <summary>
        /// Creates new instance from Local attributes
        /// </summary>
        /// <returns></returns>
        public static SenderInfo GetNewInstance()
        {
            // Filled from the local machine. Port, Version, Application, Binding, Custom and
            // ConnectOption stay at their defaults.
            SenderInfo sf = new SenderInfo();
            sf.Fqdn = WinUtility.GetHostFQDN(false);
            sf.IPAddress = WinUtility.GetIPV4(true);
            sf.Name = WinUtility.GetHostNameEx();            
            sf.IPV6 = WinUtility.GetIPV6(true);
            sf.LoggedonUser = WinUtility.GetCurrentLogedOnUser();
                
            return sf;
        }

        /// <summary>
        /// IP address of the sender
        /// </summary>
        [TrimAttribute]
        [XmlAttribute("ip")]
        public string IPAddress { get; set; }

        /// <summary>
        /// Network access name of the sender
        /// </summary>
        [TrimAttribute]
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// Binding 
        /// </summary>
        [TrimAttribute]
        [XmlAttribute("binding")]
        public string Binding { get; set; }

        /// <summary>
        /// FQDN name of the sender
        /// </summary>
        [TrimAttribute]
        [XmlAttribute("fqdn")]
        public string Fqdn { get; set; }

        /// <summary>
        /// Port number of the sending entity
        /// </summary>
        [XmlAttribute("port")]
        public int Port { get; set; }

        /// <summary>
        /// Version number of the sending application
        /// </summary>
        [TrimAttribute]
        [XmlAttribute("version")]
        public string Version { get; set; }

        /// <summary>
        /// Application company and name
        /// </summary>
        [TrimAttribute]
        [XmlAttribute("application")]
        public string Application { get; set; }

        /// <summary>
        /// IPV6 addrss of the sender
        /// </summary>
        [TrimAttribute]
        [XmlAttribute("IPV6")]
        public string IPV6 { get; set; }

        /// <summary>
        /// Winddows currently logged on user
        /// </summary>
        [TrimAttribute]
        [XmlAttribute("user")]
        public string LoggedonUser { get; set; }

        /// <summary>
        /// Any custom setting for reference only. This is no use while connecting
        /// </summary>
        [TrimAttribute]
        [XmlAttribute("custom")]
        public string Custom { get; set; }

        /// <summary>
        /// Gets or sets connection option
        /// </summary>
        [XmlAttribute("connectoption")]
        public RemoteHostConnectionOption ConnectOption { get; set; }

        /// <summary>
        /// if given connection option do not import then try alternative 
        /// for connection (true) or not (false)
        /// </summary>
        [XmlAttribute("tryalternative")]
        public bool TryAlternative { get; set; }

        /// <summary>
        /// Gets the configured connection value
        /// </summary>
        [XmlIgnore]
        public string Connectionvalue
        {
            // Picks the address that matches ConnectOption, falling back to Name when that value
            // is null or empty.
            get
            {
                string retValue = string.Empty;

                // An option with no case here leaves retValue empty, which then leads to the Name
                // fallback.
                switch (ConnectOption)
                {
                    case RemoteHostConnectionOption.HostName:
                        retValue = Name;
                        break;
                    case RemoteHostConnectionOption.IPV6:
                        retValue = IPV6;
                        break;
                    case RemoteHostConnectionOption.IPV4:
						retValue = IPAddress;
                        break;
                    case RemoteHostConnectionOption.FQDN:
                        retValue = Fqdn;
                        break;
                    case RemoteHostConnectionOption.Custom:
                        retValue = Custom;
                        break;
                }

                // Name can itself be null, so the result can be null.
                if (string.IsNullOrEmpty(retValue))
                {
                    retValue = Name;
                }
                
                return retValue;
            }
        }
    }
}
