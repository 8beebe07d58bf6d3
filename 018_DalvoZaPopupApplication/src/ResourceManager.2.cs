/*
 * Gives the application localized strings and pack-URI access to embedded images under the
 * resources folder, and copies an image resource out to a file; members keep no state of their
 * own.
 */
using System;
using System.IO;
using System.Windows;
using Cyvaro.FrameWork.LogManagement;
using System.Threading;

namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// To handle: resource get/set, icons, 
    /// </summary>
    public sealed class ResourceManager
    {
        public static readonly ResourceManager Instance = new ResourceManager();

        public string GetString(string strid)
        {
            try
            {
                // Each call copies the thread's formatting culture into its UI culture, which
                // selects the localized resource set and stays changed on the calling thread
                // afterwards.
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                return DalvoZa.Popup.Application.resources.Locale.Resources.ResourceManager.GetString(strid);
            }
            catch
            {
                // Any exception gives an empty string, while an unknown id returns null from the
                // resource manager rather than throwing.
                return string.Empty;
            }
        }

        public Stream GetIcon(string name)
        {
            string res = "/resources/" + name;
            string url = "pack://application:,,," + res;
            Stream strm = System.Windows.Application.GetResourceStream(new Uri(url)).Stream;
            return strm;
        }

        /// <summary>
        /// Returns the relative path, not the pack URI: "logo.png" gives "/resources/logo.png".
        /// </summary>
        public string GetIconSource(string name)
        {
            string res = "/resources/" + name;
            string url = "pack://application:,,," + res;
            return res;
        }


        public Stream GetIconEx(string name)
        {
            string res = "/resources/Images/" + name;
            string url = "pack://application:,,," + res;
            Stream strm = System.Windows.Application.GetResourceStream(new Uri(url)).Stream;
            return strm;
        }

        public string GetIconSourceEx(string name)
        {
            string res = "/resources/Images/" + name;
            string url = "pack://application:,,," + res;
            return res;
        }

        /// <summary>
        /// resourceName is relative to resources/Images, as it is read through GetIconEx;
        /// FileMode.Create overwrites an existing file, and any failure is logged and returns
        /// false.
        /// </summary>
        public bool WriteResourceToFile(string resourceName, string fileName)
        {
            try
            {
                using (Stream src = GetIconEx(resourceName))
                using (var dest = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    src.CopyTo(dest);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("WriteResourceToFile", ex);
                return false;
            }
        }

    }
}
