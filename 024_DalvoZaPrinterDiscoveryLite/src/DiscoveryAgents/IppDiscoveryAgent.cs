/*
 * Finds IPP and IPPS printers on the local network over multicast DNS and reports each one as a
 * DiscoveredPrinterInformation through the OnDiscoveryTaskProgress event. StartDiscovery builds
 * one query that asks for both service types, attaches AnswerReceived to a new MulticastService,
 * starts the service and sends the query. It then returns at once, and printers are reported
 * later, only from the answer handler. The handler keeps responses that carry a PTR answer for
 * either service name. ConvertToPrinterInformation then reads the SRV, TXT and A records in the
 * response's additional section to build the URL, model, manufacturer, UUID and page description
 * languages.
 */
using DalvoZa.LogManagement;
using DalvoZa.PrinterDiscoveryLite.Enums;
using DalvoZa.PrinterDiscoveryLite.Models;
using Makaretu.Dns;
using System;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;

namespace DalvoZa.PrinterDiscoveryLite.DiscoveryAgents
{
    /// <summary>
    /// Found printers are delivered only through OnDiscoveryTaskProgress. The caller decides how
    /// long to wait for answers, since StartDiscovery does not block.
    /// </summary>
    public class IppDiscoveryAgent : IDiscoveryAgent
    {
        #region Constants

        // IPP Everywhere, or Mopria, or IPP Printers
        private const string IPP_FILTER_KEY = "_ipp._tcp.local";
        /// <summary>
        /// The TLS variant of the IPP service. The same query asks for it, and answers for it are
        /// parsed the same way as plain IPP.
        /// </summary>
        private const string IPPS_FILTER_KEY = "_ipps._tcp.local";

        #endregion

        #region Private Fields

        private int _processTimeout;

        #endregion

        #region Public Events

        /// <summary>
        /// Raised from MulticastService_AnswerReceived, not from StartDiscovery, so a subscriber
        /// must be attached before StartDiscovery sends the query.
        /// </summary>
        public event DiscoveryProgressEventHandler OnDiscoveryTaskProgress;
        #endregion

        #region Public Methods

        public IppDiscoveryAgent(int processTimeout)
        {
            this._processTimeout = processTimeout;
        }

        /// <summary>
        /// The handler is attached inside CreateMulticastService before Start and SendQuery, so
        /// answers to this query reach it. Failures are logged and not thrown. The "completed"
        /// message in finally is written once the query is sent, while answers may still be
        /// arriving.
        /// </summary>
        public void StartDiscovery()
        {
            try
            {
                LogHelper.LogInformation("Ipp printer discovery process started....");

                //Create a single MDNS query to find IPP printers
                Message queryMessage = CreateMdnsQueryMessage();

                //Create multilcast service
                var mdns = CreateMulticastService();

                //start the mdns Service
                mdns.Start();
                
                //Send Query
                mdns.SendQuery(queryMessage);
            }
            catch (Win32Exception win32Exception)
            {
                LogHelper.LogException(win32Exception, "Win32Exception occurred in IppDiscoveryAgent.StartDiscovery()");
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception occurred in IppDiscoveryAgent.StartDiscovery()");
            }
            finally
            {
                LogHelper.LogInformation("Ipp printer discovery proces completed.");
            }
        }

        #endregion

        #region Private Methods

        private Message CreateMdnsQueryMessage()
        {
            // One message carries two PTR questions in the IN class, so a single send asks for
            // both the "_ipp" and "_ipps" service types.
            return new Message
            {
                Questions = {
                                new Question { Name = IPP_FILTER_KEY, Type = DnsType.PTR, Class = DnsClass.IN },
                                new Question { Name = IPPS_FILTER_KEY, Type = DnsType.PTR, Class = DnsClass.IN }
                            }
            };
        }

        private MulticastService CreateMulticastService()
        {
            var mdns = new MulticastService();
            // Subscribing before the service is returned, and so before Start, means no answer can
            // arrive with no handler attached.
            mdns.AnswerReceived += MulticastService_AnswerReceived;
            return mdns;
        }

