using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.Win32;

namespace DalvoZa.Common
{
    /// <summary>
    /// Facts about this machine and its current user. Network names and addresses are looked up
    /// once and kept; passing refresh = true looks them up again. Lookups never throw.
    /// </summary>
    public static class WinUtility
    {
        private static string _hostName;
        private static string _hostFQDN;
        private static string _ipV4;
        private static string _ipV6;

        /// <summary>
        /// The user name of the current process, without the domain.
        /// </summary>
        public static string GetCurrentLogedOnUser()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// The user's temp folder, ending with a separator.
        /// </summary>
        public static string GetTempPathForCurrentUser()
        {
            return Path.GetTempPath();
        }

        /// <summary>
        /// The user's roaming application-data folder.
        /// </summary>
        public static string GetAppDataPathForCurrentUser()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        }

        /// <summary>
        /// The machine (NetBIOS) name.
        /// </summary>
        public static string GetHostName(bool refresh = false)
        {
            if (refresh || string.IsNullOrEmpty(_hostName))
            {
                _hostName = Environment.MachineName;
            }
            return _hostName;
        }

        /// <summary>
        /// The DNS host name, which unlike the machine name is not cut to 15 characters.
        /// </summary>
        public static string GetHostNameEx()
        {
            try
            {
                return Dns.GetHostName();
            }
            catch (Exception)
            {
                return Environment.MachineName;
            }
        }

        /// <summary>
        /// Host name with the machine's DNS domain, or the plain host name when it has none.
        /// </summary>
        public static string GetHostFQDN(bool refresh = false)
        {
            if (refresh || string.IsNullOrEmpty(_hostFQDN))
            {
                string fqdn = GetHostNameEx();
                try
                {
                    IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
                    string domain = properties.DomainName;
                    if (!string.IsNullOrEmpty(domain) && domain != "(none)"
                        && !fqdn.EndsWith("." + domain, StringComparison.OrdinalIgnoreCase))
                    {
                        fqdn = fqdn + "." + domain;
                    }
                }
                catch (Exception)
                {
                }
                _hostFQDN = fqdn;
            }
            return _hostFQDN;
        }

        /// <summary>
        /// The first IPv4 address of a working network interface (not loopback); 127.0.0.1 when
        /// there is none.
        /// </summary>
        public static string GetIPV4(bool refresh = false)
        {
            if (refresh || string.IsNullOrEmpty(_ipV4))
            {
                IPAddress address = GetLocalAddresses(AddressFamily.InterNetwork).FirstOrDefault();
                _ipV4 = address != null ? address.ToString() : IPAddress.Loopback.ToString();
            }
            return _ipV4;
        }

        /// <summary>
        /// The first IPv6 address of a working network interface (not loopback), preferring one
        /// that is not link-local; empty when there is none.
        /// </summary>
        public static string GetIPV6(bool refresh = false)
        {
            if (refresh || _ipV6 == null)
            {
                var addresses = GetLocalAddresses(AddressFamily.InterNetworkV6).ToList();
                IPAddress address = addresses.FirstOrDefault(a => !a.IsIPv6LinkLocal) ?? addresses.FirstOrDefault();
                _ipV6 = address != null ? address.ToString() : string.Empty;
            }
            return _ipV6;
        }

        /// <summary>
        /// The subnet mask of the interface that holds the given IPv4 address; empty when no
        /// interface holds it.
        /// </summary>
        public static string GetSubnetMask(string ip)
        {
            try
            {
                IPAddress wanted;
                if (!IPAddress.TryParse(ip, out wanted))
                    return string.Empty;
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    foreach (UnicastIPAddressInformation info in nic.GetIPProperties().UnicastAddresses)
                    {
                        if (info.Address.Equals(wanted) && info.IPv4Mask != null)
                            return info.IPv4Mask.ToString();
                    }
                }
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        public static OSInfoDetails GetOSInfo()
        {
            OperatingSystem os = Environment.OSVersion;
            return new OSInfoDetails
            {
                Name = GetOSProductName(),
                Version = os.Version.ToString(),
                ServicePack = os.ServicePack,
                Architecture = Environment.Is64BitOperatingSystem ? "x64" : "x86"
            };
        }

        /// <summary>
        /// One line such as "Windows 10 Pro (10.0.19045.0) x64".
        /// </summary>
        public static string GetOSVersionInfoString()
        {
            OSInfoDetails info = GetOSInfo();
            return string.Format("{0} ({1}) {2}", info.Name, info.Version, info.Architecture);
        }

        /// <summary>
        /// Windows keeps the product name ("Windows 10 Pro") in the registry; elsewhere, or when
        /// it is missing, the runtime's version string is used.
        /// </summary>
        private static string GetOSProductName()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                try
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
                    {
                        string productName = key == null ? null : key.GetValue("ProductName") as string;
                        if (!string.IsNullOrEmpty(productName))
                            return productName;
                    }
                }
                catch (Exception)
                {
                }
            }
            return Environment.OSVersion.VersionString;
        }

        private static IPAddress[] GetLocalAddresses(AddressFamily family)
        {
            try
            {
                return NetworkInterface.GetAllNetworkInterfaces()
                    .Where(nic => nic.OperationalStatus == OperationalStatus.Up
                                  && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .SelectMany(nic => nic.GetIPProperties().UnicastAddresses)
                    .Select(info => info.Address)
                    .Where(address => address.AddressFamily == family && !IPAddress.IsLoopback(address))
                    .ToArray();
            }
            catch (Exception)
            {
                return new IPAddress[0];
            }
        }
    }
}
