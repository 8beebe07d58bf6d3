/*
 * Downloads a data cache over plain HTTP POST and turns the reply into a DataCache object.
 * Download and DownloadForRemoteServer each build a query URL and send an empty-body POST that
 * asks for a compressed reply. They pass the response to a header-reading step, which returns
 * early unless the UpdateAvailable header is "1". Otherwise the body is written to a per-server,
 * per-user file in the settings' temp folder, unzipped to a matching .xml file when DataCompressed
 * is "1", and read by a DataCacheParser3x or DataCacheParser4x chosen by the configured server
 * type. The local path also starts a customer logo download using a size taken from a header; the
 * remote path first fetches an AccessPolicy from that server's user preferences.
 */
namespace DalvoZa.DataCache
{
    #region Assemeblies

    using System;
    using System.Net;
    using System.IO;
    using System.Xml;

    using ICSharpCode.SharpZipLib.Zip;

    using DalvoZa.Common;
    using DalvoZa.Common.PopupApplication;

    using DalvoZa.PluginManagement;

    using Cyvaro.FrameWork;
    using Cyvaro.FrameWork.LogManagement;
    #endregion

    /// <summary>
    /// Relies on the _AppSettings and _CallbackHandler fields of CacheDownloaderBase. Each public
    /// download creates its own HTTP client, so no connection object is shared between calls.
    /// </summary>
    class CacheDownloaderIISAPI : CacheDownloaderBase
    {
        /// <summary>
        /// Header names used by requests and replies: DataCacheCompress and DataCacheVer are sent,
        /// and the other five are read from the reply. UpdateAvailable and DataCompressed count as
        /// set only when their value is exactly "1".
        /// </summary>
        public static string HTTP_HEADER_COMPRESS_DATACACHE = "DataCacheCompress";
        public static string HTTP_HEADER_DATACACHE_VER = "DataCacheVer";
        public static string HTTP_HEADER_UPDATE_AVALIBLE = "UpdateAvailable";
        public static string HTTP_HEADER_CACHE_COMPRESSED = "DataCompressed";
        public static string HTTP_HEADER_APLREF = "APLRef";
        public static string HTTP_HEADER_UGREF = "UDRef";
        public static string HTTP_HEADER_LOGO_SIZE = "logo_size";

        /// <summary>
        /// Each read of the zip stream fills at most this many bytes, so a 10000-byte entry needs
        /// at least three writes, for example 4096, 4096 and 1808 bytes.
        /// </summary>
        private const int g_nBufferSize = 4096;

        public CacheDownloaderIISAPI(IApplicationSettings settings, IDataCacheCallbackHandler callbackhandler)
            : base(settings, callbackhandler)
        {

        }

        #region Download

        /// <summary>
        /// Requests the cache for the configured server and returns the status from
        /// ParseAndBuildDataCache. newCache stays null unless parsing succeeds. Any exception from
        /// building the URL or sending the request is logged and reported as UnknowError.
        /// </summary>
        public override DataCacheDownloadStatus Download(out DataCache newCache)
        {

            newCache = null;
            try
            {
                string strURL = BuildURL();

                LogManager.TraceEx("Dc.Downlad url", strURL);

                MPTHTTPCleint m_client = new MPTHTTPCleint();
                m_client.HTTPMethod = "POST";
                m_client.UseSSL = false;
                // The POST carries no body, since SendRequest gets null, so the length is declared
                // as zero. The compress header asks for a zipped reply, and the version header
                // sends the locally held cache version.
                m_client.AddRequestHeader("Content-Length", "0");
                m_client.AddRequestHeader(CacheDownloaderIISAPI.HTTP_HEADER_COMPRESS_DATACACHE, "1");
                m_client.AddRequestHeader(CacheDownloaderIISAPI.HTTP_HEADER_DATACACHE_VER, _AppSettings.GetDataCacheVersion());
                // The response goes straight to parsing. A null response ends there as
                // UnknowError.
                MPTHTTPCleint.MPTHTTPCleintResponse response = m_client.SendRequest(strURL, null);
                return ParseAndBuildDataCache(response, out newCache);

            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DownloadCache", ex);

            }
            return DataCacheDownloadStatus.UnknowError;
        }

      

