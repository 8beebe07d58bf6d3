/*
 * Finds WSD printers by multicasting a probe from each IPv4 address the host name resolves to,
 * plus loopback, and handling the replies on one receiving thread per socket. StartDiscovery
 * builds the sockets, sends the probes, then returns at once. Each thread runs
 * CaptureProbResponse, which parses a probe match, fetches device metadata with an HTTP SOAP POST,
 * converts it to DiscoveredPrinterInformation and raises OnDiscoveryTaskProgress. The threads
 * share _probeResponses, which is both the lock object and the cache that keeps one entry per host
 * and port. A thread stops when its socket's receive times out after _probeTimeout milliseconds,
 * or when any other exception escapes its loop.
 */
using DalvoZa.Common;
using DalvoZa.LogManagement;
using DalvoZa.PrinterDiscoveryLite.Enums;
using PrinterInterfaceType = DalvoZa.PrinterDiscoveryLite.Enums.PrinterInterfaceType;
using DalvoZa.PrinterDiscoveryLite.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace DalvoZa.PrinterDiscoveryLite.DiscoveryAgents
{
    /// <summary>
    /// Wsd printer discovery agent class.
    /// </summary>
    public class WsdDiscoveryAgent : IDiscoveryAgent
    {
        /// <summary>
        /// WS-Discovery's multicast group address and UDP port; the probe is sent here and each
        /// socket joins this group.
        /// </summary>
        private const string MULTICAST_IPADDRESS = "239.255.255.250";
        private const int MULTICAST_PORT = 3702;
        /// <summary>
        /// Port 0 lets the operating system pick a free ephemeral port when each socket is bound,
        /// so each socket gets its own port.
        /// </summary>
        private const int UNICAST_PORT = 0;
        /// <summary>
        /// Each datagram is read into a fresh 6144-byte buffer, and the whole buffer, unused
        /// trailing zeros included, is later decoded as text.
        /// </summary>
        private const int RESPONSE_BUFFER_SIZE = 1024 * 6;
        /// <summary>
        /// 0xff is 255, the largest value the IP time-to-live field holds.
        /// </summary>
        private const int MULTICAST_TIME_TO_LIVE = 0xff;

        /// <summary>
        /// Max time in milli seconds for the WSD printer discovery process.
        /// </summary>
        private int _processTimeout;

        /// <summary>
        /// Max time in milli seconds to collect WSD discovery response.
        /// </summary>
        private int _probeTimeout;

        /// <summary>
        /// Max time in milli seconds for WSD discovery metadata http operation.
        /// </summary>
        private int _httpTimeout;

        /// <summary>
        /// Flag to control dumping of network responses in logs.
        /// </summary>
        private bool _dumpNetworkResponse;

        /// <summary>
        /// Prob responses received by the agent.
        /// </summary>
        private List<ProbeResponse> _probeResponses;
        /// <summary>
        /// Constructor of <see cref="WsdDiscoveryAgent"/>/>.
        /// </summary>
        /// <param name="processTimeout">Maximum time in milli seconds for the WSD printer discovery process.</param>
        public WsdDiscoveryAgent(int processTimeout)
        {
            _processTimeout = processTimeout;
            // Becomes each socket's ReceiveTimeout, so it bounds the wait for the next datagram,
            // not the total capture time.
            _probeTimeout = SettingsReader.WsdProbeTimeout;
            // Applied as HttpClient.Timeout for each metadata POST.
            _httpTimeout = SettingsReader.WsdHttpTimeout;
            // When true, the cleaned probe and metadata texts and the parsed probe response are
            // written to the debug log.
            _dumpNetworkResponse = SettingsReader.WsdDumpNetResponses;
            // The same list instance serves as the lock object for all capture threads, so it is
            // created once and afterwards only cleared, not replaced.
            _probeResponses = new List<ProbeResponse>();
        }

        /// <summary>
        /// Event to communicate discovery progress.
        /// </summary>
        public event DiscoveryProgressEventHandler OnDiscoveryTaskProgress;

        /// <summary>
        /// To start the printer discovery processes (for all supported ports).
        /// </summary>
        public void StartDiscovery()
        {
            // Setup exceptions, including one from building the socket for a single address, are
            // logged below and not passed to the caller; addresses after the failing one get no
            // probe.
            try
            {
                LogHelper.LogInformation(string.Format("Wsd printer discovery process started...."));

                // Clear previous queues.
                lock (_probeResponses)
                {
                    // Emptying the cache lets printers found in an earlier run pass the duplicate
                    // check and be reported again.
                    _probeResponses.Clear();
                }

                // Retrieve active interfaces.
                List<IPAddress> ipAddresses = RetrieveActiveIPAddresses();

                // Ensure active interface exists.
                if (ipAddresses == null)
                {
                    throw new OperationCanceledException(string.Format("Operation calcelled due to not active interfaces detected."));
                }

                LogHelper.LogDebug("{0} active interfaces detected in the system:", ipAddresses.Count);

                foreach (IPAddress address in ipAddresses)
                {
                    LogHelper.LogDebug(address.ToString());
                }

                // One group endpoint is reused for every interface's send and group membership.
                IPEndPoint multicastEndPoint = new IPEndPoint(IPAddress.Parse(MULTICAST_IPADDRESS), MULTICAST_PORT);

                foreach (IPAddress ipAddress in ipAddresses)
                {
                    // Binding to the interface's own address makes the probe leave on that
                    // interface and replies come back to this socket.
                    IPEndPoint unicastEndPoint = new IPEndPoint(ipAddress, UNICAST_PORT);
                    Socket probSocket = BuildMulticastSocket(unicastEndPoint, multicastEndPoint);

                    // Returns as soon as the capture thread starts, so this loop does not wait for
                    // replies and StartDiscovery can finish while threads still run.
                    StartProbbing(probSocket, multicastEndPoint);
                }
            }
            catch (Win32Exception exp)
            {
                LogHelper.LogException(exp, "Win32Exception occurred in IppDiscoveryAgent.StartDiscovery()");
            }
            catch (Exception exp)
            {
                LogHelper.LogException(exp, "Exception occurred in IppDiscoveryAgent.StartDiscovery()");
            }
            finally
            {
                // Logged when setup ends; replies may still arrive on capture threads after this.
                LogHelper.LogInformation(string.Format("Wsd printer discovery proces completed."));
            }
        }

        /// <summary>
        /// Retrieves the collection of active IP addresses from the system.
        /// </summary>
        /// <returns>Collection of active IP addresses.</returns>
        private List<IPAddress> RetrieveActiveIPAddresses()
        {
            // Starting with an empty list means a DNS failure yields an empty result, after which
            // StartDiscovery sends no probe.
            List<IPAddress> ipAddresses = new List<IPAddress>();

            try
            {
                // Only IPv4 addresses are kept, matching the InterNetwork sockets built later.
                ipAddresses = Dns.GetHostAddresses(Dns.GetHostName()).Where(i => i.AddressFamily == AddressFamily.InterNetwork).ToList();

                if (!ipAddresses.Contains(IPAddress.Loopback))
                {
                    ipAddresses.Add(IPAddress.Loopback);
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError("Error in RetrieveActiveIPAddresses(). Message: {0}", exp.Message);
            }

            // Distinct drops any address the DNS lookup returned more than once.
            return ipAddresses.Distinct().ToList();
        }

        /// <summary>
        /// Creates a UDP socket bound to one local interface that has joined the discovery group on
        /// that interface; any setup error is rethrown to StartDiscovery.
        /// </summary>
        private Socket BuildMulticastSocket(IPEndPoint unicastEndPoint, IPEndPoint multicastEndPoint)
        {
            Socket multicastSocket = null;
            try
            {
                LogHelper.LogDebug("Building multicast socket against interface {0}", unicastEndPoint.Address.ToString());

                multicastSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // With loopback on, datagrams this host sends to the group are also delivered to
                // local listeners.
                multicastSocket.MulticastLoopback = true;

                multicastSocket.Bind(unicastEndPoint);
                // The membership names the interface address, so group traffic is received on this
                // interface specifically.
                multicastSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership,
                                                new MulticastOption(multicastEndPoint.Address, unicastEndPoint.Address));

                multicastSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, MULTICAST_TIME_TO_LIVE);
                multicastSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);

                // After this many milliseconds without data, ReceiveFrom throws a SocketException,
                // which is how the capture loop for this socket ends.
                multicastSocket.ReceiveTimeout = _probeTimeout;
            }
            catch
            {
                throw;
            }

            return multicastSocket;
        }

        /// <summary>
        /// Sends one probe through the socket and, if any bytes went out, starts a dedicated thread
        /// to read replies on it; errors here are logged and affect only this interface.
        /// </summary>
        private void StartProbbing(Socket multicastSocket, IPEndPoint multicastEndPoint)
        {
            try
            {
                // Built fresh per interface, so each probe carries its own new GUID.
                byte[] messageBody = GetProbRequestMessage();

                // If the template was blank the body is null and SendTo throws, which is caught
                // below and logged.
                if (multicastSocket.SendTo(messageBody, 0, messageBody.Length, SocketFlags.None, multicastEndPoint) > 0)
                {
                    LogHelper.LogDebug("Probe message multicasted successfully from IP: {0}.", multicastSocket.LocalEndPoint);

                    // Start capturing response.
                    Thread instanceCaptureThread = new Thread( () => CaptureProbResponse(multicastSocket));

                    // Start probe response capturing.
                    instanceCaptureThread.Start();
                }
                else
                {
                    LogHelper.LogDebug("Skipped probe multicasting from IP: {0}.", multicastSocket.LocalEndPoint);
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError("Error occurred in StartProbbing(). Message: {0}", exp.Message);
            }
        }

        /// <summary>
        /// Receives datagrams in a loop until an exception occurs, turning each new, valid probe
        /// match into a progress event.
        /// </summary>
        private void CaptureProbResponse(Socket multicastSocket)
        {
            LogHelper.LogDebug("Capturing probe response from IP: {0}", multicastSocket.LocalEndPoint.ToString());
            try
            {
                // There is no normal exit; the loop ends by an exception, usually the receive
                // timeout, which is logged at the end of this method.
                while(true)
                {
                    // Passed by reference so ReceiveFrom can overwrite it with the sender's
                    // endpoint; the value is not read afterwards.
                    EndPoint localEndPoint = multicastSocket.LocalEndPoint;
                    byte[] response = new byte[RESPONSE_BUFFER_SIZE];

                    // Retrieved probe response.
                    if (multicastSocket.ReceiveFrom(response, ref localEndPoint) > 0)
                    {
                        LogHelper.LogDebug("Probematch received against IP: {0}", multicastSocket.LocalEndPoint.ToString());

                        // The trailing zero bytes of a short datagram decode as NUL characters,
                        // which the control-character removal in ExtractProbeResponseTokens strips
                        // before XML parsing. Any exception from parsing leaves the loop and stops
                        // this socket's capture.
                        ProbeResponse probeResponse = ExtractProbeResponseTokens(Encoding.UTF8.GetString(response));

                        IPAddress address = null;

                        if (probeResponse != null)
                        {
                            // Consider valid response and not received before. Add and query metadata for further details.
                            lock (_probeResponses)
                            {
                                // Duplicates are judged by the host and port of the first device
                                // URL; e.g. the same printer answering the probes of two
                                // interfaces yields only one entry and one event.
                                if (!_probeResponses.Exists(item => item.BaseUri.Host.Equals(probeResponse.BaseUri.Host) &&
                                                                    item.BaseUri.Port == probeResponse.BaseUri.Port))
                                {
                                    // Only responses whose host is an IP literal are used; a host
                                    // name is skipped and not cached. Metadata is fetched inside
                                    // the lock, so capture threads wait on each other while a slow
                                    // HTTP call runs.
                                    if (IPAddress.TryParse(probeResponse.BaseUri.Host, out address))
                                    {
                                        // Retrieve metadata.
                                        RetrieveMetadata(probeResponse);

                                        // Add to local cache.
                                        _probeResponses.Add(probeResponse);

                                        // Convert to discovery printer information.
                                        if (ConvertToPrinterInformation(probeResponse) != null)
                                        {
                                            // The event is raised on this capture thread while the
                                            // lock is held, so other capture threads wait at the
                                            // lock until the handlers return.
                                            DiscoveryProgressEventArgs args = new DiscoveryProgressEventArgs()
                                            {
                                                DiscoveredPrinterInfo = ConvertToPrinterInformation(probeResponse)
                                            };

                                            // Notify progress of discovery.
                                            OnDiscoveryTaskProgress(this, args);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A zero-length datagram is only logged, and the loop continues.
                        LogHelper.LogDebug("No probematch received against IP: {0}", multicastSocket.LocalEndPoint.ToString());
                    }
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError("Error occurred in CaptureProbResponse() against IP: {0}. Message: {1}", multicastSocket.LocalEndPoint.ToString(), exp.Message);
            }
        }

        /// <summary>
        /// Fills probeResponse.MetaDataInfo from the device's GetMetadata reply; failures are
        /// logged and swallowed, so the caller still caches and reports the printer with whatever
        /// fields were set.
        /// </summary>
        private void RetrieveMetadata(ProbeResponse probeResponse)
        {
            try
            {
                LogHelper.LogDebug("Retrieving metadata against printer with IP: {0}:{1}.", probeResponse.BaseUri.Host, probeResponse.BaseUri.Port);

                // The request goes to the first XAddrs entry of the probe match.
                string url = probeResponse.BaseUri.ToString();
                string message = GetMetadataRequestMessage(probeResponse);

                string result = SendHttpRequest(url, message);

                // Empty or whitespace replies leave the metadata untouched.
                if (!string.IsNullOrWhiteSpace(result))
                {
                    ExtractMetaDataInfo(result, probeResponse);
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError("Error in RetrieveMetadata(). Error Message: {0}", exp.Message);
            }
            finally
            {
                LogHelper.LogDebug("Metadata retrieval against printer with IP: {0}:{1} complete.", probeResponse.BaseUri.Host, probeResponse.BaseUri.Port);
            }
        }

        /// <summary>
        /// Reads the probe template embedded in this assembly and fills placeholder {0} with a new
        /// GUID; returns null when the template is blank.
        /// </summary>
        private byte[] GetProbRequestMessage()
        {
            byte[] message = null;

            try
            {
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                // Embedded resource names are prefixed with the assembly name; for an assembly
                // named "Agent" this gives "Agent.Templates.WsdProbeTemplate.xml". If no resource
                // matches, the stream is null and the StreamReader constructor throws
                // ArgumentNullException.
                string resourcePath = string.Format("{0}.Templates.WsdProbeTemplate.xml", executingAssembly.GetName().Name);

                Stream stream = executingAssembly.GetManifestResourceStream(resourcePath);

                StreamReader reader = new StreamReader(stream);
                string messageBody = reader.ReadToEnd();

                reader.Close(); reader.Dispose();
                stream.Close(); stream.Dispose();

                // Because the text goes through string.Format, literal braces in the template must
                // be doubled or a FormatException results.
                if (!string.IsNullOrWhiteSpace(messageBody))
                {
                    // Replace with a new GUID.
                    message = Encoding.UTF8.GetBytes(string.Format(messageBody, Guid.NewGuid().ToString()));
                }
            }
            catch
            {
                throw;
            }

            return message;
        }

        /// <summary>
        /// Builds the GetMetadata SOAP body from a second embedded template: {0} is the endpoint
        /// address from the probe match, {1} that match's MessageID and {2} a new GUID. Returns an
        /// empty string when the template is blank.
        /// </summary>
        private string GetMetadataRequestMessage(ProbeResponse probResponse)
        {
            string message = string.Empty;

            try
            {
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                string resourcePath = string.Format("{0}.Templates.WsdGetMetadataTemplate.xml", executingAssembly.GetName().Name);

                Stream stream = executingAssembly.GetManifestResourceStream(resourcePath);

                StreamReader reader = new StreamReader(stream);
                string messageBody = reader.ReadToEnd();

                reader.Close(); reader.Dispose();
                stream.Close(); stream.Dispose();

                if (!string.IsNullOrWhiteSpace(messageBody))
                {
                    // Replace address, message Id with a new GUID.
                    message = string.Format(messageBody, probResponse.Address, probResponse.MessageID, Guid.NewGuid().ToString());
                }
            }
            catch
            {
                throw;
            }

            return message;
        }

        /// <summary>
        /// Extract probe response tokens and create a responnse object.
        /// </summary>
        /// <param name="responseMessageText">Probe response message.</param>
        /// <returns>Prob response object.</returns>
        private ProbeResponse ExtractProbeResponseTokens(string responseMessageText)
        {
            // Stays null unless a ProbeMatch element has all four required children, so null means
            // the datagram was not a usable reply.
            ProbeResponse message = null;
            try
            {
                // A plain-text check comes first; datagrams without this text, such as other
                // messages sent to the group, are skipped without XML parsing.
                if (responseMessageText.Contains("ProbeMatch", StringComparison.OrdinalIgnoreCase))
                {
                    // \p{C} removes all control and format characters, including the NUL padding
                    // and the CR, LF and tab characters between elements.
                    string text = Regex.Replace(responseMessageText, @"\p{C}+", string.Empty);

                    if (_dumpNetworkResponse)
                    {
                        LogHelper.LogDebug("Probe Match:{1}{0}{1}{1}", text, Environment.NewLine);
                    }

                    XDocument doc = XDocument.Parse(text, LoadOptions.PreserveWhitespace);
                    // Namespace declaration attributes are removed before the text is reloaded
                    // into an XmlDocument, whose lookups below go by element name.
                    doc.Descendants().Attributes().Where(item => item.IsNamespaceDeclaration).Remove();

                    XmlDocument document = new XmlDocument();
                    document.PreserveWhitespace = false;

                    document.LoadXml(doc.ToString());

                    if (document.HasChildNodes)
                    {
                        // Holds the values being recorded.
                        string messageId = string.Empty;
                        string relatesTo = string.Empty;
                        string address = string.Empty;
                        string metaDataVersion = string.Empty;
                        List<string> probTypes = null;
                        List<string> deviceUri = null;

                        // 01. Process header tags.
                        foreach (XmlNode node in document.GetElementsByTagName("Header"))
                        {
                            // Header tag's subnodes
                            bool isDone = false;
                            // The header scan stops as soon as both MessageID and RelatesTo have
                            // been seen; otherwise every Header element is visited and later
                            // values overwrite earlier ones.
                            bool isMessageIDMatch = false;
                            bool isReleateToMatch = false;

                            foreach (XmlNode headerSubNode in node.ChildNodes)
                            {
                                if (headerSubNode.Name.Equals("MessageID", StringComparison.OrdinalIgnoreCase))
                                {
                                    isMessageIDMatch = true;
                                    messageId = headerSubNode.InnerText;
                                }

                                if (headerSubNode.Name.Equals("RelatesTo", StringComparison.OrdinalIgnoreCase))
                                {
                                    isReleateToMatch = true;
                                    relatesTo = headerSubNode.InnerText;
                                }

                                if (isMessageIDMatch && isReleateToMatch)
                                {
                                    // All done. Stop looking.
                                    isDone = true;

                                    break;
                                }
                            }

                            // Exit for efficiency.
                            if (isDone)
                            {
                                break;
                            }
                        }

                        // 02. Process ProbeMatch.
                        foreach (XmlNode node in document.GetElementsByTagName("ProbeMatch"))
                        {
                            // A ProbeMatch yields a response only if it has
                            // EndpointReference/Address, Types, XAddrs and MetadataVersion
                            // children.
                            bool isAddressMatch = false;
                            bool isTypeMatch = false;
                            bool isXAddrsMatch = false;
                            bool isMetaDataVersionMatch = false;

                            // ProbeMatch tag's subnodes.
                            foreach (XmlNode probeMatchSubNode in node.ChildNodes)
                            {   
                                // EndPointReference.
                                if (probeMatchSubNode.Name.Equals("EndpointReference", StringComparison.OrdinalIgnoreCase))
                                {
                                    // EndPointReference subnodes.
                                    foreach (XmlNode endPointSubNode in probeMatchSubNode.ChildNodes)
                                    {
                                        // Verify Address provided.
                                        if (endPointSubNode.Name.Equals("Address", StringComparison.OrdinalIgnoreCase))
                                        {
                                            // Only the first Address child of EndpointReference is
                                            // taken.
                                            isAddressMatch = true;
                                            address = endPointSubNode.InnerText;

                                            break;
                                        }
                                    }
                                }

                                // Types.
                                if (probeMatchSubNode.Name.Equals("Types", StringComparison.OrdinalIgnoreCase))
                                {
                                    isTypeMatch = true;
                                    
                                    // Splits on each single whitespace character, so "A B" gives
                                    // ["A","B"] but "A  B" gives ["A","","B"].
                                    Regex regex = new Regex(@"\s");
                                    probTypes = regex.Split(probeMatchSubNode.InnerText).ToList();
                                }

                                // XAddrs.
                                if (probeMatchSubNode.Name.Equals("XAddrs", StringComparison.OrdinalIgnoreCase))
                                {
                                    isXAddrsMatch = true;

                                    Regex regex = new Regex(@"\s");
                                    // The same split is used for XAddrs, whose first item becomes
                                    // BaseUri; text with leading whitespace puts an empty string
                                    // first, new Uri throws, and this socket's capture ends.
                                    deviceUri = regex.Split(probeMatchSubNode.InnerText).ToList();
                                }

                                // Meta data version.
                                if (probeMatchSubNode.Name.Equals("MetadataVersion", StringComparison.OrdinalIgnoreCase))
                                {
                                    isMetaDataVersionMatch = true;
                                    metaDataVersion = probeMatchSubNode.InnerText;
                                }
                            }

                            // With several complete ProbeMatch elements, each one replaces the
                            // previous response, so the last one is returned.
                            if (isAddressMatch && isTypeMatch && isXAddrsMatch && isMetaDataVersionMatch)
                            {
                                message = new ProbeResponse();

                                // An invalid first URL makes the Uri constructor throw
                                // UriFormatException.
                                message.BaseUri = new Uri(deviceUri[0]);
                                message.MessageID = messageId;
                                message.RelatesTo = relatesTo;
                                message.Address = address;
                                message.MetaDataVersion = metaDataVersion;
                                message.ProbeTypes.AddRange(probTypes);
                                message.DeviceUrls.AddRange(deviceUri);

                                if (_dumpNetworkResponse)
                                {
                                    LogHelper.LogDebug("Prob Response:{1}{0}{1}{1}", message.ToString(), Environment.NewLine);
                                }
                            }
                        }
                    }                    
                }
            }
            catch
            {
                // Parse and URI errors propagate to CaptureProbResponse, whose catch sits outside
                // the receive loop.
                throw;
            }

            return message;
        }

        /// <summary>
        /// Extract metadata informaion response tokens.
        /// </summary>
        /// <param name="metadataResponseText">Metadata retrieval response.</param>
        private void ExtractMetaDataInfo(string metadataResponseText, ProbeResponse probResponse)
        {
            // Copies names from a GetMetadata reply into probResponse.MetaDataInfo; exceptions
            // propagate to RetrieveMetadata, which logs them.
            try
            {
                // Replies without this text leave the metadata untouched.
                if (metadataResponseText.Contains("MetadataSection", StringComparison.OrdinalIgnoreCase))
                {
                    string text = Regex.Replace(metadataResponseText, @"\p{C}+", string.Empty);
                    if (_dumpNetworkResponse)
                    {
                        LogHelper.LogDebug("Meta Data Info{1}{0}{1}{1}", text, Environment.NewLine);
                    }

                    XDocument doc = XDocument.Parse(text, LoadOptions.PreserveWhitespace);
                    doc.Descendants().Attributes().Where(item => item.IsNamespaceDeclaration).Remove();

                    XmlDocument document = new XmlDocument();
                    document.PreserveWhitespace = false;

                    document.LoadXml(doc.ToString());

                    // If ThisDevice or ThisModel is missing, [0] returns null and the following
                    // ChildNodes access throws; fields already set stay set.
                    if (document.HasChildNodes)
                    {
                        // 01. Extract friendly name.
                        foreach (XmlNode subNode in document.GetElementsByTagName("ThisDevice")[0].ChildNodes)
                        {
                            // ThisDevice tags's subnodes
                            if (subNode.Name.Equals("FriendlyName", StringComparison.OrdinalIgnoreCase))
                            {
                                // ThisModel is read afterwards, so a ModelName overwrites this
                                // value; e.g. FriendlyName "Office" with ModelName "X100" ends
                                // with DisplayName "X100". Without a ModelName, the friendly name
                                // stays.
                                probResponse.MetaDataInfo.DisplayName = subNode.InnerText;
                            }
                        }

                        // 02. Extract manufacturer & ModelName.
                        foreach (XmlNode subNode in document.GetElementsByTagName("ThisModel")[0].ChildNodes)
                        {
                            // ThisModel tags's subnodes.
                            if (subNode.Name.Equals("Manufacturer", StringComparison.OrdinalIgnoreCase))
                            {
                                probResponse.MetaDataInfo.VendorOrManufacturer = subNode.InnerText;
                            }

                            if (subNode.Name.Equals("ModelName", StringComparison.OrdinalIgnoreCase))
                            {
                                // The ModelName is copied into the name, the description and the
                                // display name alike.
                                probResponse.MetaDataInfo.NameOrModel = subNode.InnerText;
                                probResponse.MetaDataInfo.Description = subNode.InnerText;
                                probResponse.MetaDataInfo.DisplayName = subNode.InnerText;
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Posts the SOAP body to the device with a new HttpClient and blocks until the reply body
        /// is read; a non-200 status throws, and RetrieveMetadata logs it.
        /// </summary>
        private string SendHttpRequest(string baseUrl, string httpRequestBody)
        {
            string response = string.Empty;
            try
            {
                string mimeType = "application/soap+xml";

                StringContent content = new StringContent(httpRequestBody, Encoding.UTF8, mimeType);

                HttpClient httpClient = new HttpClient();
                // Covers the whole request; when it expires, HttpClient throws a
                // TaskCanceledException.
                httpClient.Timeout = TimeSpan.FromMilliseconds(_httpTimeout);
                httpClient.DefaultRequestHeaders.Add("User-Agent", "WSDAPI");
                httpClient.BaseAddress = new Uri(baseUrl);

                LogHelper.LogDebug("Sending metadata request to Printer Url: {0}{1}Request Body: {2}", baseUrl, Environment.NewLine, httpRequestBody);

                // The call runs synchronously on the capture thread, which still holds the
                // response-cache lock.
                var result = httpClient.PostAsync(baseUrl, content).GetAwaiter().GetResult();

                // Only status 200 counts as success; e.g. 400 or 500 becomes an exception carrying
                // the status name.
                if (result.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(string.Format("Http request failed against [{0}]. Server returned: {1}", baseUrl, result.StatusCode.ToString()));
                }

                LogHelper.LogDebug("Response received from: {0}", baseUrl);

                // The body is decoded as UTF-8 regardless of any charset the response declares.
                StreamReader reader = new StreamReader(result.Content.ReadAsStreamAsync().GetAwaiter().GetResult(), Encoding.UTF8);
                if (reader != null)
                {
                    response = reader.ReadToEnd();
                }
            }
            catch
            {
                throw;
            }

            return response;
        }

        /// <summary>
        /// Maps a parsed probe response and its metadata to the shared printer model; returns null
        /// only when given null.
        /// </summary>
        private DiscoveredPrinterInformation ConvertToPrinterInformation(ProbeResponse retrievedMessage)
        {
            DiscoveredPrinterInformation printerInfo = null;

            try
            {
                if (retrievedMessage != null)
                {
                    printerInfo = new DiscoveredPrinterInformation();

                    printerInfo.InterfaceType = PrinterInterfaceType.Wsd;
                    printerInfo.VendorOrManufacturer = retrievedMessage.MetaDataInfo.VendorOrManufacturer;
                    // The host of the first device URL, an IP literal here because
                    // CaptureProbResponse filters on that.
                    printerInfo.IPAddressOrQueueName = retrievedMessage.BaseUri.Host;
                    printerInfo.NameOrModel = retrievedMessage.MetaDataInfo.NameOrModel;
                    printerInfo.Description = retrievedMessage.MetaDataInfo.Description;
                    printerInfo.DisplayName = retrievedMessage.MetaDataInfo.DisplayName;
                    // The endpoint reference address from the probe match serves as the printer's
                    // identifier.
                    printerInfo.PrinterUuid = retrievedMessage.Address;
                    printerInfo.PrinterUrl = retrievedMessage.BaseUri.ToString();
                    printerInfo.PrinterPort = new Uri(printerInfo.PrinterUrl).Port;
                }
            }
            catch
            {
                throw;
            }

            return printerInfo;
        }
    }
}
