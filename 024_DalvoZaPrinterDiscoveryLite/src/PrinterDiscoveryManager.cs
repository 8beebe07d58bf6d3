/*
 * Runs one timed printer discovery session and reports its progress to an HTTP API.
 * StartPrinterDiscovery starts IPP and WSD discovery on two separate threads, then sleeps for the
 * whole timeout while the agents' events come in. Each event handler adds a printer to a shared
 * list under a lock, ignoring duplicates by interface type and address and ignoring Unknown
 * records. For each new printer it posts a status-1 progress request. When the sleep ends, the
 * manager posts a status-2 completion request, then logs counts and details taken from a copy of
 * the list made under the same lock.
 */
using DalvoZa.Common;
using DalvoZa.LogManagement;
using DalvoZa.PrinterDiscoveryLite.Enums;
using PrinterInterfaceType = DalvoZa.PrinterDiscoveryLite.Enums.PrinterInterfaceType;
using DalvoZa.PrinterDiscoveryLite.DiscoveryAgents;
using DalvoZa.PrinterDiscoveryLite.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using Makaretu.Dns;
using System.Net.NetworkInformation;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.IO;

namespace DalvoZa.PrinterDiscoveryLite
{
    /// <summary>
    /// Each instance serves one request id. The printer list builds up over a single
    /// StartPrinterDiscovery call and is never cleared.
    /// </summary>
    public class PrinterDiscoveryManager
    {
        #region Private Fields

        private string                               _requestId;
        /// <summary>
        /// Used both as the sleep length in milliseconds and as the value passed to each agent.
        /// </summary>
        private int                                  _processTimeout;
        private string                               _discoveryProgressApiUri;
        /// <summary>
        /// Shared between the calling thread and the agents' callbacks. Every read or write, apart
        /// from the count check in LogDiscoveryStatistics, is done while holding a lock on this
        /// list.
        /// </summary>
        private List<DiscoveredPrinterInformation>   _retrievedPrinters;
        #endregion

        #region Public Methods