        /// <summary>
        /// Passes the size read from the logo_size header to CustomerLogoHandler. It runs from the
        /// finally block of ParseAndBuildDataCache, so it is reached even when no update is
        /// available or parsing fails. Its own failures are logged and never change the download
        /// status.
        /// </summary>
        private void CheckForDownloadCustomerLogo(long nSize)
        {
            try
            {

                CustomerLogoHandler logoHandler = new CustomerLogoHandler(_AppSettings);
                logoHandler.DownloadLogo(nSize);

            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DownloadCustomerLogo", ex);
            }
        }
        /// <summary>
        /// Reads the reply headers, reports them to the callback, and stores and parses the body
        /// only when an update is flagged. A 200 reply whose UpdateAvailable is not "1" gives
        /// NoUpdateAvailable. A missing or empty body, or a failed file write, gives
        /// FailedtoParseCache. A 410 Gone reply gives FailedToConnectServer. A null response, any
        /// other status or an exception gives UnknowError.
        /// </summary>
        private DataCacheDownloadStatus ParseAndBuildDataCache(MPTHTTPCleint.MPTHTTPCleintResponse oresponse, out DataCache dc)
        {
            dc = null;

            bool bUpdateAvailable = false;
            bool bIsCompressed = false;

            System.String strAPLRef = string.Empty;
            System.String strUGRef = string.Empty;
            System.String strDCVer = string.Empty;
            // Stays 0 when the logo_size header is missing, empty or not a number, and that value
            // is still passed to the logo step in the finally block.
            long nLogoSize = 0;

            try
            {
                if (oresponse != null && oresponse.HttpStatusCode == HttpStatusCode.OK)
                {
                    //Check The Headers
                    if (oresponse.Headers != null)
                    {
                        if (oresponse.Headers[HTTP_HEADER_UPDATE_AVALIBLE] != null
                            && oresponse.Headers[HTTP_HEADER_UPDATE_AVALIBLE].ToString() == "1")
                        {
                            bUpdateAvailable = true;
                        }

                        if (oresponse.Headers[HTTP_HEADER_CACHE_COMPRESSED] != null
                            && oresponse.Headers[HTTP_HEADER_CACHE_COMPRESSED].ToString() == "1")
                        {
                            bIsCompressed = true;
                        }
                        if (oresponse.Headers[CacheDownloaderIISAPI.HTTP_HEADER_APLREF] != null)
                        {
                            strAPLRef = oresponse.Headers[CacheDownloaderIISAPI.HTTP_HEADER_APLREF].ToString();
                        }
                        if (oresponse.Headers[CacheDownloaderIISAPI.HTTP_HEADER_UGREF] != null)
                        {
                            strUGRef = oresponse.Headers[CacheDownloaderIISAPI.HTTP_HEADER_UGREF].ToString();
                        }
                        if (oresponse.Headers[CacheDownloaderIISAPI.HTTP_HEADER_LOGO_SIZE] != null)
                        {
                            string logo_size = oresponse.Headers[CacheDownloaderIISAPI.HTTP_HEADER_LOGO_SIZE].ToString();
                            if (!string.IsNullOrEmpty(logo_size))
                            {
                                try
                                {
                                    // A value such as "12a" throws here. The error is logged with
                                    // the raw text, and the rest of the response is still
                                    // processed.
                                    nLogoSize = Convert.ToInt64(logo_size);
                                }
                                catch (System.Exception ex)
                                {
                                    LogManager.Trace("failed to convert logo size", ex, new string[] { "actv=" + logo_size });
                                }
                            }
                        }
                    }

                    // The callback hears about every 200 reply before the update check, so it sees
                    // the result whether or not a body follows. strDCVer is never assigned in this
                    // method and is passed as an empty string.
                    if (_CallbackHandler != null)
                    {
                        _CallbackHandler.OnCacheRequestExecuted(_AppSettings.GetServerAddress(),
                            bUpdateAvailable, strDCVer,
                            strAPLRef, strUGRef);
                    }
                    if (!bUpdateAvailable)
                    {
                        LogManager.TraceEx("ParseAndBuildDataCache_IIAPI", "NoUpdateAvalible");
                        return DataCacheDownloadStatus.NoUpdateAvailable;
                    }


                    if (bUpdateAvailable)
                    {
                        if (oresponse.ResponseData == null)
                        {
                            LogManager.Trace("ParseAndBuildDataCache_IIAPI", TraceCategoryType.Information, new string[] { "UpdateAvalible cache is null" });
                            return DataCacheDownloadStatus.FailedtoParseCache;
                        }
                        if (oresponse.ResponseData.Length <= 0)
                        {
                            LogManager.Trace("ParseAndBuildDataCache_IIAPI", TraceCategoryType.Information, new string[] { "UpdateAvalible cache length is 0" });
                            return DataCacheDownloadStatus.FailedtoParseCache;
                        }
                        // The stored file is named from the server address and the logged-on user.
                        // For example, server "srv01" and user "bob" give "srv01_bob.zip" for a
                        // compressed reply or "srv01_bob.xml" otherwise, and a later download for
                        // the same pair replaces that file.
                        string sFolderPath = _AppSettings.GetTempPath();
                        string sFileName = _AppSettings.GetServerAddress() + "_" + MPUtility.GetCurrentLoggedOnUserName();

                        string sArchiveFilePath = string.Empty;
                        if (bIsCompressed)
                        {
                            sFileName = sFileName + ".zip";
                        }
                        else
                        {
                            sFileName = _AppSettings.GetServerAddress() + "_" + MPUtility.GetCurrentLoggedOnUserName() + ".xml";
                        }
                        sArchiveFilePath = Path.Combine(sFolderPath, sFileName);
                        bool bRet = ArchiveDataCache(sArchiveFilePath, oresponse.ResponseData);
                        if (!bRet)
                        {
                            return DataCacheDownloadStatus.FailedtoParseCache;
                        }

                        // ParseAndBuildCache must get the same compression flag, because it
                        // derives the .xml path it unzips into from the same server and user
                        // names.
                        return ParseAndBuildCache(sArchiveFilePath, bIsCompressed, out dc);

                    }
                }
                else if (oresponse != null && oresponse.HttpStatusCode == HttpStatusCode.Gone)
                {
                    return DataCacheDownloadStatus.FailedToConnectServer;
                }

            }
            catch (System.Exception ex)
            {
                LogManager.Trace("dcd.parseresponse", ex);
            }
            finally
            {
                // Runs after every return above, including the early ones, and after caught
                // exceptions.
                CheckForDownloadCustomerLogo(nLogoSize);
            }
            return DataCacheDownloadStatus.UnknowError;
        }


