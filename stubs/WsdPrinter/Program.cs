// Stand-in for a network printer that speaks WSD, the device the discovery of 024 looks for: it answers a
// WS-Discovery Probe for its types with a ProbeMatch (unicast to the sender) and a WS-Transfer Get on its
// XAddr with its metadata (friendly name, maker, model). Multicast: run it only inside a network namespace
// (tests/Discovery.Tests/run-in-netns.sh does).
// Usage: WsdPrinter.exe <ip> <friendly name> <manufacturer> <model>
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace WsdPrinter
{
    class Program
    {
        static readonly XNamespace Soap = "http://www.w3.org/2003/05/soap-envelope";
        static readonly XNamespace Wsa = "http://schemas.xmlsoap.org/ws/2004/08/addressing";
        static readonly XNamespace Wsd = "http://schemas.xmlsoap.org/ws/2005/04/discovery";
        static readonly XNamespace Mex = "http://schemas.xmlsoap.org/ws/2004/09/mex";
        static readonly XNamespace Dp = "http://schemas.xmlsoap.org/ws/2006/02/devprof";
        static readonly XNamespace Prt = "http://schemas.microsoft.com/windows/2006/08/wdp/print";
        const string ProbeAction = "http://schemas.xmlsoap.org/ws/2005/04/discovery/Probe";
        const string GetAction = "http://schemas.xmlsoap.org/ws/2004/09/transfer/Get";
        const string Anonymous = "http://schemas.xmlsoap.org/ws/2004/08/addressing/role/anonymous";

        static readonly XName[] Types = { Dp + "Device", Prt + "PrintDeviceType" };
        static readonly string Address = "urn:uuid:" + Guid.NewGuid();
        static string _name, _manufacturer, _model, _xaddr;

        static void Main(string[] args)
        {
            IPAddress ip = IPAddress.Parse(args[0]);
            _name = args[1]; _manufacturer = args[2]; _model = args[3];
            _xaddr = string.Format("http://{0}:5357/{1}/", ip, Address.Substring(9));

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(_xaddr);
            listener.Start();
            new Thread(() => { while (true) ServeMetadata(listener.GetContext()); }) { IsBackground = true }.Start();

            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            socket.Bind(new IPEndPoint(IPAddress.Any, 3702));
            socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(IPAddress.Parse("239.255.255.250"), ip));
            Console.WriteLine("ready {0}", _xaddr);

            byte[] buffer = new byte[65536];
            while (true)
            {
                EndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                int length = socket.ReceiveFrom(buffer, ref sender);
                try
                {
                    XDocument reply = AnswerProbe(XDocument.Parse(Encoding.UTF8.GetString(buffer, 0, length)));
                    if (reply != null)
                    {
                        byte[] data = Encoding.UTF8.GetBytes(reply.ToString(SaveOptions.DisableFormatting));
                        socket.SendTo(data, sender);
                        Console.WriteLine("ProbeMatch to {0}", sender);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("ignored datagram from {0}: {1}", sender, ex.Message);
                }
            }
        }

        /// <summary>A ProbeMatch when the message is a Probe whose types (none means any) this printer has.</summary>
        static XDocument AnswerProbe(XDocument request)
        {
            XElement header = request.Root.Element(Soap + "Header");
            if ((string)header.Element(Wsa + "Action") != ProbeAction)
                return null;
            XElement types = request.Root.Element(Soap + "Body").Element(Wsd + "Probe").Element(Wsd + "Types");
            if (types != null && !types.Value.Split(new char[0], StringSplitOptions.RemoveEmptyEntries).All(qname => Types.Contains(Resolve(types, qname))))
                return null;

            return Envelope("http://schemas.xmlsoap.org/ws/2005/04/discovery/ProbeMatches", (string)header.Element(Wsa + "MessageID"),
                new XElement(Wsd + "ProbeMatches",
                    new XElement(Wsd + "ProbeMatch",
                        new XElement(Wsa + "EndpointReference", new XElement(Wsa + "Address", Address)),
                        new XElement(Wsd + "Types", "wsdp:Device wprt:PrintDeviceType"),
                        new XElement(Wsd + "XAddrs", _xaddr),
                        new XElement(Wsd + "MetadataVersion", 1))));
        }

        static XName Resolve(XElement scope, string qname)
        {
            int colon = qname.IndexOf(':');
            XNamespace ns = colon < 0 ? scope.GetDefaultNamespace() : scope.GetNamespaceOfPrefix(qname.Substring(0, colon));
            return (ns ?? XNamespace.None) + qname.Substring(colon + 1);
        }

        /// <summary>Answers a WS-Transfer Get addressed to this printer with its ThisDevice and ThisModel metadata.</summary>
        static void ServeMetadata(HttpListenerContext context)
        {
            try
            {
                XDocument request = XDocument.Load(context.Request.InputStream);
                XElement header = request.Root.Element(Soap + "Header");
                if ((string)header.Element(Wsa + "Action") != GetAction || (string)header.Element(Wsa + "To") != Address)
                {
                    context.Response.StatusCode = 400;
                    return;
                }
                XDocument reply = Envelope("http://schemas.xmlsoap.org/ws/2004/09/transfer/GetResponse", (string)header.Element(Wsa + "MessageID"),
                    new XElement(Mex + "Metadata",
                        new XElement(Mex + "MetadataSection", new XAttribute("Dialect", Dp.NamespaceName + "/ThisDevice"),
                            new XElement(Dp + "ThisDevice", new XElement(Dp + "FriendlyName", _name))),
                        new XElement(Mex + "MetadataSection", new XAttribute("Dialect", Dp.NamespaceName + "/ThisModel"),
                            new XElement(Dp + "ThisModel", new XElement(Dp + "Manufacturer", _manufacturer), new XElement(Dp + "ModelName", _model)))));
                byte[] data = Encoding.UTF8.GetBytes(reply.ToString(SaveOptions.DisableFormatting));
                context.Response.ContentType = "application/soap+xml";
                context.Response.OutputStream.Write(data, 0, data.Length);
                Console.WriteLine("metadata to {0}", context.Request.RemoteEndPoint);
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 400;
                Console.WriteLine("bad metadata request: {0}", ex.Message);
            }
            finally
            {
                context.Response.Close();
            }
        }

        static XDocument Envelope(string action, string relatesTo, XElement body)
        {
            return new XDocument(new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", Soap), new XAttribute(XNamespace.Xmlns + "wsa", Wsa),
                new XAttribute(XNamespace.Xmlns + "wsd", Wsd), new XAttribute(XNamespace.Xmlns + "wsx", Mex),
                new XAttribute(XNamespace.Xmlns + "wsdp", Dp), new XAttribute(XNamespace.Xmlns + "wprt", Prt),
                new XElement(Soap + "Header",
                    new XElement(Wsa + "To", Anonymous),
                    new XElement(Wsa + "Action", action),
                    new XElement(Wsa + "MessageID", "urn:uuid:" + Guid.NewGuid()),
                    new XElement(Wsa + "RelatesTo", relatesTo)),
                new XElement(Soap + "Body", body)));
        }
    }
}
