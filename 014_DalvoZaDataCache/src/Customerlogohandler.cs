/*
 * Keeps a copy of the customer logo in the application's temp folder in step with a size the
 * caller gets from the server. DownloadLogo asks CheckIsLogoNeedsTobeDownloaded for an action code
 * by comparing that size with the local file length. Code 2 builds a URL with BuilURL, posts it
 * with MPTHTTPCleint and hands the reply to ParseResponse, which writes the bytes or deletes the
 * file. Code 0 deletes the file directly. Every step works on the single path returned by
 * GetFilePath.
 */
using System;
using System.IO;
using Cyvaro.FrameWork.LogManagement;
using Cyvaro.FrameWork;
using static Cyvaro.FrameWork.MPTHTTPCleint;
using DalvoZa.Common;
using DalvoZa.Common.PopupApplication;

namespace DalvoZa.DataCache
{
    public class CustomerLogoHandler
    {
        public const string customlogfilename = "customer_logo.png";

        private IApplicationSettings _appSettings = null;

        /// <summary>
        /// The settings supply the temp folder and the server type, address and port used by
        /// GetFilePath and BuilURL.
        /// </summary>
        public CustomerLogoHandler(IApplicationSettings appSettings)
        {
            this._appSettings = appSettings;
        }


        /*
		 * This function will return the path to load file.
		 * **/
        public string GetFilePath()
        {
            // The path is rebuilt from GetTempPath on each call, so all methods follow the current
            // temp folder.
            string sPath = Path.Combine(_appSettings.GetTempPath(), customlogfilename);
            return sPath;
        }
        /*
		 * This function will parse the response and create a file in local system
		 * If data is not available , file will be deleted.
		 * **/
        private bool ParseResponse(MPTHTTPCleintResponse response)
        {
            FileStream fstream = null;
            try
            {
                string sLocalFileName = GetFilePath();
                //more than null
                if (response != null && response.ResponseData != null && response.ResponseData.Length > 0)
                {
                    // FileMode.Create truncates an existing logo, so a shorter new image leaves no
                    // old trailing bytes; FileShare.None keeps other opens out while writing.
                    fstream = new FileStream(sLocalFileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
                    fstream.Write(response.ResponseData, 0, response.ResponseData.Length);
                    fstream.Flush();
                    // The finally block still runs after this return and closes the stream.
                    return true;
                }
                else
                {
                    //something is wrong , delte file
                    FileInfo fileDeltedCache = new FileInfo(sLocalFileName);
                    if (fileDeltedCache.Exists)
                    {
                        fileDeltedCache.Delete();
                    }
                }
            }
            catch (Exception ex)
            {
                // IO or access errors are logged and swallowed, and the method returns false.
                LogManager.Trace("CustomerLogoHandler.ParseResponse", ex);
            }
            finally
            {
                if (fstream != null)
                {
                    fstream.Close();
                    fstream.Dispose();
                }
                fstream = null;
            }
            return false;
        }
        /*
		 * This function will check is any every existes.
		 * Take actions as needed.
		 * **/
        private int CheckIsLogoNeedsTobeDownloaded(long nSizeFromServer)
        {
            //none 1 , dowload 2 , delete 0
            int nAction = 1;
            // Stays 0 when no local file exists, so a missing file and an empty file are treated
            // alike.
            long nLocalFileSize = 0;
            try
            {
                //step 1 get local file.
                string sLocalFile = GetFilePath();
                FileInfo fileInfo = new FileInfo(sLocalFile);
                if (fileInfo.Exists == true)
                {
                    nLocalFileSize = fileInfo.Length;
                }
                // step two check with file size on ther server
                if (nSizeFromServer == 0 && nLocalFileSize == 0)
                {
                    // Both sizes 0 means there is no logo on either side, so nothing is done.
                    nAction = 1;
                }
                else if (nSizeFromServer != 0 && nLocalFileSize == 0)
                {
                    LogManager.Trace("Downloadcustom logo nolocal", TraceCategoryType.Cat1, "lfs=" + nLocalFileSize.ToString(), " sfl=" + nSizeFromServer.ToString());
                    nAction = 2;
                }
                else if (nSizeFromServer == 0 && nLocalFileSize != 0)
                {
                    //delete the local file
                    LogManager.Trace("Downlaod logo", TraceCategoryType.Cat1, "delete local file");
                    // The server reports no logo but one is cached locally, so the local copy must
                    // go.
                    nAction = 0;
                }
                else if (nSizeFromServer != 0 && nLocalFileSize != 0 && nLocalFileSize != nSizeFromServer)
                {
                    //download
                    LogManager.Trace("Downloadcustom logo difference", TraceCategoryType.Cat1, "lfs=" + nLocalFileSize.ToString(), " sfl=" + nSizeFromServer.ToString());
                    // Only the length is compared. Server 2048 and local 1024 give 2. Equal
                    // nonzero sizes match no branch and leave 1, so the cached file counts as
                    // current.
                    nAction = 2;
                }

            }
            catch (Exception ex)
            {
                // On an exception the code set so far is returned, normally 1, meaning no action.
                LogManager.Trace("CustomerLogoHandler.CheckIsLogoNeedsTobeDownloaded", ex);
            }
            return nAction;
        }

        /// <summary>
        /// nSize is the logo size from the server, compared against the local file length in bytes.
        /// </summary>
        public bool DownloadLogo(long nSize)
        {
            try
            {
                int nAction = CheckIsLogoNeedsTobeDownloaded(nSize);
                switch (nAction)
                {
                    case 2:
                        {
                            //download the file 
                            LogManager.Trace(">>>> downloading custom logo", TraceCategoryType.Cat1, "Action=2");
                            string sURL = BuilURL();
                            // An empty URL means the server type is not IISAPI; the download is
                            // skipped and the method ends up returning true.
                            if (sURL != string.Empty)
                            {
                                MPTHTTPCleint httpClient = new MPTHTTPCleint();
                                httpClient.HTTPMethod = "POST";
                                // POST with a null body; the resource is selected by the query
                                // string.
                                MPTHTTPCleintResponse response = httpClient.SendRequest(sURL, null);
                                // Here the result is ParseResponse's, false on an empty reply or a
                                // failed write. The trace below runs only when the URL was empty.
                                return ParseResponse(response);
                            }
                            LogManager.Trace("end >>>> download custom logo", TraceCategoryType.Cat1);
                        }
                        break;
                    case 0:
                        {
                            //delete the local file
                            LogManager.Trace("<<<<< deleting local custom logo", TraceCategoryType.Cat1, "Action=0");
                            string sLocalFile = GetFilePath();
                            FileInfo fileInfo = new FileInfo(sLocalFile);
                            if (fileInfo.Exists == true)
                            {
                                fileInfo.Delete();
                            }
                            LogManager.Trace("<<<< end delete local custom logo", TraceCategoryType.Cat1);
                        }
                        break;

                }

            }
            catch (Exception ex)
            {
                LogManager.Trace("CustomerLogoHandler", ex);
            }
            // True is also returned for action 1, for an empty URL and after an exception, so only
            // a failed download reports false.
            return true;
        }
        /*
		 * This function will build the url , full path with protocol , server name .....
		 * **/
        private string BuilURL()
        {
            string sURL = string.Empty;
            //get the protocol
            if (_appSettings.GetServerType() == (int)EnumServerConnectionType.IISAPI)
            {
                sURL = "http://" + _appSettings.GetServerAddress() + ":" + _appSettings.GetServerPort().ToString() + "/" + URI.URL_SERVICES_VD_PATH_IISAP + "/" + URI.URL_WEBSERVICE_IISAPI_NAME +
                    "?" + URI.METHOD_GETRESOURCE_IISAPI;
                sURL = sURL + "&id=customerlogo.png";
            }
            // Any server type other than IISAPI, such as WCF, returns the empty string.
            return sURL;

        }
    }
}
