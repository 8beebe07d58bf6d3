/*
 * Checks an e-mail and PIN against the server and turns its XML reply into an
 * AuthenticateUserResponse. AuthenticateEmail gets the endpoint from BuildURL, which supports only
 * the IISAPI connection type, writes the request document with BuildRequestXML and posts it
 * through MPTHTTPCleint. BuildResponse reads the reply and fills the returned object. It also sets
 * the public status, logonuser and DeviceOpControl properties on this instance, so those hold
 * meaningful values only after a call and describe the last response parsed.
 */
using System;
using System.Text;
using System.Net;

using System.Xml;
using System.IO;

using Cyvaro.FrameWork;
using Cyvaro.FrameWork.LogManagement;


using DalvoZa.Data;
using DalvoZa.Common;
namespace DalvoZa.DataCache
{
    public class AuthenticateUser
    {
        EnumServerConnectionType _serverType = EnumServerConnectionType.WCF;
        string _server = string.Empty;
        int _serverPort = 80;
        public AuthenticateUser(EnumServerConnectionType serverType, string server, int serverPort)
        {
            _serverType = serverType;
            _server = server;
            _serverPort = serverPort;
        }

        /// <summary>
        /// True only after a response whose reply status was exactly "success". It is reset to
        /// false at the start of each BuildResponse.
        /// </summary>
        public bool status
        {
            get;
            set;
        }
        /// <summary>
        /// Not cleared between calls, so a reply without a logonuser element leaves the value from
        /// an earlier response.
        /// </summary>
        public string logonuser
        {
            get;
            set;
        }
        /// <summary>
        /// Taken from the user element's dctrl attribute; a missing attribute converts to 0. Like
        /// logonuser, it is not cleared between calls.
        /// </summary>
        public int DeviceOpControl
        {
            get;
            set;
        }
        /// <summary>
        /// Writes an XML declaration followed by an abacus element that holds one authenticate
        /// element with type "EML" and the user and pin attributes. The writer escapes the
        /// attribute values. Returns an empty string if writing fails.
        /// </summary>
        string BuildRequestXML(string sEmail, string sPassword)
        {
            string xml = string.Empty;
            try
            {
                StringBuilder sb = new StringBuilder();
                StringWriterWithEncoding stringWriter = new StringWriterWithEncoding(sb, Encoding.UTF8);
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.Encoding = Encoding.UTF8;
                settings.CloseOutput = false;
                settings.CheckCharacters = true;
                // Because the writer targets a TextWriter, the encoding named in the declaration
                // comes from that writer rather than from settings.Encoding.
                XmlWriter xmlWriter = XmlWriter.Create(stringWriter, settings);
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteStartElement("abacus");
                xmlWriter.WriteStartElement("authenticate");
                xmlWriter.WriteAttributeString("type", "EML");
                xmlWriter.WriteAttributeString("user", sEmail);
                xmlWriter.WriteAttributeString("pin", sPassword);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
                // Close flushes the buffered output into sb; reading sb before this would give
                // incomplete XML. CloseOutput is false, so only the XmlWriter is closed.
                xmlWriter.Close();
                return sb.ToString();
            }
            catch (Exception ex)
            {
                LogManager.Trace("BuildRequestXML", ex);
            }
            return xml;

        }

        /// <summary>
        /// Only IISAPI has a URL. Any other type throws, and AuthenticateEmail catches that and
        /// returns null.
        /// </summary>
        string BuildURL()
        {
            string strURL = string.Empty;
            switch (_serverType)
            {
                case EnumServerConnectionType.IISAPI:
                    strURL = "http://" + _server + ":" + _serverPort.ToString() + "/" + URI.URL_SERVICES_VD_PATH_IISAP + "/" + URI.URL_WEBSERVICE_IISAPI_NAME + "?" + URI.METHOD_AUTHENTICATEUSER_IISAPI;
                    break;
                default:
                    throw new Exception("not implemeneted");
            }
            return strURL;
        }

