/*
 * Opens the web manager by writing a local HTML page whose form posts user and machine details to
 * the server and submits itself on load. ProcessRequest first calls GenerateLocalHTMLFile, which
 * fills the template and writes it to the temp folder. It then passes the written path to
 * LaunchWebManager, which opens the page with its associated program. The result is true only when
 * the file was written and a process was started; every failure is traced and turned into false.
 */
using System;
using System.Windows;
using DalvoZa.Common;
using Cyvaro.FrameWork;
using Cyvaro.FrameWork.LogManagement;
using System.IO;
using DalvoZa.DataCache;

namespace DalvoZa.Popup.Application
{
    public class WebManagerInvoker
    {
        /// <summary>
        /// Fixed file name, so each request replaces the page written by the previous one.
        /// </summary>
        const string g_strShowActivityFileName = "viewactivity.html";                
        #region WebManager Helper Html
        /// <summary>
        /// GenerateLocalHTMLFile replaces the bracketed tokens; the onload script submits the
        /// hidden form as a POST as soon as the page opens.
        /// </summary>
        static string g_htmlContent = @"<script type=""text/javascript"">
                    window.onload = function() { document.getElementById(""frm"").submit(); }
                </script>
        <form id=""frm"" method=""post"" action=""[URL_VIEWACTIVITY]"">
            <input type=""hidden"" id=""username"" name=""username"" value=""[VALUE_USERNAME]"" />
            <input type=""hidden"" id=""computername"" name=""computername"" value=""[VALUE_HOSTNAME]"" />
            <input type=""hidden"" id=""ipaddressv4"" name=""ipaddressv4"" value=""[VALUE_IPV4]"" />
            <input type=""hidden"" id=""ipaddressv6"" name=""ipaddressv6"" value=""[VALUE_IPV6]"" />
            <input type=""hidden"" id=""ostype"" name=""ostype"" value=""[VALUE_OS]"" />
            <input type=""hidden"" id=""userid"" name=""userid"" value=""[VALUE_USERID]"" />
            <input type=""hidden"" id=""popupversion"" name=""userid"" value=""[VALUE_PVERSION]"" />
            <input type=""hidden"" id=""payload"" name=""payload"" value=""[VALUE_PAYLOAD]"" />
        </form>";
        #endregion
        public WebManagerInvoker()
        {
        }

        /// <summary>
        /// Process.Start on a file path opens the file with its associated program; a null process
        /// or an exception gives false.
        /// </summary>
        private bool LaunchWebManager(string strFilePath)
        {
            try
            {
                System.Diagnostics.Process process = System.Diagnostics.Process.Start(strFilePath);
                if (process != null)
                    return true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("LaunchWebManager", ex);
            }

            return false;
        }

        public bool ProcessRequest()
        {
            bool bRes = false;
            try
            {
                string htmlpath = string.Empty;
                bRes = GenerateLocalHTMLFile(out htmlpath);
                if (bRes && !string.IsNullOrEmpty(htmlpath))
                {
                    return LaunchWebManager(htmlpath);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessRequest", ex);
            }
            return false;
        }

        /// <summary>
        /// Returns true once the page is written, with FilePath pointing at it; any failure returns
        /// false, and FilePath stays empty when the user id or name is missing.
        /// </summary>
        private bool GenerateLocalHTMLFile(out string FilePath)
        {
            StreamWriter sw = null;
            FilePath = string.Empty;
            try
            {
                Program programInst = ((App)App.Current).ProgramInstance;
                string ipAddrs = programInst.GetServerAddress();
                int iPortVal = programInst.GetServerPort();
                string userid = programInst.UserPrefManager.UserID;
                string uname = programInst.UserPrefManager.UserName;
                // Both the user id and the user name are needed; if either is empty the method
                // stops here before any file is touched.
                if(string.IsNullOrEmpty(userid) || string.IsNullOrEmpty(uname))
                {
                    LogManager.Trace("WebMangerInvoker", TraceCategoryType.Error, "Username and userid are empty");
                    return false;
                }
                string strWebUri = string.Format("http://{0}:{1}/{2}/{3}",ipAddrs,iPortVal, URI.URL_WEB_MANAGER_VPATH , URI.URL_WEB_MANAGER_DEFAULT_CONTROLLER_ACTION );

                string path = programInst.GetTempPath();
                string strHtmlContent = g_htmlContent;

                string str1;
                string str2 = MPUtility.GetHostName();
                string ipv4 = MPUtility.GetHostIPAddress();                
                string ver = programInst.GetVersion();
                // The payload is these lines joined by CRLF: user id, user name, host name, IPv4
                // address (placeholder 3 appears twice), then version. It is then encoded as
                // Base64 of its UTF-8 bytes, and if encoding throws the plain text is kept.
                string strData = string.Format("{0}\r\n{1}\r\n{2}\r\n{3}\r\n{3}\r\n{4}", userid, uname,str2, ipv4,ver);
                try{
                    strData = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(strData));
                }
                catch(System.Exception){ }

                // Replacements alternate between str1 and strHtmlContent; the payload step leaves
                // the finished page in str1, which is what gets written, so any new step must keep
                // the chain ending there.
                str1 = strHtmlContent.Replace("[URL_VIEWACTIVITY]", strWebUri);
                strHtmlContent = str1.Replace("[VALUE_USERNAME]", uname);
                str1 = strHtmlContent.Replace("[VALUE_HOSTNAME]", str2);
                strHtmlContent = str1.Replace("[VALUE_IPV4]", ipv4);
                str1 = strHtmlContent.Replace("[VALUE_OS]", "windows");
                strHtmlContent = str1.Replace("[VALUE_USERID]", userid);
                str1 = strHtmlContent.Replace("[VALUE_IPV6]", ipv4);
                strHtmlContent = str1.Replace("[VALUE_PVERSION]", ver);
                str1 = strHtmlContent.Replace("[VALUE_PAYLOAD]", strData);

                FilePath = Path.Combine(path, g_strShowActivityFileName);

                // Deleting an old page can fail, for example while it is still open; that failure
                // is only traced, and File.CreateText below overwrites an existing file anyway.
                try
                {
                    if (File.Exists(FilePath))
                        File.Delete(FilePath);
                }
                catch (Exception ex1)
                {
                    LogManager.Trace("deleet html file", ex1);
                }
                sw = File.CreateText(FilePath);
                if (sw != null) sw.Write(str1);
                sw.Flush();
                sw.Close();
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("GenerateLocalHTMLFile", ex);
            }
            finally
            {
                // Releases the writer even when writing threw partway through.
                if (sw != null)
                {
                    sw.Close(); sw.Dispose();
                }
                sw = null;
            }
            return false;
        }
    }
}
