/*
 * Makes sure the ntprint driver files exist in a driver-store folder under the common application
 * data directory. VerifyNTPrintDrv looks for ntprint.inf there. When the file is missing, it
 * extracts the ntprint.dat archive kept beside the entry assembly into that folder through
 * FileZipHelper. The path helpers create their folders as a side effect of being called.
 */
using DalvoZa.LogManagement;
using System;
using System.IO;
using System.Reflection;

namespace Abacus.RemoteAgent.Lib.Common
{
    public class NTPrintHelper
    {
        #region Public methods

        /// <summary>
        /// Returns false only when an exception is logged, and the out path may already be set by
        /// then. After extraction it reports success without checking that ntprint.inf now exists.
        /// </summary>
        public bool VerifyNTPrintDrv(out string ntPrintInfPath)
        {
            bool isSuccess = false;
            ntPrintInfPath = string.Empty;
            try
            {
                ntPrintInfPath = Path.Combine(GetNTPrintSorePath(), _NTPrintInfFile);
                if (File.Exists(ntPrintInfPath))
                {
                    LogHelper.LogInformation("NTPrintHelper.VerifyNTPrintDrv : Driver already exists.");
                    isSuccess = true;
                    return isSuccess;
                }
                LogHelper.LogInformation("NTPrintHelper.VerifyNTPrintDrv : Driver not exists extarcting driver.");
                string zippedDrvFilePath = GetNtPrintZipPath();

                FileZipHelper fileZip = new FileZipHelper();
                fileZip.UnZippDriverFile(zippedDrvFilePath, GetNTPrintSorePath());
                LogHelper.LogInformation("NTPrintHelper.VerifyNTPrintDrv : Driver extarct successfully.");
                isSuccess = true;
            }
            catch (Exception exc)
            {
                LogHelper.LogException(exc, "Error in NTPrintHelper.VerifyNTPrintDrv()");
            }
            return isSuccess;
        }

        /// <summary>
        /// Builds CommonAppData\FenteMex\PopupData\DriverStore\ntprint and returns it with a
        /// trailing backslash. GetEntryPath needs that backslash to treat this folder itself as the
        /// extraction base.
        /// </summary>
        public string GetNTPrintSorePath()
        {
            string commanDataPath = GetCommonAppDataPath();
            string filePath = Path.Combine(commanDataPath, _DriverStoreFolder, _NTPrintFolder);
            if (!Directory.Exists(filePath))
                Directory.CreateDirectory(filePath);
            return string.Format(@"{0}\", filePath);
        }

        public string GetCommonAppDataPath()
        {
            var folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            var foldePath = Path.Combine(folderPath, "FenteMex", "PopupData");
            if (!Directory.Exists(foldePath))
                Directory.CreateDirectory(foldePath);
            return foldePath;
        }
        #endregion Public methods

        #region Private methods
        /// <summary>
        /// The archive is expected in the ntprint subfolder of the entry assembly's folder, under
        /// the name ntprint.dat.
        /// </summary>
        private string GetNtPrintZipPath()
        {
            string exePath = Assembly.GetEntryAssembly().Location;
            string FolderPath = Path.GetDirectoryName(exePath);
            return Path.Combine(FolderPath, _NTPrintFolder, _NTPrintZipFileName);
        }
        #endregion Private methods

        #region Private Properties

        private string _DriverStoreFolder = "DriverStore";
        private string _NTPrintFolder = "ntprint";
        private string _NTPrintInfFile = "ntprint.inf";
        private string _NTPrintZipFileName = "ntprint.dat";

        #endregion
    }
}