        public PrinterDiscoveryManager(string requestId, int processTimeout, string discoveryProgressApiUri)
        {
            _requestId = requestId;
            _processTimeout = processTimeout;
            _discoveryProgressApiUri = discoveryProgressApiUri;
            _retrievedPrinters = new List<DiscoveredPrinterInformation>();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Blocks the caller for _processTimeout milliseconds. The completion post and the
        /// statistics are based on the fixed sleep, not on the threads finishing, so printers
        /// reported after the sleep miss both the completion post and the statistics.
        /// </summary>
        public void StartPrinterDiscovery()
        {
            try
            {
                //Start Printer discovery through threads.
                Thread ippPrinterDiscoveryThread = new Thread(DiscoverIppPrinters);
                Thread wsdPrinterDiscoveryThread = new Thread(DiscoverWsdPrinters);

                ippPrinterDiscoveryThread.Start();
                // Both threads are started before the sleep begins, so IPP and WSD discovery run
                // for the same length of time.
                wsdPrinterDiscoveryThread.Start();

                //Wait for some time to let discovery thread run.
                Thread.Sleep(_processTimeout);

                //After run timeout to all threads, send completed to update printer discovery progress.
                UpdateDiscoveryProgress(true);

                //log discovery statistics
                LogDiscoveryStatistics();
            }
            catch
            {
                // Rethrows unchanged, so exceptions from thread creation or startup reach the
                // caller.
                throw;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Start discovery for Ipp and Ipps printers.
        /// </summary>
        private void DiscoverIppPrinters()
        {
            try
            {
                //Initialize and start IppDiscoveryAgent.
                IppDiscoveryAgent ippDiscoveryAgent = new IppDiscoveryAgent(_processTimeout);
                //Subscribe to discovery status event
                ippDiscoveryAgent.OnDiscoveryTaskProgress += new DiscoveryProgressEventHandler(IppDiscoveryAgent_OnDiscoveryTaskProgress);
                // For IPP this returns as soon as the query is sent, so the thread ends early and
                // printers arrive later through the subscribed handler.
                ippDiscoveryAgent.StartDiscovery();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Start discovery for Wsd printers.
        /// </summary>
        private void DiscoverWsdPrinters()
        {
            try
            {
                //Initialize and start WsdDiscoveryAgent.
                WsdDiscoveryAgent wsdDiscoveryAgent = new WsdDiscoveryAgent(_processTimeout);
                //Subscribe to discovery status event
                wsdDiscoveryAgent.OnDiscoveryTaskProgress += new DiscoveryProgressEventHandler(WsdDiscoveryAgent_OnDiscoveryTaskProgress);
                // The handler is subscribed before StartDiscovery so that no progress event is
                // raised without a handler attached.
                wsdDiscoveryAgent.StartDiscovery();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Raised from the multicast receive path, which can run on threads other than the one that
        /// started discovery; the list is touched here under a lock.
        /// </summary>
        private void IppDiscoveryAgent_OnDiscoveryTaskProgress(object source, DiscoveryProgressEventArgs e)
        {
            //Add discovered printer into list.
            bool isNewPrinter;
            lock (_retrievedPrinters)
            {
                // A printer counts as new only when no IPP entry already has the same address and
                // its own type is not Unknown. Duplicate answers for the same address are dropped,
                // and so are unfilled records from ConvertToPrinterInformation.
                isNewPrinter = !_retrievedPrinters.Exists(item => item.InterfaceType == PrinterInterfaceType.Ipp && item.IPAddressOrQueueName.Equals(e.DiscoveredPrinterInfo.IPAddressOrQueueName)) &&
                     e.DiscoveredPrinterInfo.InterfaceType != PrinterInterfaceType.Unknown;
                if (isNewPrinter)
                    _retrievedPrinters.Add(e.DiscoveredPrinterInfo);
            }
            // Logging and the HTTP post happen outside the lock, so a slow post does not block
            // other callbacks from updating the list.
            if (isNewPrinter)
            {
                LogDiscoveredPrinter(e.DiscoveredPrinterInfo);
                UpdateDiscoveryProgress(false, e.DiscoveredPrinterInfo);
            }
        }

        private void WsdDiscoveryAgent_OnDiscoveryTaskProgress(object source, DiscoveryProgressEventArgs e)
        {
            //Add discovered printer into list.
            bool isNewPrinter;
            lock (_retrievedPrinters)
            {
                // The same rule as for IPP, but checked only against WSD entries, so one address
                // can appear once as IPP and once as WSD.
                isNewPrinter = !_retrievedPrinters.Exists(item => item.InterfaceType == PrinterInterfaceType.Wsd && item.IPAddressOrQueueName.Equals(e.DiscoveredPrinterInfo.IPAddressOrQueueName)) &&
                     e.DiscoveredPrinterInfo.InterfaceType != PrinterInterfaceType.Unknown;
                if (isNewPrinter)
                    _retrievedPrinters.Add(e.DiscoveredPrinterInfo);
            }
            if (isNewPrinter)
            {
                LogDiscoveredPrinter(e.DiscoveredPrinterInfo);
                UpdateDiscoveryProgress(false, e.DiscoveredPrinterInfo);
            }
        }

        private void LogDiscoveredPrinter(DiscoveredPrinterInformation printerInfo)
        {
            string debugMessageFormat = "Discovered Printer [{0}]";
            string discoveredPrinterInfo = string.Empty;
            // AsString is used for the interface type here, while LogDiscoveryStatistics uses
            // ToString.
            discoveredPrinterInfo = string.Format("Interface: {0} IP/Name: {1} Model: {2}", printerInfo.InterfaceType.AsString(), printerInfo.IPAddressOrQueueName, printerInfo.NameOrModel);
            LogHelper.LogDebug(debugMessageFormat, discoveredPrinterInfo);
        }

        /// <summary>
        /// Actions performed while updating printer discovery progress. 
        /// </summary>
        private void UpdateDiscoveryProgress(bool isCompleted, DiscoveredPrinterInformation discoveredPrinterInfo = null)
        {
            // Any failure while building the request is logged and not thrown, so a failing
            // progress API never stops discovery or the completion step.
            try
            {
                DiscoveryProgressRequest discoveryProgressRequest = new DiscoveryProgressRequest();
                discoveryProgressRequest.RequestID = _requestId;
                // 2 marks the final post and 1 marks each newly found printer.
                discoveryProgressRequest.Status = isCompleted ? 2 : 1;
                discoveryProgressRequest.PrinterInfo = discoveredPrinterInfo;

                SendDiscoveryProgress(discoveryProgressRequest);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Error occurred while updating discovery progress. Error Details:{0}{1}", Environment.NewLine, ex);
            }
        }

        /// <summary>
        /// Posts the request serialized as XML and waits for the answer synchronously, which blocks
        /// the calling thread. That thread is a discovery callback for each new printer, or the
        /// main thread for the completion post. A non-200 status is logged, not thrown.
        /// </summary>
        private void SendDiscoveryProgress(DiscoveryProgressRequest progressRequest)
        {
            try
            {
                var httpClient = new HttpClient();
                httpClient.BaseAddress = new Uri(_discoveryProgressApiUri);
                // The value comes from the StatusHttpTimeout app setting. A missing setting reads
                // as 0, and HttpClient rejects a zero timeout, so the post then fails and the
                // failure is logged by the general catch below.
                httpClient.Timeout = TimeSpan.FromMilliseconds(SettingsReader.StatusHttpTimeout);
                httpClient.DefaultRequestHeaders.Clear();
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/octet-stream"));

                string requestXml = progressRequest.ToXml();
                var httpContent = new StringContent(requestXml, Encoding.UTF8);
                httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/xml");
                LogHelper.LogDebug("Posting Printer Xml Request:{0}Request Url:{1}{0}Request Body:{0}{2}", Environment.NewLine, _discoveryProgressApiUri, requestXml);
                // GetAwaiter().GetResult() waits for the post to finish and throws any error
                // directly, without wrapping it in an AggregateException.
                var response = httpClient.PostAsync(_discoveryProgressApiUri, httpContent).GetAwaiter().GetResult();

                // Only exactly 200 counts as success, so other 2xx codes take the failure branch.
                if (response.StatusCode == HttpStatusCode.OK)
                    LogHelper.LogError("Update discovery progress successful. Http Status: {0}", response.StatusCode.AsString());
                else
                    LogHelper.LogError("Failed to update discovery progress. Http Status: {0}", response.StatusCode.AsString());
            }
            catch (WebException webException)
            {
                // Only protocol errors, which come with a response body, are logged. A
                // WebException with any other status is swallowed without a log entry.
                if (webException.Status == WebExceptionStatus.ProtocolError)
                {
                    string webErrorResponse = new StreamReader(webException.Response.GetResponseStream()).ReadToEnd();
                    LogHelper.LogError("Error occurred while posting discovery status. Details:{0}{1}", Environment.NewLine, webErrorResponse);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Error occurred while posting discovery status. Details:{0}{1}", Environment.NewLine, ex);
            }
        }

        /// <summary>
        /// Returns after one short log line when the list is empty. Otherwise it logs the counts
        /// for each interface type and one line per printer, all taken from one snapshot.
        /// </summary>
        private void LogDiscoveryStatistics()
        {
            try
            {
                if (_retrievedPrinters == null || _retrievedPrinters.Count == 0)
                {
                    LogHelper.LogDebug("Printer discovery completed, but no printer details found.");
                    return;
                }

                //Count each types of printers.
                List<DiscoveredPrinterInformation> printers = SnapshotPrinters();
                // All counts come from the same snapshot, so they stay consistent with each other
                // even if callbacks keep adding printers during logging.
                int totalPrintersCount = printers.Count;
                int ippPrinterCounts = printers.Where(item => item.InterfaceType == PrinterInterfaceType.Ipp).ToList().Count;
                int wsdPrinterCounts = printers.Where(item => item.InterfaceType == PrinterInterfaceType.Wsd).ToList().Count;
                int unknownPrinterCounts = printers.Where(item => item.InterfaceType == PrinterInterfaceType.Unknown).ToList().Count;

                string printerStatistics = string.Format("Printer discovery completed with following statistics:{0}", Environment.NewLine);
                printerStatistics += string.Format("Total Printer Count: {0}{1}", totalPrintersCount, Environment.NewLine);
                printerStatistics += string.Format("Total Ipp Printer Count: {0}{1}", ippPrinterCounts, Environment.NewLine);
                printerStatistics += string.Format("Total Wsd Printer Count: {0}{1}", wsdPrinterCounts, Environment.NewLine);
                printerStatistics += string.Format("Total Unknown Printer Count: {0}{1}{1}", unknownPrinterCounts, Environment.NewLine);
                printerStatistics += string.Format("Discovered Printers:{0}", Environment.NewLine);

                foreach (DiscoveredPrinterInformation discoveredPrinter in printers)
                {
                    printerStatistics += string.Format("IP/Queue Name: {0} Manufacturer: {1} Name/Model: {2} Interface: {3} UUID: {4} Url: {5}{6}",
                        discoveredPrinter.IPAddressOrQueueName, discoveredPrinter.VendorOrManufacturer, discoveredPrinter.NameOrModel,
                        discoveredPrinter.InterfaceType.ToString(), discoveredPrinter.PrinterUuid, discoveredPrinter.PrinterUrl, Environment.NewLine);
                }

                LogHelper.LogDebug(printerStatistics);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Copies the list under the lock, so the caller can enumerate it while late callbacks keep
        /// adding to the original.
        /// </summary>
        private List<DiscoveredPrinterInformation> SnapshotPrinters()
        {
            lock (_retrievedPrinters)
            {
                return _retrievedPrinters.ToList();
            }
        }
        #endregion


    }
}
