/*
 * Turns a popup-cache service response into a loaded PopupCache and keeps a copy on disk for each
 * server and user. ParseDownloadDataCacheResponse checks the response. When an update arrives
 * without data, it falls back to a redirect server named in the response headers. It then hands
 * the bytes to ProcessAndLoadPopupCache, which unzips them if needed and deserializes them with
 * MsgPack or FromByteArrayToObject. The compression, password and serializer choices are written
 * to the shared settings, and the bytes saved to file, only after a cache has loaded.
 * LoadCacheFromFile later reads that file back and sends it through the same loading path, using
 * those saved settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http.Headers;

using DalvoZa.Common;
using DalvoZa.LogManagement;

using ICSharpCode.SharpZipLib.Zip;

namespace DalvoZa.Popup.Host.Runtime.DataCache
{
    public class DataCacheDownloader
    {
        /// <summary>
        /// The server name forms the first part of the cache file name, so each server gets its own
        /// cache file in the user data folder.
        /// </summary>
        private string _server = string.Empty;
        private string _TempPath = string.Empty;
        public DataCacheDownloader(string strServer, string TempPath)
        {
            _server = strServer; 
            _TempPath = TempPath;
        }
        /// <summary>
        /// Builds &lt;server&gt;_&lt;user&gt;.&lt;ext&gt;. For example, server "host" and user
        /// "user" give "host_user.zip" when compressed and "host_user.xml" otherwise. The extension
        /// is what LoadCacheFromFile later uses to decide whether the data needs unzipping.
        /// </summary>
        private string GetDataCacheFileName(bool bIsCompressed)
        {
            return string.Format("{0}_{1}.{2}",_server, WinUtility.GetCurrentLogedOnUser(), bIsCompressed?"zip":"xml");
        }

        /// <summary>
        /// Returns LatestAvilable when no update is offered and Updated once a new cache has loaded
        /// and been stored. It returns Failed only when the redirect download fails, and Error for
        /// every other outcome. newCache is set only when loading succeeds, and Error carries an
        /// exception message only when one was thrown.
        /// </summary>
        public CacheUpdateStatus ParseDownloadDataCacheResponse(Abacus.ServiceApi.Helpers.Popup.GetPopupCacheResponse response, HttpResponseHeaders responseHeaders, out Abacus.Cache.Entity.PopupCache newCache, out string Error)
        {
            newCache = null;
            Error = string.Empty;
            try
            {
                // A null response or any non-200 status ends the call as Error before any setting
                // or file is touched.
                if (response == null)
                {
                    LogHelper.LogError("DataCacheDownload -> ParseDownloadDataCacheResponse. Invalid or null response");
                    return CacheUpdateStatus.Error;
                }

                if (response.HttpStatusCode != System.Net.HttpStatusCode.OK)
                {
                    LogHelper.LogError("DataCacheDownload -> Server returned error ec=" + response.HttpStatusCode.ToString());
                    return CacheUpdateStatus.Error;
                }

                LogHelper.LogDebug($"DataCacheDownload ->ParseDownloadDataCacheResponse.  dcdownlaod result .... dc download upAv ={response.UpdateAvilable} nv={response.Version} compressed{response.CompressedVersion} isSecuried={response.IsPasswordProtected} cert={(string.IsNullOrEmpty(response.SecurityCertificate) ? string.Empty : "***")} msgpackdeserializer={response.UseMsgPackForDeserialize.ToString()} ");

                // PageSizeUnit is applied for every 200 response, including ones that report no
                // update.
                Program.Instance.PageSizeUnit = response.PageSizeUnit;

                // The headers are parsed on every 200 response, but they are only consulted when
                // an update is reported without a payload.
                var serverRedirectInfo = ProcessHeadersForRedirect(responseHeaders);

                if (response.UpdateAvilable)
                {
                    // An update announced without a payload can only be completed through a
                    // redirect server. Without one the call ends as Error, while a failed redirect
                    // download ends as Failed, so callers can tell the two apart.
                    if (response.ResponseData == null)
                    {
                        LogHelper.LogError("DataCacheDownload ->ParseDownloadDataCacheResponse. DATACACHE new ver avalible but cache data is empty.");

                        if (serverRedirectInfo.HasRedirect == false)
                        {
                            LogHelper.LogError($"DataCacheDownload ->Returning cache update status error as cache data is empty and has no redirect server information.");
                            return CacheUpdateStatus.Error;
                        }
                        else
                        {
                            LogHelper.LogInformation($"DataCacheDownload ->Downloading data cache from redirect server. CacheVer: {response.Version}, Server :{serverRedirectInfo.ServerAddress}, Port :{serverRedirectInfo.Port}, Ssl : {serverRedirectInfo.IsHttps}");

                            bool redirectDownloadSuccess = false;

                            // The redirect bytes replace the missing payload, so the rest of the
                            // method treats them exactly like data sent inside the response,
                            // including their compression and password flags.
                            response.ResponseData = DownloadCacheFromRedirectServer(serverRedirectInfo, response, out redirectDownloadSuccess);

                            if (redirectDownloadSuccess == false)
                            {
                                LogHelper.LogError($"DataCacheDownload ->Failed to download data cache from redirect server.");
                                return CacheUpdateStatus.Failed;
                            }
                            else
                            {
                                LogHelper.LogInformation($"DataCacheDownload ->DATACACHE downloaded successfully from redirect server.");
                            }
                        }

                    }

                    //save this file..  
                    var fileName = Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath, GetDataCacheFileName(response.CompressedVersion));

                    LogHelper.LogInformation(string.Format("DataCacheDownload -> ParseDownloadDataCacheResponse. DATACACHE saved in {0}", fileName));

                    LogHelper.LogInformation($"DataCacheDownload -> ProcessAndLoadPopupCache called with httpResponse.ResponseData");

                    // The file name extension follows response.CompressedVersion, so a compressed
                    // payload is later saved as .zip and an uncompressed one as .xml. If loading
                    // fails or yields no cache, control falls through to the final Error return.
                    if (ProcessAndLoadPopupCache(response.ResponseData,
                            response.CompressedVersion,
                            response.IsPasswordProtected,
                            response.SecurityCertificate,
                            response.UseMsgPackForDeserialize,
                            out newCache))
                    {
                        if (newCache != null)
                        {
                            // Settings are written only after the payload has loaded, so a payload
                            // that fails to load changes neither the settings nor the file. The
                            // settings are persisted before the file is written. SaveFile logs
                            // write errors instead of throwing, so Updated is returned even when
                            // the write does not succeed.
                            Program.Instance.CurrentMellaTiaSettings.CacheCompressedVersion = response.CompressedVersion;
                            Program.Instance.CurrentMellaTiaSettings.CacheIsPasswordProtected = response.IsPasswordProtected;
                            Program.Instance.CurrentMellaTiaSettings.CacheSecurityCertificate = response.SecurityCertificate;
                            Program.Instance.CurrentMellaTiaSettings.CacheUseMsgPackForDeserialize = response.UseMsgPackForDeserialize;
                            //save current settings to disk
                            Program.Instance.SaveCurrentSettings();
                            //save cache to this file
                            SaveFile(fileName, response.ResponseData);
                            return CacheUpdateStatus.Updated;
                        }
                    }

                }
                else
                {
                    // No update means the in-memory and on-disk cache stay as they are, and
                    // nothing is saved.
                    return CacheUpdateStatus.LatestAvilable;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
                Error = ex.Message;
            }
            // Reached after an exception, and also when the payload could not be turned into a
            // cache.
            return CacheUpdateStatus.Error;
        }
        /// <summary>
        /// Reads the ServerAddress, Port and IsHttps headers, taking the first value of each; a
        /// missing header leaves that field as the new info object has it. HasRedirect is set only
        /// when ServerAddress is non-empty, so a Port or IsHttps header on its own does not count
        /// as a redirect. Null headers return the fresh object unchanged.
        /// </summary>
        private Abacus.ServiceApi.Helpers.Popup.CacheRedirectServerInfo ProcessHeadersForRedirect(HttpResponseHeaders responseHeaders)
        {
            Abacus.ServiceApi.Helpers.Popup.CacheRedirectServerInfo retInfo = new Abacus.ServiceApi.Helpers.Popup.CacheRedirectServerInfo();

            if (responseHeaders != null)
            {
                //Headers
                System.Collections.Generic.IEnumerable<string> headerVals = null;
                if (responseHeaders.TryGetValues("ServerAddress", out headerVals))
                {
                    retInfo.ServerAddress = (headerVals.ToList().FirstOrDefault());
                }

                if (responseHeaders.TryGetValues("Port", out headerVals))
                {
                    // The header text is converted with AsInt, which is given 80; IsHttps is
                    // converted with AsBool, which is given false.
                    retInfo.Port = (headerVals.ToList().FirstOrDefault()).AsInt(80);
                }

                if (responseHeaders.TryGetValues("IsHttps", out headerVals))
                {
                    retInfo.IsHttps = (headerVals.ToList().FirstOrDefault()).AsBool(false);
                }

                if (!string.IsNullOrEmpty(retInfo.ServerAddress))
                {
                    retInfo.HasRedirect = true;
                }
            }

            return retInfo;
        }
        /// <summary>
        /// Requests the same version that the main response announced, sending the current user, OS
        /// details and sender info. status becomes true only for an HTTP 200 with a non-empty body.
        /// A null body makes the Length check throw, and the catch logs it, leaving status false.
        /// The bytes are returned even when status is false, but the caller ignores them then.
        /// </summary>
        private byte[] DownloadCacheFromRedirectServer(Abacus.ServiceApi.Helpers.Popup.CacheRedirectServerInfo serverinfo, Abacus.ServiceApi.Helpers.Popup.GetPopupCacheResponse serverCacheResponse, out bool status)
        {
            byte[] responseData = null;
            status = false;
            try
            {
                Abacus.ServiceApi.Helpers.Popup.GetPopupCacheLiteFilter filter = new Abacus.ServiceApi.Helpers.Popup.GetPopupCacheLiteFilter();
                filter.UserName = WinUtility.GetCurrentLogedOnUser();
                filter.Version = serverCacheResponse.Version;
                filter.Sender = DalvoZa.Business.Entity.TR.SenderInfo.GetNewInstance();
                filter.OSInfoDetail = WinUtility.GetOSInfo();

                //redirect server will always send compressed data
                filter.DoNotCompressCache = true;

                // The version lookup is wrapped on its own so that a failure reading the
                // application version leaves the sender version unset instead of abandoning the
                // download.
                try
                {
                    filter.Sender.Version = Program.Instance.CurrentMellaTiaSettings.ApplicationVersion.ToString();
                }
                catch { }
                System.Net.HttpStatusCode statuscode = System.Net.HttpStatusCode.Unused;

                System.Net.Http.Headers.HttpResponseHeaders responseHeaders;

                responseData = WebApiComminicator.GetPopupcacheLite(filter, serverinfo, out statuscode, out responseHeaders);

                if (statuscode == System.Net.HttpStatusCode.OK && responseData.Length > 0)
                {
                    status = true;
                }
            }
            catch (Exception ex)
            {
                LogManagement.LogHelper.LogException(ex, "Error in DownloadCacheFromRedirectServer");
            }

            return responseData;
        }

        /// <summary>
        /// Creates or overwrites the file with the given bytes. Write errors are logged and
        /// swallowed, so callers cannot tell whether the file was stored.
        /// </summary>
        private void SaveFile(string FilePath, byte[] data)
        {
            try
            {
                File.WriteAllBytes(FilePath, data);
            }
            catch (Exception ex)
            {
                LogManagement.LogHelper.LogException(ex);
            }
        }

        /// <summary>
        /// Returns the bytes of the first file entry in the archive, skipping directory entries and
        /// ignoring any later files. The password is applied only when the cache is flagged as
        /// secured and the password is non-empty. With IsStreamOwner false, the finally block
        /// closes zipMs itself. Because the result is computed there, any exception while reading
        /// leaves datacacheraw null and the method returns false.
        /// </summary>
        private bool UnzipAndGetDataCache(byte[] data, bool bIsSecured, string strPassword, out byte[] datacacheraw)
        {
            datacacheraw = null;
            var memoryStreamOut = default(MemoryStream);
            var zipMs = default(MemoryStream);
            var result = false;
            try
            {
                LogManagement.LogHelper.LogInformation($"DataCacheDownload -> UnzipAndGetDataCache started... ");

                zipMs = new MemoryStream(data);

                ZipFile zf = new ZipFile(zipMs);
                zf.IsStreamOwner = false;
                if (bIsSecured && !string.IsNullOrEmpty(strPassword))
                {
                    zf.Password = strPassword;
                }

                foreach (ZipEntry zipEntry in zf)
                {
                    if (!zipEntry.IsFile)
                    {
                        continue; // Ignore directories
                    }

                    String entryFileName = zipEntry.Name;
                    var zipStream = zf.GetInputStream(zipEntry);
                    if (zipStream != null)
                    {
                        memoryStreamOut = new MemoryStream();
                        zipStream.CopyTo(memoryStreamOut);
                        datacacheraw = memoryStreamOut.ToArray();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManagement.LogHelper.LogException(ex, $"DataCacheDownload -> UnzipAndGetDataCache FAILED... ");
            }
            finally
            {
                memoryStreamOut?.Close();
                zipMs?.Close();
                result = (datacacheraw != null);
            }
            return result;
        }

        /// <summary>
        /// Compressed data is unzipped first, and uncompressed data is deserialized as given.
        /// useMsgPackDeserializer picks between DeserializeUsingMsgPack and FromByteArrayToObject.
        /// The return value is true exactly when dc ends up non-null; unzip and deserialize
        /// failures are logged and give false.
        /// </summary>
        private bool ProcessAndLoadPopupCache(byte[] data,
                                                bool bIsCompressed,
                                                bool bIsSecured,
                                                string strPassword,
                                                bool useMsgPackDeserializer,
                                                out Abacus.Cache.Entity.PopupCache dc)
        {
            LogManagement.LogHelper.LogInformation($"DataCacheDownload -> ProcessAndLoadPopupCache. ISCompressed= {bIsCompressed.ToString()}");

            dc = null;
            var result = false;
            byte[] datacacheraw = null;
            try
            {
                if (bIsCompressed)
                {
                    // A failed unzip leaves datacacheraw null, so the deserialize block below is
                    // skipped and the method returns false.
                    if (UnzipAndGetDataCache(data, bIsSecured, strPassword, out datacacheraw) == false || datacacheraw == null)
                    {
                        LogManagement.LogHelper.LogError($"DataCacheDownload -> ProcessAndLoadPopupCache .. unable to unzip the data cache ");
                    } 
                }
                else
                {
                    datacacheraw = data;
                }

                if (datacacheraw != null)
                {
                    // The inner catch keeps a deserialize error from reaching the outer handler;
                    // either way dc stays null and the result is false.
                    try
                    {
                        if (useMsgPackDeserializer == true)
                        {
                            dc = Abacus.Cache.Entity.MsgPack.DeserializeUsingMsgPack<Abacus.Cache.Entity.PopupCache>(datacacheraw);
                        }
                        else
                        {
                            dc = datacacheraw.FromByteArrayToObject<Abacus.Cache.Entity.PopupCache>();
                        }
                    }
                    catch (Exception ex1)
                    {
                        DalvoZa.LogManagement.LogHelper.LogException(ex1);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManagement.LogHelper.LogException(ex);
            }
            finally
            {
                if (dc != null)
                {
                    result = true;
                }
            }
            return result;
         }

        /// <summary>
        /// Reloads the cache saved by ParseDownloadDataCacheResponse, using the password and
        /// serializer flags stored in settings when it was saved. Returns false when neither the
        /// .zip nor the .xml file exists, when reading throws, or when the contents do not load
        /// into a cache.
        /// </summary>
        public bool LoadCacheFromFile(out Abacus.Cache.Entity.PopupCache dc)
        {
            dc = null;
            try
            {
                var fileName = Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath, GetDataCacheFileName(true));
                var fileName1 = Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath, GetDataCacheFileName(false));

                LogManagement.LogHelper.LogDebug($"DataCacheDownload -> LoadCacheFromFile ..path={Program.Instance.CurrentMellaTiaSettings.UserAppDataPath} ");

                bool bIsFile = File.Exists(fileName);
                bool bIsFile1 = File.Exists(fileName1);
                if (!bIsFile && !bIsFile1)
                {
                    LogManagement.LogHelper.LogDebug($"DataCacheDownload -> LoadCacheFromFile .. load cache from file file not exists c={fileName} x={fileName1}");
                    return false;
                }

                byte[] data = null;
                bool bIsCompressed = Program.Instance.CurrentMellaTiaSettings.CacheCompressedVersion;
                bool bIsSecured = Program.Instance.CurrentMellaTiaSettings.CacheIsPasswordProtected;
                string strPassword = Program.Instance.CurrentMellaTiaSettings.CacheSecurityCertificate;
                bool useMsgPackDeserialize = Program.Instance.CurrentMellaTiaSettings.CacheUseMsgPackForDeserialize;

                // Without the secured flag the stored certificate is dropped, so an unprotected
                // archive is opened without a password.
                if (bIsSecured == false)
                {
                    strPassword = string.Empty;
                }

                string finalPath = string.Empty;
                // The compression flag comes from which file exists, not from the stored setting,
                // and the .zip file wins when both exist. For example, with only host_user.xml
                // present, the bytes are passed on as uncompressed whatever CacheCompressedVersion
                // says.
                if (bIsFile)
                {
                    bIsCompressed = true;
                    finalPath = fileName;
                }
                else if (bIsFile1)
                {
                    bIsCompressed = false;
                    finalPath = fileName1;
                }
                if (File.Exists(finalPath))
                {
                    LogManagement.LogHelper.LogDebug($"DataCacheDownload -> LoadCacheFromFile .. load cache from file c={fileName} x={fileName1}");
                    // The whole file is read into one buffer sized to the file length and handed
                    // to the same loading path used for downloads.
                    using (var fs = File.OpenRead(finalPath))
                    {
                        var fileSize = fs.Length;
                        data = new byte[fileSize];
                        fs.Read(data, 0, (int)fileSize);
                        fs.Close();
                    }
                }

                if (data != null)
                {
                    LogManagement.LogHelper.LogDebug($"DataCacheDownload -> LoadCacheFromFile ..ProcessAndLoadPopupCache invoked");
                    return ProcessAndLoadPopupCache(data, bIsCompressed, bIsSecured, strPassword, useMsgPackDeserialize, out dc);
                }
            }
            catch(Exception ex)
            {
                LogManagement.LogHelper.LogException(ex);
            }

            return false;
        }

    }
}