        /// <summary>
        /// Returns null only when the message is null. Otherwise it always returns an object, and
        /// that object is filled only when SRV, TXT and A records are all present in the additional
        /// section. Exceptions are rethrown unchanged to the answer handler, which logs them.
        /// </summary>
        private DiscoveredPrinterInformation ConvertToPrinterInformation(Message retrievedMessage)
        {
            DiscoveredPrinterInformation printerInfo = null;
            try
            {
                if (retrievedMessage != null)
                {
                    printerInfo = new DiscoveredPrinterInformation();
                    SRVRecord printerSrvRecord = null;
                    TXTRecord printerTxtRecord = null;
                    ARecord printerARecord = null;

                    // Each matching record overwrites the previous one, so if a response holds
                    // several SRV, TXT or A records, the last of each type is used.
                    foreach (ResourceRecord resourceRecord in retrievedMessage.AdditionalRecords)
                    {
                        if (resourceRecord.Type == DnsType.SRV)
                            printerSrvRecord = (SRVRecord)resourceRecord;

                        else if (resourceRecord.Type == DnsType.TXT)
                            printerTxtRecord = (TXTRecord)resourceRecord;

                        else if (resourceRecord.Type == DnsType.A)
                            printerARecord = (ARecord)resourceRecord;
                    }

                    // If any of the three records is missing, the returned object keeps its
                    // constructor defaults, including InterfaceType Unknown. The manager's
                    // handlers reject that value.
                    if (printerSrvRecord != null && printerTxtRecord != null && printerARecord != null)
                    {
                        // The defaults 631 and "ipp/print" are fallbacks. The port is always
                        // replaced from the SRV record, but the queue name is kept unless a TXT
                        // segment starting with "rp=" is present.
                        int printerPort = 631;
                        string queueName = "ipp/print";
                        string ipAddress = string.Empty;
                        string model = string.Empty;
                        string manufacturer = string.Empty;
                        string printerUUID = string.Empty;
                        string[] languages = new string[0];
                        //set properties from resource records
                        printerPort = (int)printerSrvRecord.Port;
                        // Only the IPv4 A record is read, so the URL and IPAddressOrQueueName
                        // always hold an IPv4 address.
                        ipAddress = printerARecord.Address.ToString();

                        // Worked example: the segments "rp=ipp/print", "product=(Model X)" and
                        // "pdl=application/pdf,image/urf" give queueName "ipp/print", model "Model
                        // X", manufacturer "Model" (from the fallback below) and languages
                        // ["application/pdf", "image/urf"]. Split('=')[1] takes only the text
                        // between the first and second '='.
                        foreach (string segment in printerTxtRecord.Strings)
                        {
                            if (segment.StartsWith("rp=", StringComparison.OrdinalIgnoreCase))
                                queueName = segment.Split('=')[1];

                            // Unlike the other keys, this test is a case-sensitive substring
                            // match, not a case-insensitive prefix match.
                            if (segment.Contains("product"))
                                model = segment.Split('=')[1].TrimStart('(').TrimEnd(')');

                            if (segment.Contains("_MFG"))
                                manufacturer = segment.Split('=')[1];

                            // This runs on every segment. Before a product segment is seen, the
                            // model is empty and so is this fallback. After one is seen, it takes
                            // the model's first word, unless a segment containing "_MFG" sets the
                            // manufacturer directly.
                            if (string.IsNullOrWhiteSpace(manufacturer))
                                manufacturer = model.Split(' ')[0];

                            if (segment.StartsWith("UUID", StringComparison.OrdinalIgnoreCase))
                                printerUUID = segment.Split('=')[1];

                            if (segment.StartsWith("pdl", StringComparison.OrdinalIgnoreCase))
                                languages = segment.Split('=')[1].Split(',');
                        }

                        string printerUrl = string.Format("http://{0}:{1}/{2}", ipAddress, printerPort, queueName);

                        printerInfo.InterfaceType = PrinterInterfaceType.Ipp;
                        printerInfo.VendorOrManufacturer = manufacturer;
                        printerInfo.IPAddressOrQueueName = ipAddress;
                        printerInfo.NameOrModel = model;
                        printerInfo.Description = model;
                        printerInfo.DisplayName = model;
                        printerInfo.PrinterUuid = printerUUID;
                        printerInfo.PrinterUrl = printerUrl;
                        printerInfo.PrinterPort = new Uri(printerInfo.PrinterUrl).Port;
                        printerInfo.PrinterLanguages = languages.ToList();
                    }
                }
            }
            catch
            {
                throw;
            }

            return printerInfo;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Each response is filtered to PTR/IN answers whose name is one of the two service keys,
        /// and each such answer triggers a conversion of the whole message. All exceptions,
        /// including ones thrown by event subscribers, are logged here and not passed on to the
        /// multicast service.
        /// </summary>
        private void MulticastService_AnswerReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // Is this a response? 
                if (e.Message.IsResponse && e.Message.Answers.Count > 0)
                {
                    foreach (ResourceRecord answer in e.Message.Answers)
                    {
                        if (answer.Type == DnsType.PTR && answer.Class == DnsClass.IN)
                        {
                            if (answer.Name == IPP_FILTER_KEY || answer.Name == IPPS_FILTER_KEY)
                            {
                                // The whole message is converted once for each matching answer. A
                                // response with PTR answers for both "_ipp" and "_ipps" therefore
                                // raises two events for the same printer, which the manager
                                // removes as a duplicate by IP address.
                                DiscoveredPrinterInformation printerInfo = ConvertToPrinterInformation(e.Message);
                                if (printerInfo != null)
                                {
                                    DiscoveryProgressEventArgs argument = new DiscoveryProgressEventArgs()
                                    {
                                        DiscoveredPrinterInfo = printerInfo
                                    };

                                    OnDiscoveryTaskProgress(this, argument);

                                }
                            }
                        }
                    }
                }
            }
            catch (Win32Exception win32Exception)
            {
                // Only the exception message is logged, without the stack trace, unlike
                // StartDiscovery, which logs the full exception.
                LogHelper.LogError("Win32 Error occurred in MulticastService_AnswerReceived(). Message: {0}", win32Exception.Message);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Error occurred in MulticastService_AnswerReceived(). Message: {0}", ex.Message);
            }
        }

        #endregion
    }
}
