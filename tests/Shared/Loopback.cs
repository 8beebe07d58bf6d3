using System.Net;
using System.Net.Sockets;

namespace Tests.Shared
{
    /// <summary>A free 127.0.0.1 port for a test's own server (linked into the test projects that start one).</summary>
    internal static class Loopback
    {
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
