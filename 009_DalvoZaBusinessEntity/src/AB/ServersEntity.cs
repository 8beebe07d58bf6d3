/*
 * Describes a server with names, IPv4 and IPv6 addresses, role, ports, SSL setting, load, version,
 * status, credentials and health fields, and builds its base URL from either the IP address or the
 * name. Two small types hold a publish result text and a list of per-task description and status
 * pairs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    public class ServersEntity : BaseEntity
    {
       public ServersEntity()
	       {}

       /// <summary>
       /// role and ssl arrive as bytes and widen into the int Role and SSL properties. IPAddressv6,
       /// LastSyncUtc, Status, the credentials and the later flags are not set here.
       /// </summary>
       public ServersEntity(Guid serverID, string name, string computerName, string iPAddress, byte role, DateTime createDateUtc, DateTime lastModifiedUtc, int port, string version, int load, byte ssl, string remarks, int securePort)
           : this()
       {
           ServerID = serverID;
           Name = name;
           ComputerName = computerName;
           IPAddress = iPAddress;
           Role = role;
           CreateDateUtc = createDateUtc;
           LastModifiedUtc = lastModifiedUtc;
           Port = port;
           Version = version;
           Load = load;
           SSL = ssl;
           Remarks = remarks;
           SecurePort = securePort;
       }

         public Guid ServerID { get; set; }

         [Trim()]
         public string Name { get; set; }

         [Trim()]
         public string ComputerName { get; set; }

         [Trim()]
         public string IPAddress { get; set; }

         [Trim()]
         public string IPAddressv6 { get; set; }

         public int Role { get; set; }

         public DateTime CreateDateUtc { get; set; }

         public DateTime LastModifiedUtc { get; set; }

         public DateTime LastSyncUtc { get; set; }

         public int Port { get; set; }

         [Trim()]
         public string Version { get; set; }

         public int Load { get; set; }

         /// <summary>
         /// Read as a flag by both URL methods: any value above 0 selects https.
         /// </summary>
         public int SSL { get; set; }

         [Trim()]
         public string Remarks { get; set; }

         public Byte Status { get; set; }

         public string WTSUserName { get; set; }

         public string WTSPassword { get; set; }

        public Boolean IsDefault { get; set; }

        /// <summary>
        /// Flag to determine the active server 
        /// </summary>
        public Boolean Active { get; set; }

        /// <summary>
        /// Get or sets the secure port
        /// </summary>
        public int SecurePort { get; set; }

        /// <summary>
        /// Get or sets the Taskcount related to the server 
        /// </summary>
        public int TaskCount { get; set; }
        
        /// <summary>
        /// Get or sets the ServerHealthStatusInfo value 
        /// </summary>
        public string ServerHealthStatusInfo { get; set; }

        /// <summary>
        /// Gets the server URL
        /// </summary>
        /// <returns>URL</returns>
        public string GetServerURL(string virtualDirPath)
        {
            return string.Format("{0}://{1}:{2}/{3}",
                this.SSL > 0 ? "https" : "http",
                this.IPAddress,
                this.SSL > 0 ? (this.SecurePort == 0 ? 443 : this.SecurePort) : (this.Port == 0 ? 80 : this.Port),
                virtualDirPath);
        }

        /// <summary>
        /// Gets the server URL by name
        /// </summary>
        /// <returns>URL</returns>
        public string GetServerURLByName(string virtualDirPath)
        {
            // Uses the same scheme and port rules as GetServerURL, but the host part is Name
            // instead of IPAddress; a null Name leaves the host empty.
            return string.Format("{0}://{1}:{2}/{3}",
                this.SSL > 0 ? "https" : "http",
                this.Name,
                this.SSL > 0 ? (this.SecurePort == 0 ? 443 : this.SecurePort) : (this.Port == 0 ? 80 : this.Port),
                virtualDirPath);
        }
    }

    [Serializable]
    public class DataSchedulerPublishStatusEntity
    {
        /// <summary>
        /// publishStatus is null until assigned; nothing here creates the list.
        /// </summary>
        public List<TaskPublishStatusEntity> publishStatus { get; set; }

        [Trim()]
        public string publishResult { get; set; }
    }

    [Serializable]
    public class TaskPublishStatusEntity
    {
        [Trim()]
        public string description { get; set; }

        [Trim()]
        public string status { get; set; }
    }
}
