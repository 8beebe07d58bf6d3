/*
 * Registers and unregisters this workstation with a server over HTTP. Register first rebuilds the
 * workstation record from the local machine name, IP address, OS string, client port and logged-on
 * user. For a WCF server it posts that record as JSON and reads a status object back; for any
 * other type it posts an XML clientinfo request to the IISAPI endpoint and looks for "success" in
 * the reply. UnRegister always uses the IISAPI endpoint with a smaller XML request. Every path
 * logs exceptions and returns false instead of throwing.
 */
using System;
using System.Xml;
using System.Net;

using Cyvaro.FrameWork.LogManagement;
using Cyvaro.FrameWork;
using DalvoZa.Data.Contracts;
using DalvoZa.Common;

namespace DalvoZa.DataCache
{
    public class RegisterClient
    {
        /// <summary>
        /// The constructor overwrites the server address, port, type, app version and client port,
        /// so these initial values never reach the public methods.
        /// </summary>
        string _Server = string.Empty;
        int _ServerPort = 80;    

        EnumServerConnectionType _ServerType = EnumServerConnectionType.WCF;
        string _AppVersion = string.Empty;
        int _CleintPort = 9090;

        /// <summary>
        /// Register rebuilds this on each call through BuildWorkStationInfo. Both request builders
        /// read it, so it has to be built before either registration method runs.
        /// </summary>
        WorkStation _thisWorkStation = new WorkStation();

        public RegisterClient(string Server, int Port, EnumServerConnectionType serverType, string AppVersion, int ClientPort)
        {
            _Server = Server;
            _ServerPort = Port;
            _ServerType = serverType;
            _AppVersion = AppVersion;
            _CleintPort = ClientPort;
        }

        public bool UnRegister()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // Unlike the register request from BuildRequestXML, this root element carries no
                // type attribute.
                doc.LoadXml("<request></request>");

                XmlElement child = doc.CreateElement("clientinfo");
                doc.DocumentElement.AppendChild(child);
                XmlAttribute attr = doc.CreateAttribute("name");
                attr.Value = MPUtility.GetHostName();
                child.Attributes.Append(attr);

                attr = doc.CreateAttribute("ipaddress");
                attr.Value = MPUtility.GetHostIPAddress();
                child.Attributes.Append(attr);

                attr = doc.CreateAttribute("apptype");
                attr.Value = "1";
                child.Attributes.Append(attr);

                attr = doc.CreateAttribute("user");
                attr.Value = MPUtility.GetCurrentLoggedOnUserName();
                child.Attributes.Append(attr);

                string xml = doc.InnerXml;

                // Unregistering always goes to the IISAPI web service path, whatever _ServerType
                // holds.
                string _url = "http://" + _Server + ":" + _ServerPort.ToString() +
                    "/" + URI.URL_SERVICES_VD_PATH_IISAP +
                    "/" + URI.URL_WEBSERVICE_IISAPI_NAME +
                    "?" + URI.METHOD_UNREGISTERCLIENT_IISAPI;

                LogManager.Trace("Dc.unregistercleint", TraceCategoryType.Error, _url);

                MPTHTTPCleint client = new MPTHTTPCleint();
                client.HTTPMethod = "POST";

                byte[] requestData = System.Text.Encoding.UTF8.GetBytes(xml);

                // Content-Length comes from the UTF-8 byte count, not the character count; the two
                // differ when a host or user name has non-ASCII characters.
                if (requestData != null && requestData.Length > 0)
                {
                    client.AddRequestHeader("Content-Length", requestData.Length.ToString());
                }

                MPTHTTPCleint.MPTHTTPCleintResponse response = client.SendRequest(_url, requestData);

                // Any 200 reply with a body counts as success; its content is not checked.
                if (response != null && response.HttpStatusCode == HttpStatusCode.OK && response.ResponseData != null)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                LogManager.Trace("UnRegister", e);
            }

