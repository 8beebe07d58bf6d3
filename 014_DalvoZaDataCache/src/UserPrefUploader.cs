/*
 * Serializes a user's preferences into an XML set-preferences request, POSTs it over HTTP and
 * reads a status back from the reply. Upload drives the whole path: BuildURL picks the endpoint
 * from the server type given to the constructor, BuildRequestXML writes the request from the
 * UserPreferences plus the stored user, version and client port, and BuildResponse decides success
 * from the reply. Each section after the server block is written only when its matching flag in
 * userpref.Flags is set. Every stage catches its own exceptions, logs them and reports failure as
 * an empty string or false rather than throwing.
 */
using System;
using System.Text;
using DalvoZa.Common;
using System.Xml;
using Cyvaro.FrameWork.LogManagement;
using System.Net;
using System.IO;
using Cyvaro.FrameWork;

namespace DalvoZa.DataCache
{
    /// <summary>
    /// Holds connection and identity settings fixed at construction, so one instance can upload any
    /// number of preference sets for the same user and client.
    /// </summary>
    public class UserPrefUploader
    {
        /// <summary>
        /// The WCF start value is always overwritten by the constructor; only IISAPI produces a URL
        /// in BuildURL.
        /// </summary>
        private EnumServerConnectionType _serverType = EnumServerConnectionType.WCF;
        private string _server = string.Empty;
        private int _serverPort = 80;
        private string _user = string.Empty;
        private string _AppVersion = string.Empty;
        /// <summary>
        /// Reported to the server in the clientport attribute, alongside the host name and IP that
        /// BuildRequestXML looks up on each call.
        /// </summary>
        private int _clientPort = 9090;
        public UserPrefUploader(EnumServerConnectionType serverType, string server, int serverPort, string strUser, string AppVersion, int ClientPort)
        {

            this._serverType = serverType;
            this._server = server;
            this._serverPort = serverPort;
            this._user = strUser;
            this._AppVersion = AppVersion;
            this._clientPort = ClientPort;
        }

