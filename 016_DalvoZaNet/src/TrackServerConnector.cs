/*
 * Talks to a tracking server over HTTP. Each public method builds a URL from the given address and
 * port and POSTs with a new MPTHTTPCleint. A null response, a false Status or any code other than
 * 200 counts as failure. Reply bodies are decoded as ASCII and stripped of leading and trailing CR
 * and LF, and an empty remainder is also a failure; every method but OnChangeDeviceProperty then
 * reads the rest as XML. Request bodies, where sent, are XML from XmlWriter, wrapped in
 * DataRequestStart and DataRequestEnd comment markers and encoded as UTF-8. The class keeps no
 * state: results come back as return values with a message in the out Error string, and exceptions
 * are caught and turned into a failure result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using DalvoZa.Data;

namespace DalvoZa.Net
{
    public class TrackServerConnector
    {
       
        
        public TrackServerConnector()
        {
        
        }
        /// <summary>
        /// Fetches the device list from GetAllClientDevices with driveroptions as the op query
        /// value and no body. On failure or an empty reply it returns null with Error set;
        /// otherwise it returns a list, which is empty, not null, when the XML holds no matching
        /// elements.
        /// </summary>
        public IList<DevicePrintQueue> GetDriversList(string TrackServerAddress, int ServerPort, long driveroptions, out string Error)
        {
            Error = string.Empty;
            try
            {
                // driveroptions is written as its decimal text into the op query value.
                string serviceprefix = string.Format("http://{0}:{1}/GetAllClientDevices?op={2}", TrackServerAddress, ServerPort, driveroptions);
                Cyvaro.FrameWork.MPTHTTPCleint httpclient = new Cyvaro.FrameWork.MPTHTTPCleint();
                httpclient.HTTPMethod = "POST";
                Cyvaro.FrameWork.MPTHTTPCleint.MPTHTTPCleintResponse response = httpclient.SendRequest(serviceprefix, null);
                // Success needs all three: a response object, Status true and exactly HTTP 200, so
                // a 204 or any redirect code also counts as failure.
                if (response == null || response.Status == false || response.HttpStatusCode != System.Net.HttpStatusCode.OK)
                {
                    Cyvaro.FrameWork.LogManagement.LogManager.Trace("TrackServerConnector.GetDriversList", Cyvaro.FrameWork.LogManagement.TraceCategoryType.Error, "Failed to read drivers from remote server url=" + serviceprefix);
                    Cyvaro.FrameWork.LogManagement.LogManager.Trace("TrackServerConnector.GetDriversList", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "httpreturncode=" + response.HttpStatusCode);
                    Error = "Unable to read the device information from remote server. Error=" + response.ErrorMessage;
                    return null;
                }
                // ASCII decoding turns each byte above 127 into a question mark, so only plain
                // ASCII replies come through unchanged.
                string xmldata = System.Text.ASCIIEncoding.ASCII.GetString(response.ResponseData);
                char[] chrslashrslashn = new char[] { '\r', '\n' };
                // Only CR and LF are stripped, not spaces: a reply of just blank lines counts as
                // empty, while one holding a single space does not, and that space then goes to
                // the XML reader.
                string xmldatastartchopped = xmldata.TrimStart(chrslashrslashn);
                string xmldataendchipped  = xmldatastartchopped.TrimEnd(chrslashrslashn);
                // An empty reply gives null and a no-drivers message rather than an empty list.
                if (xmldataendchipped == string.Empty)
                {
                    Error = "No drivers available on remote server";
                    return null;
                }
                IList<DevicePrintQueue> listdvcs = new List<DevicePrintQueue>();
                // Comment and whitespace-only nodes are skipped, so only real elements reach the
                // loop below.
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;
                System.IO.StringReader reader = new System.IO.StringReader(xmldataendchipped);
                XmlReader xreader = XmlReader.Create(reader,settings);
                while (xreader.Read())
                {
                    // Only start elements named exactly device that carry at least one attribute
                    // become entries; names are matched case-sensitively.
                    if (xreader.NodeType == XmlNodeType.Element && xreader.Name == "device" && xreader.HasAttributes==true)
                    {
                        // Name and FullQueueName both come from the name attribute.
                        // Convert.ToInt32 gives 0 for a missing status or montype attribute and
                        // throws on non-numeric text, which the outer catch turns into a null
                        // result. For example status="1" and montype="0" give Status 1 and
                        // MonitorType 0.
                        DevicePrintQueue device = new DevicePrintQueue
                                        {
                                            Name = xreader.GetAttribute("name"),
                                            FullQueueName = xreader.GetAttribute("name"),
                                            DeviceID = xreader.GetAttribute("id"),
                                            Status = Convert.ToInt32(xreader.GetAttribute("status")),
                                            MonitorType = Convert.ToInt32(xreader.GetAttribute("montype"))
                                        };
                        listdvcs.Add(device);
                    }
                }
                return listdvcs;
            }
            catch (Exception ex)
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("TrackServerConnector.GetDriversList", ex);
                // Any exception, including an XML parse error or a bad number, gets this same
                // message and a null result.
                Error = "Failed to connect to remote server";
            }
            return null;
        }

        /// <summary>
        /// Sends the ids of the given devices to PWRSMTServerReqEx.PWT, with method passed as the
        /// Multiple query value. It returns true when the server answers 200 with a non-empty body
        /// that reads through as XML, and false with Error set otherwise.
        /// </summary>
        public bool TrackSelectedDevices(IList<DevicePrintQueue> listDevice, string TrackServerAddress, int ServerPort,string method, out string Error)
        {
            Error = string.Empty;
            StringBuilder strb = new StringBuilder();
            try
            {
                StringBuilder strBuilder = new StringBuilder();
                // Create an XmlWriter
                System.Xml.XmlWriter writer = XmlWriter.Create(strBuilder);
                writer.WriteStartDocument();
                writer.WriteStartElement("DeviceList");
                // Each Device element is closed before the next one, so the devices come out as
                // siblings under DeviceList.
                foreach (var item in listDevice)
                {
                    writer.WriteStartElement("Device");
                    // Only DeviceID is sent for each device. An empty list still sends a
                    // DeviceList element with no children, and a null list throws inside the try
                    // and yields false.
                    writer.WriteAttributeString("id", item.DeviceID);
                    writer.WriteEndElement();
                }
                writer.WriteEndDocument();
                writer.Flush();
                writer.Close();
                // The serialized XML sits between the two comment markers, with two CRLF pairs
                // before and after, all of it part of the request body.
                string data = "\r\n\r\n <!--DataRequestStart-->" + strBuilder.ToString() + "<!--DataRequestEnd--> \r\n\r\n";
                // method is inserted unchanged into the Multiple query value.
                string serviceprefix = string.Format("http://{0}:{1}/PWRSMTServerReqEx.PWT?Multiple={2}", TrackServerAddress, ServerPort,method);
                Cyvaro.FrameWork.MPTHTTPCleint httpclient = new Cyvaro.FrameWork.MPTHTTPCleint();
                httpclient.HTTPMethod = "POST";
                byte[] byreqdata = System.Text.UTF8Encoding.UTF8.GetBytes(data);
                Cyvaro.FrameWork.MPTHTTPCleint.MPTHTTPCleintResponse response = httpclient.SendRequest(serviceprefix, byreqdata);
                if (response == null || response.Status == false || response.HttpStatusCode != System.Net.HttpStatusCode.OK)
                {
                    Cyvaro.FrameWork.LogManagement.LogManager.Trace("TrackServerConnector.TrackSelectedDevices", Cyvaro.FrameWork.LogManagement.TraceCategoryType.Error, "Failed to start drivers from remote server url=" + serviceprefix);
                    Cyvaro.FrameWork.LogManagement.LogManager.Trace("TrackServerConnector.TrackSelectedDevices", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "httpreturncode=" + response.HttpStatusCode);
                    Error = "Unable to start the device list for remote server. Error=" + response.ErrorMessage;
                    return false;
                }
                string xmldata = System.Text.ASCIIEncoding.ASCII.GetString(response.ResponseData);
                char[] chrslashrslashn = new char[] { '\r', '\n' };
                string xmldatastartchopped = xmldata.TrimStart(chrslashrslashn);
                string xmldataendchipped = xmldatastartchopped.TrimEnd(chrslashrslashn);
                // An empty reply after trimming returns false before any XML is read.
                if (xmldataendchipped == string.Empty)
                {
                    Error = "Start drivers on remote server response in empty";
                    return false;
                }
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;
                System.IO.StringReader reader = new System.IO.StringReader(xmldataendchipped);
                XmlReader xreader = XmlReader.Create(reader, settings);
                // The reply is read to its end, so malformed XML throws and the method returns
                // false; otherwise it returns true whatever the DeviceInfo elements hold.
                while (xreader.Read())
                {
                    if (xreader.Name == "DeviceInfo")
                    {
                        // ReadSubtree gives a reader limited to the current DeviceInfo element and
                        // its descendants.
                        XmlReader xrdevice = xreader.ReadSubtree();
                        while (xrdevice.Read())
                        {
                            if (xrdevice.NodeType == XmlNodeType.Text && xreader.Name == "ID")
                            {
                                string s = "Device = " + xrdevice.Value;
                                strb.Append(s);
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("TrackServerConnector.TrackSelectedDevices", ex);
                Error = "Failed to connect to remote server";
            }
            return false;
        }
        /// <summary>
        /// Posts one device's settings to PWTRestartTracking.PWT as a DEVICEINFO element under
        /// DeviceList. On success it returns true and puts the reply text in Error; the reply is
        /// not parsed as XML.
        /// </summary>
        public bool OnChangeDeviceProperty(DevicePrintQueue device, string TrackServerAddress, int ServerPort, out string Error)
        {
            Error = string.Empty;
            try
            {
                StringBuilder strBuilder = new StringBuilder();
                // Create an XmlWriter
                System.Xml.XmlWriter writer = XmlWriter.Create(strBuilder);
                writer.WriteStartDocument();
                writer.WriteStartElement("DeviceList");

                // DEVICEINFO is not closed explicitly; WriteEndDocument closes it and DeviceList
                // together.
                writer.WriteStartElement("DEVICEINFO");
                writer.WriteElementString("NAME", device.DeviceName);
                // Flag fields map 1 to "1" and any other value to "0", so a TrackingStatus of 2
                // goes out as "0"; the same holds for MonitorType and the three enable fields
                // below.
                writer.WriteElementString("ISTRACKING", device.TrackingStatus == 1 ? "1" : "0");
                writer.WriteElementString("ID", device.DeviceID);
                writer.WriteElementString("MTYPE", device.MonitorType == 1 ? "1" : "0");
                // DEFAULTMEDIA, ISMEDIAE, MEDIALIST, languagecaps and devicecaps are sent as fixed
                // values, not taken from the device.
                writer.WriteElementString("DEFAULTMEDIA", "");
                writer.WriteElementString("ISMEDIAE", "0");
                // ProcessFlags and Status are written as their ToString text, and Status goes out
                // under the DeleteStatus element name.
                writer.WriteElementString("PROCESSFLAGS", device.ProcessFlags.ToString());
                writer.WriteElementString("DeleteStatus", device.Status.ToString());
                writer.WriteElementString("MEDIALIST", "");
                writer.WriteElementString("enablefollowme", device.EnablePrintRetrieval == 1 ? "1" : "0");
                writer.WriteElementString("enablehostageprinting", device.EnablePrintValidation == 1 ? "1" : "0");
                writer.WriteElementString("enablerulesbasedprinting", device.EnablePrintingRules == 1 ? "1" : "0");
                writer.WriteElementString("languagecaps", "0");
                writer.WriteElementString("devicecaps", "0");
                writer.WriteEndDocument();
                writer.Flush();
                writer.Close();
                // Here the markers are padded with one CRLF pair on each side, not the two used by
                // TrackSelectedDevices.
                string data = "\r\n <!--DataRequestStart-->" + strBuilder.ToString() + "<!--DataRequestEnd--> \r\n";
                string serviceprefix = string.Format("http://{0}:{1}/PWTRestartTracking.PWT", TrackServerAddress, ServerPort);
                Cyvaro.FrameWork.MPTHTTPCleint httpclient = new Cyvaro.FrameWork.MPTHTTPCleint();
                httpclient.HTTPMethod = "POST";
                byte[] byreqdata = System.Text.UTF8Encoding.UTF8.GetBytes(data);

                Cyvaro.FrameWork.MPTHTTPCleint.MPTHTTPCleintResponse response = httpclient.SendRequest(serviceprefix, byreqdata);
                if (response == null || response.Status == false || response.HttpStatusCode != System.Net.HttpStatusCode.OK)
                {
                    Cyvaro.FrameWork.LogManagement.LogManager.Trace("TrackServerConnector.OnChangeDeviceProperty", Cyvaro.FrameWork.LogManagement.TraceCategoryType.Error, "Failed to start drivers from remote server url=" + serviceprefix);
                    Cyvaro.FrameWork.LogManagement.LogManager.Trace("TrackServerConnector.OnChangeDeviceProperty", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "httpreturncode=" + response.HttpStatusCode);
                    Error = "Unable to start the device list for remote server. Error=" + response.ErrorMessage;
                    return false;
                }
                string xmldata = System.Text.ASCIIEncoding.ASCII.GetString(response.ResponseData);
                char[] chrslashrslashn = new char[] { '\r', '\n' };
               
                string xmldatastartchopped = xmldata.TrimStart(chrslashrslashn);
                string xmldataendchipped = xmldatastartchopped.TrimEnd(chrslashrslashn);
                if (xmldataendchipped == string.Empty)
                {
                    Error = "Start drivers on remote server response is empty";
                    return false;
                }
                else
                {
                    // On success Error holds the whole reply as decoded, before the CR/LF
                    // trimming, so callers read the server's answer from it.
                    Error = xmldata;
                    return true;
                }
            }
            catch (Exception ex)
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("TrackServerConnector.OnChangeDeviceProperty", ex);
                Error = "Failed to connect to remote server";
            }
            return false;
        }
       
        /// <summary>
        /// Return codes are 0 when a Status element is found, 1 when the request fails, the reply
        /// is empty or an exception was thrown, and 2 when the reply has no Status element.
        /// </summary>
        public int  TestConnection(string TrackServerAddress, int ServerPort, out string Error)
        {
            Error = string.Empty;
            int conected = 2;
            int notconected = 1;
            int commservernameavailable = 0;

            try
            {
                // The status query names TSvr and CommSvr, and the POST body is zero bytes.
                string serviceprefix = string.Format("http://{0}:{1}/Req_SvrStatus.PWT?SvrStatus=TSvr;CommSvr;", TrackServerAddress, ServerPort);
                Cyvaro.FrameWork.MPTHTTPCleint httpclient = new Cyvaro.FrameWork.MPTHTTPCleint();
                httpclient.HTTPMethod = "POST";
                byte[] byreqdata = System.Text.UTF8Encoding.UTF8.GetBytes("");
                Cyvaro.FrameWork.MPTHTTPCleint.MPTHTTPCleintResponse response = httpclient.SendRequest(serviceprefix, byreqdata);
                // A failed request returns 1, as does an empty reply below.
                if (response == null || response.Status == false || response.HttpStatusCode != System.Net.HttpStatusCode.OK)
                {
                    Cyvaro.FrameWork.LogManagement.LogManager.Trace("TrackServerConnector.TestConnection", Cyvaro.FrameWork.LogManagement.TraceCategoryType.Error, "Failed to get status of remote server url=" + serviceprefix);
                    Cyvaro.FrameWork.LogManagement.LogManager.Trace("TrackServerConnector.TestConnection", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "httpreturncode=" + response.HttpStatusCode);
                    Error = "Failed to get status of remote serve. Error=" + response.ErrorMessage;
                    return notconected;
                }
                string xmldata = System.Text.ASCIIEncoding.ASCII.GetString(response.ResponseData);
                char[] chrslashrslashn = new char[] { '\r', '\n' };
                string xmldatastartchopped = xmldata.TrimStart(chrslashrslashn);
                string xmldataendchipped = xmldatastartchopped.TrimEnd(chrslashrslashn);
                if (xmldataendchipped == string.Empty)
                {
                    Error = "Remote server response in empty";
                    return notconected;
                }
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;
                System.IO.StringReader reader = new System.IO.StringReader(xmldataendchipped);
                XmlReader xreader = XmlReader.Create(reader, settings);
                // The first node named Status, of any node type, ends the walk with 0; for example
                // a reply whose root holds a Status child returns 0 as soon as that start tag is
                // read.
                while (xreader.Read())
                {
                    if (xreader.Name == "Status")
                    {
                        return commservernameavailable;
                    }
                }
            }
            catch (Exception ex)
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("TrackServerConnector.TestConnection",ex);
                Error = "Failed to connect to CommServer Error";
                return notconected;
            }
            // Reached only when the whole reply was read without meeting a Status node.
            return conected;
            
        }
        /// <summary>
        /// Sends the same Req_SvrStatus request as TestConnection, logs under the TestConnection
        /// source name, and maps the reply to the same codes: 0 when a Status node is found, 1 on a
        /// failed request, an empty reply or an exception, and 2 otherwise.
        /// </summary>
        public int StopTracking(string TrackServerAddress, int ServerPort, out string Error)
        {
            Error = string.Empty;
            int conected = 2;
            int notconected = 1;
            int commservernameavailable = 0;

            try
            {
                string serviceprefix = string.Format("http://{0}:{1}/Req_SvrStatus.PWT?SvrStatus=TSvr;CommSvr;", TrackServerAddress, ServerPort);
                Cyvaro.FrameWork.MPTHTTPCleint httpclient = new Cyvaro.FrameWork.MPTHTTPCleint();
                httpclient.HTTPMethod = "POST";
                byte[] byreqdata = System.Text.UTF8Encoding.UTF8.GetBytes("");
                Cyvaro.FrameWork.MPTHTTPCleint.MPTHTTPCleintResponse response = httpclient.SendRequest(serviceprefix, byreqdata);
                if (response == null || response.Status == false || response.HttpStatusCode != System.Net.HttpStatusCode.OK)
                {
                    Cyvaro.FrameWork.LogManagement.LogManager.Trace("TrackServerConnector.TestConnection", Cyvaro.FrameWork.LogManagement.TraceCategoryType.Error, "Failed to get status of remote server url=" + serviceprefix);
                    Cyvaro.FrameWork.LogManagement.LogManager.Trace("TrackServerConnector.TestConnection", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "httpreturncode=" + response.HttpStatusCode);
                    Error = "Failed to get status of remote serve. Error=" + response.ErrorMessage;
                    return notconected;
                }
                string xmldata = System.Text.ASCIIEncoding.ASCII.GetString(response.ResponseData);
                char[] chrslashrslashn = new char[] { '\r', '\n' };
                string xmldatastartchopped = xmldata.TrimStart(chrslashrslashn);
                string xmldataendchipped = xmldatastartchopped.TrimEnd(chrslashrslashn);
                // An empty reply after trimming returns 1 before any XML is read.
                if (xmldataendchipped == string.Empty)
                {
                    Error = "Remote server response in empty";
                    return notconected;
                }
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;
                System.IO.StringReader reader = new System.IO.StringReader(xmldataendchipped);
                XmlReader xreader = XmlReader.Create(reader, settings);
                while (xreader.Read())
                {
                    if (xreader.Name == "Status")
                    {
                        return commservernameavailable;
                    }
                }
            }
            catch (Exception ex)
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("TrackServerConnector.TestConnection", ex);
                Error = "Failed to connect to CommServer Error";
                return notconected;
            }
            // Reached only when the reply parsed to its end without a Status node.
            return conected;

        }
    }
}
