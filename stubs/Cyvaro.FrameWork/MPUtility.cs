// Stand-in for the maker's framework (Cyvaro.FrameWork), which can't be had: the host and user helpers its callers use.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Cyvaro.FrameWork
{
    public static class MPUtility
    {
        public static string GetCurrentLoggedOnUserName()
        {
            return Environment.UserName;
        }

        public static string GetHostName()
        {
            return Dns.GetHostName();
        }

        /// <summary>The first IPv4 address of this host, else the loopback address.</summary>
        public static string GetHostIPAddress()
        {
            try
            {
                IPAddress address = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
                return (address ?? IPAddress.Loopback).ToString();
            }
            catch (SocketException)
            {
                return IPAddress.Loopback.ToString();
            }
        }

        public static string GetOSVersionInfoString()
        {
            return Environment.OSVersion.VersionString;
        }

        public static bool IsGUID(string value)
        {
            Guid guid;
            return Guid.TryParse(value, out guid);
        }
    }
}
