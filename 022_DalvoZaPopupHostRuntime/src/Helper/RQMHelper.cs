/*
 * Returns the text of AbacusTrackingConfig.xml from the Abacus.RemoteAgent\TrackingRQM folder
 * beside the running assembly, or null when the file is missing or reading it fails.
 */
using DalvoZa.LogManagement;
using System;
using System.IO;
using System.Reflection;

namespace DalvoZa.Popup.Host.Runtime.Helper
{
    public class RQMHelper
    {
        public static string ReadRQMTrackingConfig()
        {
            string xmlStr = null;

            try
            {
                var filePath = Path.Combine(GetAssemblyPath(), "Abacus.RemoteAgent\\TrackingRQM", "AbacusTrackingConfig.xml");

                if (File.Exists(filePath))
                {
                    xmlStr = File.ReadAllText(filePath);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "trackRQMHelper:DeleteOldTrackingConfig : Failed.");
            }

            return xmlStr;
        }
        /// <summary>
        /// Uses the folder of the executing assembly's file, so the lookup follows wherever this
        /// assembly is loaded from.
        /// </summary>
        private static string GetAssemblyPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
    }
}