        /// <summary>
        /// Writes the whole body to the given path, replacing any existing file. Returns true on
        /// success, or false after logging an exception, which callers turn into
        /// FailedtoParseCache.
        /// </summary>
        private bool ArchiveDataCache(string ArchiveFilePath, byte[] data)
        {
            try
            {

                FileStream FS = new FileStream(ArchiveFilePath, FileMode.Create, FileAccess.ReadWrite);
                FS.Write(data, 0, data.Length);

                FS.Flush();
                FS.Close();

                FS.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("CacheDownloaderIISAPI.ArchiveDataCache", ex);
            }
            return false;

        }

        /// <summary>
        /// Extracts the first entry that is a file from the archive at strArchiveFileName into
        /// XmlFieName, overwriting that file, and returns whether an entry was extracted. Directory
        /// entries are skipped, and an archive with no file entries or an error while reading
        /// yields false. The archive is opened before the try block, so a missing or locked archive
        /// throws to the caller instead of returning false.
        /// </summary>
        private bool DecompressDataCacheFile(string XmlFieName, string strArchiveFileName)
        {

            FileStream sourceFileStream = new FileStream(strArchiveFileName, FileMode.Open, FileAccess.Read);
            ZipInputStream oZipInputStream = new ZipInputStream(sourceFileStream as System.IO.Stream);

            ZipEntry theEntry = null;
            bool bExtracted = false;

            try
            {
                // The logged value is the archive's length in bytes, not a count of files.
                LogManager.Trace("DecompressDataCacheFile", TraceCategoryType.Information, new string[] { "Filecount =", sourceFileStream.Length.ToString() });

                do
                {
                    theEntry = oZipInputStream.GetNextEntry();
                    if (theEntry != null && theEntry.IsFile == true)
                    {
                        FileStream streamWriter = new FileStream(XmlFieName, FileMode.Create, FileAccess.Write, FileShare.None);
                        int size = 0;
                        byte[] data = new byte[g_nBufferSize];
                        // Copies the entry until Read returns 0. The last pass writes zero bytes,
                        // which leaves the file unchanged.
                        do
                        {
                            size = oZipInputStream.Read(data, 0, data.Length);
                            streamWriter.Write(data, 0, size);
                        } while (size > 0);
                        if (streamWriter != null)
                        {
                            streamWriter.Close();
                            streamWriter.Dispose();
                        }
                        streamWriter = null;
                        LogManager.Trace("UnzipFiles", TraceCategoryType.Information, new string[] { "unzipfile=", XmlFieName });
                        bExtracted = true;
                        // Stops after the first file, so an archive holding several files still
                        // produces a single XML file.
                        break;
                    }

                } while (theEntry != null);
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DecompressDataCacheFile", ex);
            }
            finally
            {
                // Closes the zip stream before the file stream it wraps.
                if (oZipInputStream != null)
                {
                    oZipInputStream.Close();
                    oZipInputStream.Dispose();
                }

                if (sourceFileStream != null)
                {

                    sourceFileStream.Close();
                    sourceFileStream.Dispose();
                }

                oZipInputStream = null;
                sourceFileStream = null;

            }

            return bExtracted;
        }