        /// <summary>
        /// Returns the whole request document as a string, or string.Empty if any step throws;
        /// Upload still sends that empty result as the body.
        /// </summary>
        private string BuildRequestXML(UserPreferences userpref)
        {
            string strReq = string.Empty;
            try
            {
                StringBuilder sb = new StringBuilder();
                // When an XmlWriter writes to a TextWriter, the declaration takes its encoding
                // name from that writer rather than from settings.Encoding, so the writer is given
                // UTF-8 here as well.
                StringWriterWithEncoding sw = new StringWriterWithEncoding(sb, Encoding.UTF8);
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.Encoding = Encoding.UTF8;
                // Keeps w.Close from closing sw, so the StringBuilder can still be read
                // afterwards.
                settings.CloseOutput = false;
                // Characters that are invalid in XML make the writer throw, which sends control to
                // the catch and yields an empty request.
                settings.CheckCharacters = true;
                XmlWriter w = XmlTextWriter.Create(sw, settings);
               

                w.WriteStartDocument();
                // Root element carries the caller's identity; user_preferences nests inside it,
                // and all optional sections nest inside user_preferences in a fixed order.
                w.WriteStartElement("set_preferences_request");
                w.WriteAttributeString("appname", "DalvoZa Popup");
                w.WriteAttributeString("version", this._AppVersion);
                w.WriteAttributeString("username", this._user);
                w.WriteAttributeString("clientname", Dns.GetHostName());
                w.WriteAttributeString("clientport", this._clientPort.ToString());
                w.WriteAttributeString("clientip", MPUtility.GetHostIPAddress());
                w.WriteStartElement("user_preferences");

                // UserDetails is read here even when UserDetailsFlag is false, so a null
                // UserDetails throws and the method returns an empty string.
                w.WriteAttributeString("name", userpref.UserDetails.UserName);
                w.WriteStartElement("server");
                w.WriteAttributeString("name", userpref.ServerName);
                w.WriteAttributeString("ip", userpref.ServerIP);
                w.WriteAttributeString("fqdn", userpref.ServerFQDN);
                w.WriteAttributeString("port", userpref.ServerPort.ToString());
                w.WriteEndElement();
                

               
                #region REGION_USER_DETSAILS
                // Each flag check gates one section; when a flag is off, its element is left out
                // entirely rather than written empty.
                if (userpref.Flags.UserDetailsFlag == true)
                {
                    w.WriteStartElement("userdetails");
                    w.WriteAttributeString("dbid", userpref.UserDetails.DatabaseID);
                    w.WriteAttributeString("domain", userpref.UserDetails.DomainName);
                    w.WriteAttributeString("firstname", userpref.UserDetails.FirstName);
                    w.WriteAttributeString("lastname", userpref.UserDetails.LastName);
                    w.WriteAttributeString("email", userpref.UserDetails.Email);
                    w.WriteAttributeString("groupname", userpref.UserDetails.GroupName);
                    w.WriteAttributeString("groupid", userpref.UserDetails.GroupID);
                    w.WriteAttributeString("permission_device", userpref.UserDetails.DevicePermissions.ToString());
                    w.WriteAttributeString("permission_printrelease", userpref.UserDetails.PrintReleasePermissions.ToString());
                    w.WriteAttributeString("pin", userpref.UserDetails.PIN);
                    w.WriteAttributeString("password", userpref.UserDetails.Password);

                    //department list
                    foreach (string deptId in userpref.UserDetails.Departments.Keys)
                    {
                        // One department element per dictionary entry: the entry's key becomes id,
                        // and its value, cast to string, becomes name.
                        w.WriteStartElement("department");
                        string deptName = ((string)userpref.UserDetails.Departments[deptId]);
                        w.WriteAttributeString("name", deptName);
                        w.WriteAttributeString("id", deptId);
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                #endregion REGION_USER_DETSAILS
                #region REGION_APL
                if (userpref.Flags.AccessPoliciesFlag == true)
                {
                    w.WriteStartElement("apl");
                    w.WriteAttributeString("key", userpref.APL.APLKey.ToString());
                    // Each access-policy entry becomes an item holding its field id, value and
                    // access type, using the same entries DataCacheParser.ApplyAPL filters billing
                    // values with.
                    foreach (AplEntry ent in userpref.APL.AplList)
                    {
                        w.WriteStartElement("item");
                        w.WriteAttributeString("type", ent.FieldID);
                        w.WriteAttributeString("value", ent.Value.ToString());
                        w.WriteAttributeString("access", ent.AccessType.ToString());
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
               
                #endregion REGION_APL
                if (userpref.Flags.PopupPreferencesFlag == true)
                {
                    w.WriteStartElement("popup_preferences");


                    w.WriteStartElement("billing");
                    // Billing items are written as key/value pairs, with each value converted by
                    // ToString.
                    foreach (string name in userpref.DisplayPreferences.BillingItemsDisplayPreference.Keys)
                    {
                        w.WriteStartElement("item");
                        w.WriteAttributeString("key", name);
                        w.WriteAttributeString("value", userpref.DisplayPreferences.BillingItemsDisplayPreference[name].ToString());
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();//billing

                    w.WriteStartElement("popup");
                    //0-None, 1-leftTop, 2-RightTop, 3-LeftBottom, 4-RightBottom
                    int position = 0;
                    // Maps the enum onto the numeric codes listed above, e.g. RightTop gives 2; a
                    // Position matching none of the five checks stays 0.
                    if (EnumPopupPosition.LeftBotton == userpref.DisplayPreferences.Position)
                        position = 3;
                    if (EnumPopupPosition.RightTop == userpref.DisplayPreferences.Position)
                        position = 2;
                    if (EnumPopupPosition.LeftTop == userpref.DisplayPreferences.Position)
                        position = 1;
                    if (EnumPopupPosition.RightBottom== userpref.DisplayPreferences.Position)
                        position = 4;
                    if (EnumPopupPosition.None== userpref.DisplayPreferences.Position)
                        position = 0;
                    w.WriteAttributeString("position", position.ToString());
                    // Booleans go out as "1" or "0", the same convention used by the mfp_access
                    // and favourites sections.
                    w.WriteAttributeString("autoselectlastinfo", userpref.DisplayPreferences.AutoSelectLastBillingInfo ? "1" : "0");
                    w.WriteAttributeString("dontshowballontips", userpref.DisplayPreferences.DonotShowBallonTips ? "1" : "0");
                    w.WriteAttributeString("showonlyfavourites", userpref.DisplayPreferences.ShowOnlyFavourites ? "1" : "0");
                    w.WriteAttributeString("limitlisttodepartment", userpref.DisplayPreferences.LimitListToDepartments ? "1" : "0");
                    w.WriteEndElement();
                
                    
                    w.WriteEndElement();
                }

              

               
                // Eight allow_* attributes, each "1" or "0", one per MFP function.
                if (userpref.Flags.MfpAccessPreferencesFlag == true)
                {
                    w.WriteStartElement("mfp_access");
                    w.WriteAttributeString("allow_print", userpref.MFPAccess.MfpAccessAllowPrint ? "1" : "0");
                    w.WriteAttributeString("allow_copy", userpref.MFPAccess.MfpAccessAllowCopy ? "1" : "0");
                    w.WriteAttributeString("allow_scan", userpref.MFPAccess.MfpAccessAllowScan ? "1" : "0");
                    w.WriteAttributeString("allow_fax", userpref.MFPAccess.MfpAccessAllowFax ? "1" : "0");
                    w.WriteAttributeString("allow_docstore", userpref.MFPAccess.MfpAccessAllowDocStore ? "1" : "0");
                    w.WriteAttributeString("allow_colorprint", userpref.MFPAccess.MfpAccessAllowColorPrint ? "1" : "0");
                    w.WriteAttributeString("allow_bwprint", userpref.MFPAccess.MfpAccessAllowBWPrint ? "1" : "0");
                    w.WriteAttributeString("allow_duplex", userpref.MFPAccess.MfpAccessAllowDuplex ? "1" : "0");
                    w.WriteEndElement();
                }

              
                // Each balance is written through ToString, so its text follows that type's
                // default formatting.
                if (userpref.Flags.UserBalancesFlag == true)
                {
                    w.WriteStartElement("credit_balance");
                    w.WriteAttributeString("print_balance", userpref.UserCreditBalances.PrintCreditBalance.ToString());
                    w.WriteAttributeString("copy_balance", userpref.UserCreditBalances.CopyCreditBalance.ToString());
                    w.WriteAttributeString("scan_balance", userpref.UserCreditBalances.ScanCreditBalance.ToString());
                    w.WriteEndElement();
                }
               
                if (userpref.Flags.FavoriteProjectsFlag == true)
                {
                    w.WriteStartElement("favourites");
                    foreach (int key in userpref.Favourites.FavouritesList.Keys)
                    {
                        UserFavouritesItem item = userpref.Favourites.FavouritesList[key];
                        // Only favourites with IsChanged set are sent, so the favourites element
                        // can be empty when the flag is on but nothing changed.
                        if (item.IsChanged==false)
                        {
                            continue;
                        }
                        w.WriteStartElement("item");
                        w.WriteAttributeString("id", item.FavID);
                        w.WriteAttributeString("type", item.FavType.ToString());
                        w.WriteAttributeString("isfavourite", item.IsFavourite ? "1" : "0");
                        w.WriteAttributeString("ordinal", item.OrdinalNumber.ToString());

                        w.WriteAttributeString("createutc", item.LastCerateUTC.ToString());
                        w.WriteAttributeString("action", item.action);
                        // Each billing field of the favourite becomes a nested field element
                        // holding its id and value.
                        foreach (string key2 in item.BillingFields.Keys)
                        {
                            w.WriteStartElement("field");
                            w.WriteAttributeString("id", key2);
                            w.WriteAttributeString("value", item.BillingFields[key2]);
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }

                    w.WriteEndElement();//favourites
                }

                // Closes user_preferences; the next end tag closes set_preferences_request.
                w.WriteEndElement();//	</user_preferences>

                w.WriteEndElement();

                w.WriteEndDocument();
                // Close flushes the writer's buffer into sb; reading sb before this point could
                // miss the tail of the document.
                w.Close();
               strReq = sb.ToString();
                

            }
            catch (Exception exp)
            {
                // Any failure while building is logged, and the caller gets string.Empty instead
                // of an exception.
                LogManager.Trace("BuildRequestXML", exp);
                return string.Empty;
            }
            return strReq;

        }
        /// <summary>
        /// Builds the endpoint from the server type; only IISAPI is handled, and any other type
        /// throws, which Upload turns into false.
        /// </summary>
        private string BuildURL()
        {
            string serverurl = string.Empty;
            switch (this._serverType)
            {
                case EnumServerConnectionType.IISAPI:
                    {
                        serverurl = @"http://" + this._server + @":" + this._serverPort.ToString() + @"/" + DalvoZa.Common.URI.URL_SERVICES_VD_PATH_IISAP + @"/" + DalvoZa.Common.URI.URL_WEBSERVICE_IISAPI_NAME + @"?" + DalvoZa.Common.URI.METHOD_SET_USERPREFERENCES;
                        break;
                    }
                default:
                    throw new Exception("not implemeneted");
            }
            return serverurl;
        }
        /// <summary>
        /// Returns true only when the server answers 200 with a body whose response element has
        /// status "1"; every other outcome, including exceptions from BuildURL, returns false.
        /// </summary>
        public bool Upload(ref UserPreferences pref)
        {
            try
            {
                string strurl = BuildURL();
                string strReq = BuildRequestXML(pref);

                MPTHTTPCleint client = new MPTHTTPCleint();
                client.HTTPMethod = "POST";
                // An empty request string encodes to zero bytes, so no Content-Length header is
                // added, yet the POST is still sent.
                byte[] payloadbytes = Encoding.UTF8.GetBytes(strReq);
                if (payloadbytes != null && payloadbytes.Length > 0)
                {
                    client.AddRequestHeader("Content-Length", payloadbytes.Length.ToString());
                }
                MPTHTTPCleint.MPTHTTPCleintResponse response;

                   response = client.SendRequest(strurl, payloadbytes);
                // All three conditions must hold before the body is parsed; a non-200 status or a
                // missing body is logged against the user and reported as false.
                if (response != null && response.HttpStatusCode == HttpStatusCode.OK && response.ResponseData != null)
                {
                    return BuildResponse(response);
                }
                else
                {
                    LogManager.Trace("Upload.Preferences", TraceCategoryType.DataFlow, "Failed to Upload the fav for user=" + this._user);
                }
                return false;
            }
            catch (Exception exp)
            {
                LogManager.Trace("Upload", exp);
                return false;
            }
        }
        /// <summary>
        /// Scans the reply for a response element and treats status "1" as success.
        /// </summary>
        private bool BuildResponse(MPTHTTPCleint.MPTHTTPCleintResponse response)
        {
            try
            {
                // The reply is decoded as ASCII, so any byte above 0x7F comes out as '?' in
                // strResp.
                string strResp = Encoding.ASCII.GetString(response.ResponseData);


                StringReader oreader = new StringReader(strResp);
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;
                XmlReader creader = XmlReader.Create(oreader);
               
                while (creader.Read())
                {
                    // Matches by element name at any depth; a response with a missing or empty
                    // status is skipped and scanning goes on.
                    if (creader.NodeType == XmlNodeType.Element && creader.Name == "response")
                    {
                        string status = creader.GetAttribute("status");
                        if (!string.IsNullOrEmpty(status))
                        {
                            if (status == "1")
                            {
                                return true;
                            }
                            else
                            {
                                // A status other than "1" is logged, but the loop keeps reading,
                                // so a later response element with "1" can still return true.
                                LogManager.Trace("Fav_upload", TraceCategoryType.Error, "fav upload failed error =" + strResp);
                            }
                        }


                    }
                }
                // Reached when the document ends without any response element whose status is "1".
                LogManager.Trace("Fav_download", TraceCategoryType.Error, "fav upload failed error =" + strResp);

            }
            catch (Exception exp)
            {
                // Malformed XML lands here; the method then falls through to return false.
                LogManager.Trace("BuildResponse", exp);
            }
            return false;
        }
    }
}
