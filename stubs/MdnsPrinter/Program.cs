// Stand-in for an IPP network printer as the discovery of 024 finds it: it advertises `_ipp._tcp.local`
// over mDNS (DNS-SD) through the Makaretu.Dns.Multicast package, which answers a PTR query with the PTR
// record and the SRV, TXT and A records as additional records. Multicast: run it only inside a network
// namespace (tests/Discovery.Tests/run-in-netns.sh does).
// Usage: MdnsPrinter.exe <ip> <instance name> <port> [<txt key=value> ...]
using System;
using System.Net;
using System.Threading;
using Makaretu.Dns;

namespace MdnsPrinter
{
    class Program
    {
        static void Main(string[] args)
        {
            ServiceProfile profile = new ServiceProfile(args[1], "_ipp._tcp", ushort.Parse(args[2]), new[] { IPAddress.Parse(args[0]) });
            for (int i = 3; i < args.Length; i++)
            {
                int equals = args[i].IndexOf('=');
                profile.AddProperty(args[i].Substring(0, equals), args[i].Substring(equals + 1));
            }

            MulticastService mdns = new MulticastService();
            mdns.QueryReceived += (s, e) => Console.WriteLine("query: {0}", string.Join(", ", e.Message.Questions));
            ServiceDiscovery discovery = new ServiceDiscovery(mdns);
            discovery.Advertise(profile);
            mdns.Start();
            Console.WriteLine("ready {0}", profile.FullyQualifiedName);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