        /// <summary>
        /// Turns the stored file into a DataCache: it unzips the file first when compressed, then
        /// opens the XML with no sharing and hands a reader to the parser, whose status is
        /// returned. Any failure, including one while unzipping or an exception inside the parser,
        /// is logged and reported as FailedtoParseCache.
        /// </summary>
        private DataCacheDownloadStatus ParseAndBuildCache(string strFilePath, bool bIsCompressed, out DataCache dc)
        {
            dc = null;

            string strXmlPathToParse = strFilePath;

            FileStream fs = null;

            try
            {
                if (bIsCompressed)
                {
                    // The unzip target reuses the server_user naming, so the extracted file gets
                    // the same name an uncompressed reply would have been stored under.
                    string sFileName = _AppSettings.GetServerAddress() + "_" + MPUtility.GetCurrentLoggedOnUserName() + ".xml";
                    strXmlPathToParse = Path.Combine(_AppSettings.GetTempPath(), sFileName);

                    if (!DecompressDataCacheFile(strXmlPathToParse, strFilePath))
                    {
                        return DataCacheDownloadStatus.FailedtoParseCache;
                    }
                    LogManager.Trace("ParseAndBuildCache", TraceCategoryType.Information, new string[] { "Decompressed successfully" });
                }

                fs = new FileStream(strXmlPathToParse, FileMode.Open, FileAccess.Read, FileShare.None);

                // With these settings the parser never receives comment nodes or
                // insignificant-whitespace nodes.
                XmlReaderSettings Settings = new XmlReaderSettings();
                Settings.IgnoreComments = true;
                // Ignore insignificant whitespace.
                Settings.IgnoreWhitespace = true;

                XmlReader objXmlReader = XmlReader.Create(fs as Stream, Settings);
                // The 'as' cast yields null when GetAPL returns some other type, and that null is
                // passed on to the parser.
                AccessPolicy ap = _AppSettings.GetAPL() as AccessPolicy;
                DataCacheParser objDataCacheParser = null;
                EnumServerConnectionType type = (EnumServerConnectionType)(_AppSettings.GetServerType());

                // The parser version follows the configured server type: WCF uses
                // DataCacheParser4x, and every other type uses DataCacheParser3x.
                if (type == EnumServerConnectionType.WCF)
                    objDataCacheParser = new DataCacheParser4x(objXmlReader, ap);
                else
                    objDataCacheParser = new DataCacheParser3x(objXmlReader, ap);

                if (objDataCacheParser != null)
                {
                    return objDataCacheParser.Parse(out dc);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("ParseAndBuildCache", ex);
            }
            finally
            {
                // The file is closed only here, after Parse has returned, so the reader can read
                // it for the whole parse.
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
                fs = null;
            }


            return DataCacheDownloadStatus.FailedtoParseCache;

        }


        #endregion

        #region BuildURL

        /// <summary>
        /// Builds the request URL for the configured server from its address, port, virtual
        /// directory, service name and method name. After the ver value, it appends the host name,
        /// IP address, user name and the current UTC file time as rt, each joined by ':'. Because
        /// rt changes with the clock, requests made at different times get different URLs.
        /// </summary>
        private string BuildURL()
        {
            string strURL = "http://" + _AppSettings.GetServerAddress() +
                            ":" + _AppSettings.GetServerPort().ToString() + "/"
                            + URI.URL_SERVICES_VD_PATH_IISAP + "/" + URI.URL_WEBSERVICE_IISAPI_NAME +
                            "?" + URI.METHOD_GETDATACACHEEX_IISAPI;

            //add the version infom to get the full package
            strURL = strURL + "&" + "ver=" + _AppSettings.GetDataCacheVersion();
            strURL = strURL + ":" + "host=" + Dns.GetHostName();
            strURL = strURL + ":" + "ip=" + MPUtility.GetHostIPAddress();
            strURL = strURL + ":" + "user=" + MPUtility.GetCurrentLoggedOnUserName();
            strURL = strURL + ":" + "rt=" + System.DateTime.Now.ToFileTimeUtc().ToString();

            // The full URL, including host, IP and user name, is written to the trace log.
            LogManager.TraceEx("DataCache URL for DEBUG",strURL);
            return strURL;
        }

        /// <summary>
        /// Builds the URL for an explicitly given server and port, using the same path and method
        /// as for the configured server. It sends an empty ver value, joins host, IP and user with
        /// '&amp;', and adds no rt time stamp.
        /// </summary>
        private string BuildURL(string server, int ServerPort)
        {
            string strURL = "http://" + server +
                            ":" + ServerPort.ToString() + "/"
                            + URI.URL_SERVICES_VD_PATH_IISAP + "/" + URI.URL_WEBSERVICE_IISAPI_NAME +
                            "?" + URI.METHOD_GETDATACACHEEX_IISAPI;

            //add the version infom to get the full package
            strURL = strURL + "&" + "ver=" + string.Empty;
            strURL = strURL + "&" + "host=" + Dns.GetHostName();
            strURL = strURL + "&" + "ip=" + MPUtility.GetHostIPAddress();
            strURL = strURL + "&" + "user=" + MPUtility.GetCurrentLoggedOnUserName();
            return strURL;
        }


        #endregion

        #region DownloadForRemoteServer


        /// <summary>
        /// Requests the full cache from another server by sending DataCacheVer as "0" instead of
        /// the local version. Exceptions, including those thrown while reading the reply headers,
        /// are logged and yield UnknowError.
        /// </summary>
        public override DataCacheDownloadStatus DownloadForRemoteServer(string server, int ServerPort, out DataCache newCache)
        {
            newCache = null;
            try
            {
                string strURL = BuildURL(server, ServerPort);
                MPTHTTPCleint m_client = new MPTHTTPCleint();
                m_client.HTTPMethod = "POST";
                m_client.UseSSL = false;
                m_client.AddRequestHeader("Content-Length", "0");
                m_client.AddRequestHeader(CacheDownloaderIISAPI.HTTP_HEADER_COMPRESS_DATACACHE, "1");
                m_client.AddRequestHeader(CacheDownloaderIISAPI.HTTP_HEADER_DATACACHE_VER, "0");
                MPTHTTPCleint.MPTHTTPCleintResponse response = m_client.SendRequest(strURL, null);

                // Clearing the callback field makes ParseAndBuildDataCacheForRemoteServer skip its
                // callback step, so the remote request is not reported.
                _CallbackHandler = null;

                return ParseAndBuildDataCacheForRemoteServer(response, out newCache, server, ServerPort);

            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DataCadheDownloder.DownloadForRemoteServer", ex);

            }
            return DataCacheDownloadStatus.UnknowError;
        }

        /// <summary>
        /// Follows the same header and status rules as ParseAndBuildDataCache, with a few
        /// differences. It names the stored file after remoteServer, reads no logo_size and
        /// downloads no logo, and treats every non-200 reply alike. It also has no try block of its
        /// own, so its exceptions reach DownloadForRemoteServer.
        /// </summary>
        private DataCacheDownloadStatus ParseAndBuildDataCacheForRemoteServer(MPTHTTPCleint.MPTHTTPCleintResponse oresponse, out DataCache dc, string remoteServer, int ServerPort)
        {
            dc = null;

            bool bUpdateAvailable = false;
            bool bIsCompressed = false;
            System.String strAPLRef = string.Empty;
            System.String strUGRef = string.Empty;
            System.String strDCVer = string.Empty;
            if (oresponse != null && oresponse.HttpStatusCode == HttpStatusCode.OK)
            {
                //Check The Headers
                if (oresponse.Headers != null)
                {
                    if (oresponse.Headers[HTTP_HEADER_UPDATE_AVALIBLE] != null
                        && oresponse.Headers[HTTP_HEADER_UPDATE_AVALIBLE].ToString() == "1")
                    {
                        bUpdateAvailable = true;
                    }

                    if (oresponse.Headers[HTTP_HEADER_CACHE_COMPRESSED] != null
                        && oresponse.Headers[HTTP_HEADER_CACHE_COMPRESSED].ToString() == "1")
                    {
                        bIsCompressed = true;
                    }
                    if (oresponse.Headers[CacheDownloaderIISAPI.HTTP_HEADER_APLREF] != null)
                    {
                        strAPLRef = oresponse.Headers[CacheDownloaderIISAPI.HTTP_HEADER_APLREF].ToString();
                    }
                    if (oresponse.Headers[CacheDownloaderIISAPI.HTTP_HEADER_UGREF] != null)
                    {
                        strUGRef = oresponse.Headers[CacheDownloaderIISAPI.HTTP_HEADER_UGREF].ToString();
                    }
                }

                if (_CallbackHandler != null)
                {
                    _CallbackHandler.OnCacheRequestExecuted(_AppSettings.GetServerAddress(),
                        bUpdateAvailable, strDCVer,
                        strAPLRef, strUGRef);
                }
                if (!bUpdateAvailable)
                {
                    LogManager.TraceEx("ParseAndBuildDataCache_IIAPI", "NoUpdateAvalible");
                    return DataCacheDownloadStatus.NoUpdateAvailable;
                }


                if (bUpdateAvailable)
                {
                    if (oresponse.ResponseData == null)
                    {
                        LogManager.Trace("ParseAndBuildDataCache_IIAPI", TraceCategoryType.Information, new string[] { "UpdateAvalible cache is null" });
                        return DataCacheDownloadStatus.FailedtoParseCache;
                    }
                    if (oresponse.ResponseData.Length <= 0)
                    {
                        LogManager.Trace("ParseAndBuildDataCache_IIAPI", TraceCategoryType.Information, new string[] { "UpdateAvalible cache length is 0" });
                        return DataCacheDownloadStatus.FailedtoParseCache;
                    }
                    string sFolderPath = _AppSettings.GetTempPath();
                    // Uses the remote server name rather than the configured address. For example,
                    // remote "srv02" and user "bob" give "srv02_bob.zip" or "srv02_bob.xml", so a
                    // remote cache replaces the local one only when the server names match.
                    string sFileName = remoteServer + "_" + MPUtility.GetCurrentLoggedOnUserName();


                    if (bIsCompressed)
                    {
                        sFileName = sFileName + ".zip";
                    }
                    else
                    {
                        sFileName = remoteServer + "_" + MPUtility.GetCurrentLoggedOnUserName() + ".xml";
                    }
                    string sArchiveFilePath = Path.Combine(sFolderPath, sFileName);
                    bool bRet = ArchiveDataCache(sArchiveFilePath, oresponse.ResponseData);
                    if (!bRet)
                    {
                        return DataCacheDownloadStatus.FailedtoParseCache;
                    }

                    return ParseAndBuildCacheForRemoteServer(sArchiveFilePath, bIsCompressed, out dc, remoteServer, ServerPort);

                }
            }

            return DataCacheDownloadStatus.UnknowError;

        }

        /// <summary>
        /// Works like ParseAndBuildCache, except that the AccessPolicy given to the parser is
        /// fetched from the remote server's user preferences instead of from settings. The XML file
        /// is opened with FileMode.Open alone, which requests read-write access.
        /// </summary>
        private DataCacheDownloadStatus ParseAndBuildCacheForRemoteServer(string strFilePath, bool bIsCompressed, out DataCache dc, string server, int nPort)
        {
            dc = null;

            string strXmlPathToParse = strFilePath;

            FileStream fs = null;

            try
            {
                if (bIsCompressed)
                {
                    string sFileName = server + "_" + MPUtility.GetCurrentLoggedOnUserName() + ".xml";
                    strXmlPathToParse = Path.Combine(_AppSettings.GetTempPath(), sFileName);

                    if (!DecompressDataCacheFile(strXmlPathToParse, strFilePath))
                    {
                        return DataCacheDownloadStatus.FailedtoParseCache;
                    }
                }

                fs = new FileStream(strXmlPathToParse, FileMode.Open);

                XmlReaderSettings Settings = new XmlReaderSettings();
                Settings.IgnoreComments = true;
                // Ignore insignificant whitespace.
                Settings.IgnoreWhitespace = true;

                XmlReader objXmlReader = XmlReader.Create(fs as Stream, Settings);
                // These defaults apply only when _AppSettings is null. Otherwise the settings
                // supply the version and client port passed to the preferences download.
                string sVersion=string.Empty ;
                int nAdminPort = 9090;
                if (_AppSettings != null)
                {
                    sVersion = _AppSettings.GetVersion();
                    nAdminPort = _AppSettings.GetClientPort();
                }

                AccessPolicy ap = null;
                UserPrefDownloader downloader = null;
                // A failure to fetch preferences is logged and not fatal: ap stays null and the
                // cache is still parsed.
                try
                {
                //download user detail 

                    downloader = new UserPrefDownloader(
                                                            EnumServerConnectionType.IISAPI,
                                                            server,
                                                            nPort,
                                                            MPUtility.GetCurrentLoggedOnUserName(),
                                                            sVersion,
                                                            nAdminPort);
                    UserPreferences p = null;
                    PreferencesStatusFlags flags = new PreferencesStatusFlags();
                    flags.AccessPoliciesFlag = true;

                    // The policy is used only when the download reports NoUpdateAvailable and
                    // returns preferences with a non-null APL; any other outcome leaves ap null.
                    if (downloader.Download(flags, out p) == DataCacheDownloadStatus.NoUpdateAvailable
                        && p != null && p.APL != null)
                    {
                        LogManager.Trace("dc for remote server", TraceCategoryType.Information, new string[] { "-- apl for remotes server downloaded" });
                        ap = p.APL;
                    }


                }
                catch (System.Exception ex)
                {
                    LogManager.Trace("ParseAndBuildCacheForRemoteServer", ex);
                }


                DataCacheParser objDataCacheParser = null;
                // The parser still follows the locally configured server type, not the remote
                // server's, even though the preferences were requested with IISAPI.
                EnumServerConnectionType type = (EnumServerConnectionType)(_AppSettings.GetServerType());

                if (type == EnumServerConnectionType.WCF)
                    objDataCacheParser = new DataCacheParser4x(objXmlReader, ap);
                else
                    objDataCacheParser = new DataCacheParser3x(objXmlReader, ap);

                if (objDataCacheParser != null)
                {
                    return objDataCacheParser.Parse(out dc);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("ParseAndBuildCache", ex);
            }
            finally
            {
                // Closes the XML file on every exit path. After a failed unzip fs is still null,
                // so nothing is closed.
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
                fs = null;
            }
           
                             
            // Reached only when an exception was caught above, since every other path returns
            // earlier.
            return DataCacheDownloadStatus.FailedtoParseCache;

        }
        #endregion
    }
}
