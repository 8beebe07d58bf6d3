/*
 * Serializable filter that can identify a server by entity, by IP address and role, or by id and
 * port; each constructor sets only its own fields and leaves the others at their defaults.
 */
using DalvoZa.Business.Entity.AB;
using System;


namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class ServerFilters : BaseFilter
    {
        public Guid ServerId { get; set; }
        public int Port { get; set; }

        public string IpAddress { get; set; }

        public int Role { get; set; }
        public ServersEntity Server { get; set; }
        public ServerFilters()
        {
        }

        public ServerFilters(ServersEntity server)
        {
            Server = server;
        }

        /// <summary>
        /// ServerId stays Guid.Empty and Port stays 0 here.
        /// </summary>
        public ServerFilters(string ipAddress, int role)
        {
            IpAddress = ipAddress;
            Role = role;
        }
        public ServerFilters(Guid serverId, int port)
        {
            ServerId = serverId;
            Port = port;
            
        }
    }
}
