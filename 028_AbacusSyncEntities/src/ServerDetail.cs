/*
 * Holds one registered server's account, server ID, type code, IP, port as text, API virtual
 * directory and access URL.
 */
using System;

namespace AbacusSync.Entities
{
    public class ServerDetail
    {
        public Guid AccountID { get; set; }
        public Guid RegisteredServerID { get; set; }
        public int ServerType { get; set; }
        public string ServerIP { get; set; }
        public string ServerPort { get; set; }
        public string APIVirtualDirectory { get; set; }
        public string ServerAccessURL { get; set; }
    }
}