            return false;
        }

        public bool Register()
        {
            try
            {
                // Must run before the switch because both registration paths read
                // _thisWorkStation. Its exceptions are logged and swallowed, so registration can
                // go ahead with a partly filled record.
                BuildWorkStationInfo();

                // Only WCF takes the JSON path; every other connection type, including an
                // unrecognized value, uses IISAPI.
                switch (_ServerType)
                {
                    case EnumServerConnectionType.WCF:
                        return RegisterWithWCFServer();
                    default:
                        return RegisterWithIISAPIServer();
                }
            }
            catch (Exception e)
            {
                LogManager.Trace("RegisterClient.RegisterClient", e);
            }

            return false;
        }

        void BuildWorkStationInfo()
        {
            try
            {
                if (_thisWorkStation == null)
                {
                    _thisWorkStation = new WorkStation();
                }

                _thisWorkStation.Users.Clear();

                // A new WorkStation replaces the old one, so nothing from an earlier Register call
                // carries over, and the single user entry is the currently logged-on user.
                _thisWorkStation = new WorkStation();
                _thisWorkStation.IPAddress = MPUtility.GetHostIPAddress();
                // This name is sent as both the name and the macname attributes in the IISAPI
                // request.
                _thisWorkStation.MachineName = Dns.GetHostName();

                _thisWorkStation.OSInfo = MPUtility.GetOSVersionInfoString();
                _thisWorkStation.Flags = 0;
                _thisWorkStation.PopupPort = _CleintPort;
                _thisWorkStation.PopupStatus = (short)EnumPopupServiceStatus.Running;
                _thisWorkStation.PopupVersion = _AppVersion;
                _thisWorkStation.Status = 0;
                _thisWorkStation.TrackingStatus = 0;

                WorkStationUser user = new WorkStationUser();
                user.UserName = MPUtility.GetCurrentLoggedOnUserName();

                _thisWorkStation.Users.Add(user);
            }
            catch (Exception e)
            {
                LogManager.Trace("RegisterClient.BuildWorkStationInfo", e);
            }
        }
        bool RegisterWithIISAPIServer()
        {
            try
            {
                // If BuildRequestXML fails, it returns an empty string, so an empty body is posted
                // with no Content-Length header.
                string requestXml = BuildRequestXML();
                string _url = "http://" + _Server + ":" + _ServerPort.ToString() +
                    "/" + URI.URL_SERVICES_VD_PATH_IISAP +
                    "/" + URI.URL_WEBSERVICE_IISAPI_NAME +
                    "?" + URI.METHOD_REGISTERCLIENT_IISAPI;

                LogManager.Trace("Dc.Registerclient url", TraceCategoryType.Error, _url);

                MPTHTTPCleint client = new MPTHTTPCleint();
                client.HTTPMethod = "POST";

                byte[] requestData = System.Text.Encoding.UTF8.GetBytes(requestXml);

                if (requestData != null && requestData.Length > 0)
                {
                    client.AddRequestHeader("Content-Length", requestData.Length.ToString());
                }

                MPTHTTPCleint.MPTHTTPCleintResponse response = client.SendRequest(_url, requestData);

                if (response != null && response.HttpStatusCode == HttpStatusCode.OK && response.ResponseData != null)
                {
                    // The reply is decoded as ASCII. Any reply containing the text success counts
                    // as registered; anything else is logged and yields false.
                    string strResponseXml = System.Text.Encoding.ASCII.GetString(response.ResponseData);

                    if (strResponseXml.IndexOf("success") != -1)
                    {
                        return true;
                    }
                    else
                    {
                        LogManager.Trace("RegisterWithIISAPIServer", TraceCategoryType.Information, "responsexml=", strResponseXml);
                    }
                }
                else
                {
                    LogManager.Trace("RegisterWithIISAPIServer", TraceCategoryType.Error, "Failed to register");
                }
            }
            catch (Exception e)
            {
                LogManager.Trace("RegisterWithIISAPIServer", e);
            }

            return false;
        }

        string BuildRequestXML()
        {
            try
            {
                // Builds a request element with type="RegisterClient" and one clientinfo child.
                // Its attributes carry the workstation name, IP, client port, user, OS, app
                // version, flags and app key.
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<request></request>");

                XmlAttribute attr = doc.CreateAttribute("type");
                attr.Value = "RegisterClient";
                doc.DocumentElement.Attributes.Append(attr);

                XmlElement child = doc.CreateElement("clientinfo");
                doc.DocumentElement.AppendChild(child);
                attr = doc.CreateAttribute("name");
                attr.Value = _thisWorkStation.MachineName;
                child.Attributes.Append(attr);

                attr = doc.CreateAttribute("ipaddress");
                attr.Value = _thisWorkStation.IPAddress;
                child.Attributes.Append(attr);

                attr = doc.CreateAttribute("port");
                attr.Value = _CleintPort.ToString();
                child.Attributes.Append(attr);

                attr = doc.CreateAttribute("user");
                // The user is read again from MPUtility, not from the workstation record's Users
                // list.
                attr.Value = MPUtility.GetCurrentLoggedOnUserName();
                child.Attributes.Append(attr);

                attr = doc.CreateAttribute("type");
                attr.Value = "1";
                child.Attributes.Append(attr);

                attr = doc.CreateAttribute("type");
                attr.Value = "1";
                child.Attributes.Append(attr);

                attr = doc.CreateAttribute("os");
                attr.Value = MPUtility.GetOSVersionInfoString();
                child.Attributes.Append(attr);

                attr = doc.CreateAttribute("version");
                attr.Value = _AppVersion;
                child.Attributes.Append(attr);

                attr = doc.CreateAttribute("macname");
                attr.Value = _thisWorkStation.MachineName;
                child.Attributes.Append(attr);
                attr = doc.CreateAttribute("flags");
                attr.Value = _thisWorkStation.Flags.ToString();
                child.Attributes.Append(attr);

                attr = doc.CreateAttribute("appkey");
                attr.Value = URI.PopupAppKey;
                child.Attributes.Append(attr);
                return doc.InnerXml;
            }
            catch (Exception ex)
            {
                LogManager.Trace("BuildRequestXML", ex);
            }

            return string.Empty;
        }

        #region UseWCFForComunication

        bool RegisterWithWCFServer()
        {
            bool bRet = false;

            try
            {
                // The WCF path uses the service and method as URL path segments instead of a query
                // string.
                string _url = "http://" + _Server + ":" + _ServerPort.ToString() +
                    "/" + URI.URL_SERVICES_VD_PATH_WCF +
                    "/" + URI.URL_REGISTRATION_SERVICE_NAME +
                    "/" + URI.METHOD_REGISTER;

                // The whole workstation record, including its Users list, is serialized to JSON as
                // the body.
                string strRequest = JSONHelper.Serialize<WorkStation>(_thisWorkStation);
                MPTHTTPCleint client = new MPTHTTPCleint();
                client.AddRequestHeader("Content-Type", "application/x-www-form-urlencoded");
	            byte[] bytesContent = System.Text.Encoding.UTF8.GetBytes(strRequest);                                
                
				MPTHTTPCleint.MPTHTTPCleintResponse response = client.SendRequest(_url, bytesContent);
                
                // The client status, HTTP 200 and a non-empty body are all required before
                // parsing; otherwise bRet stays false and nothing is logged.
                if (response != null && response.Status && response.HttpStatusCode == HttpStatusCode.OK && response.ResponseData != null && response.ResponseData.Length > 0)
                {
				    string strResponse = System.Text.Encoding.ASCII.GetString(response.ResponseData);
				    ResponseStatus responseStatus = JSONHelper.Deserialize<ResponseStatus>(strResponse);

				    if (responseStatus != null)
				    {
					    // The server's own Status flag decides the result; a reply that
					    // deserializes to null leaves bRet false.
					    bRet = responseStatus.Status;
					    if (!bRet)
					    {
						    LogManager.Trace("RegisterWithWCFServer", TraceCategoryType.Error, "Failed to Register cleint erro=", response.ErrorMessage);
					    }
				    }
                }
            }
            catch (Exception e)
            {
                LogManager.Trace("RegisterClient.RegisterWithWCFServer", e);
            }

            return bRet;
        }

        #endregion
    }
}
