/*
 * Address, port and SSL choice for reaching a server; unlike its siblings, this class is not
 * marked Serializable.
 */
namespace Abacus.Remote.Data
{
    public class ServerInfo
    {
        public string ServerAddress{ get; set; }
        public int Port { get; set; }
        public bool UseSSL { get; set; }
    }
}