        /// <summary>
        /// Returns the parsed response only when the server answers 200 with a body and the reply
        /// reports success. A missing response, another HTTP status, an unsupported server type or
        /// an exception all give null.
        /// </summary>
        public DalvoZa.Common.PopupApplication.AuthenticateUserResponse AuthenticateEmail(string sEmail, string sPassword)
        {
            try
            {
                string strURL = BuildURL();
                string xmlRequest = BuildRequestXML(sEmail, sPassword);
                Cyvaro.FrameWork.MPTHTTPCleint httpClient = new MPTHTTPCleint();
                httpClient.HTTPMethod = "POST";

                byte[] requestBytes = Encoding.UTF8.GetBytes(xmlRequest);
                // An empty request, which is what a failed BuildRequestXML produces, is still
                // sent, but without a Content-Length header.
                if (requestBytes != null && requestBytes.Length > 0)
                {
                    httpClient.AddRequestHeader("Content-Length", requestBytes.Length.ToString());
                }
                MPTHTTPCleint.MPTHTTPCleintResponse response = httpClient.SendRequest(strURL, requestBytes);
                if (response != null && response.HttpStatusCode == HttpStatusCode.OK && response.ResponseData != null)
                {
                    return BuildResponse(response);
                }
                else
                {
                    LogManager.Trace("AuthenticateUser.AuthenticateEmail", TraceCategoryType.General, "Failed to AuthenticateUser Email="+sEmail);
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("AuthenticateUser", ex);
            }

        return null;

        }

        /// <summary>
        /// Decodes the body as ASCII, so bytes above 127 become '?'. Unlike the activity download,
        /// the "success" check here is case-sensitive. If Convert.ToInt32 throws on a non-numeric
        /// dctrl, the catch ends the scan. The object is still returned if status was already true,
        /// holding only the fields read before that point (name, pin, email and card ID).
        /// </summary>
        private DalvoZa.Common.PopupApplication.AuthenticateUserResponse BuildResponse(MPTHTTPCleint.MPTHTTPCleintResponse response)
        {
            status = false;
            DalvoZa.Common.PopupApplication.AuthenticateUserResponse obj=new DalvoZa.Common.PopupApplication.AuthenticateUserResponse();
            try
            {
                string xmlResponse = Encoding.ASCII.GetString(response.ResponseData);


                System.IO.StringReader stringReader = new System.IO.StringReader(xmlResponse);
                System.Xml.XmlReaderSettings xmlReaderSettings = new System.Xml.XmlReaderSettings();
                xmlReaderSettings.IgnoreComments = true;
                xmlReaderSettings.IgnoreWhitespace = true;
                XmlReader xmlReader = System.Xml.XmlReader.Create(stringReader);
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "reply")
                    {


                        string temp = xmlReader.GetAttribute("status");
                        if (!string.IsNullOrEmpty(temp) && temp.CompareTo("success") == 0)
                        {
                            status = true;
                        }
                    }

                    if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "logonuser")
                    {
                        // ReadString returns the element's text content and moves the reader
                        // forward.
                        logonuser = xmlReader.ReadString();
                    }

                    if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "user")
                    {
                        obj.UserName = xmlReader.GetAttribute("name");
                        obj.Pin=xmlReader.GetAttribute("pin");
                        obj.Email=xmlReader.GetAttribute("email");
                        obj.CardID = xmlReader.GetAttribute("cardid");
                        DeviceOpControl=Convert.ToInt32(xmlReader.GetAttribute("dctrl"));
                        obj.Firstname = xmlReader.GetAttribute("fname");
                        obj.LastName = xmlReader.GetAttribute("lname");

                    }
                }

        LogManager.Trace("AuthenticateUser.BuildResponse", TraceCategoryType.Transactional, "AuthenticateUser response length=" + xmlResponse.Length);

            }
            catch (Exception ex)
            {
                LogManager.Trace("AuthenticateUser.BuildResponse", ex);
            }


            // A user element inside a failed reply is discarded; the object is returned only when
            // status was set to true.
            if (status == false)
            {
                return null;
            }

            return obj;
        }
    }
}
