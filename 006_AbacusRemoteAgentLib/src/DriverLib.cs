using Abacus.Remote.Data;
using Abacus.RemoteAgent.Lib.Common;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace Abacus.RemoteAgent.Lib
{
    /// <summary>
    /// Driver work of the console: installs a driver package into the print spooler, reads an
    /// installed driver's details, packs a driver folder into a zip and empties a folder.
    /// </summary>
    public class DriverLib
    {
        /// <summary>
        /// Stages the INF's driver package in the driver store and installs the model from it
        /// (UploadPrinterDriverPackage, then InstallPrinterDriverFromPackage). Without an INF path
        /// the model is installed from the generic print driver shipped beside the program.
        /// </summary>
        public bool InstallDriver(DriverConfiguration driverConfiguration, out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                string environment = driverConfiguration.DriverArchitecture == DriverArchitecture.X86 ? "Windows NT x86" : "Windows x64";
                string infPath = driverConfiguration.InfFilePath;
                if (string.IsNullOrEmpty(infPath))
                {
                    if (!new NTPrintHelper().VerifyNTPrintDrv(out infPath))
                    {
                        errorMessage = "Failed to prepare the generic print driver.";
                        return false;
                    }
                }
                else if (Directory.Exists(infPath))
                    infPath = Path.Combine(infPath, driverConfiguration.InfFileName.AsString());

                LogHelper.LogInformation("DriverLib.InstallDriver : Installing driver {0} ({1}) from {2}", driverConfiguration.ModelName, environment, infPath);
                StringBuilder stagedInfPath = new StringBuilder(1024);
                int size = stagedInfPath.Capacity;
                int result = NativeMethods.UploadPrinterDriverPackage(null, infPath, environment,
                    NativeMethods.UPDP_SILENT_UPLOAD | NativeMethods.UPDP_UPLOAD_ALWAYS, IntPtr.Zero, stagedInfPath, ref size);
                if (result != 0)
                {
                    errorMessage = string.Format("Failed to stage the driver package ({0}).", new Win32Exception(result).Message);
                    LogHelper.LogError("DriverLib.InstallDriver : UploadPrinterDriverPackage failed. 0x{0:X8}", result);
                    return false;
                }
                result = NativeMethods.InstallPrinterDriverFromPackage(null, stagedInfPath.ToString(), driverConfiguration.ModelName, environment, 0);
                if (result != 0)
                {
                    errorMessage = string.Format("Failed to install the driver ({0}).", new Win32Exception(result).Message);
                    LogHelper.LogError("DriverLib.InstallDriver : InstallPrinterDriverFromPackage failed. 0x{0:X8}", result);
                    return false;
                }
                LogHelper.LogInformation("DriverLib.InstallDriver : Driver installed. {0}", driverConfiguration.ModelName);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = "Failed to install driver.";
                LogHelper.LogException(ex, "Error in DriverLib.InstallDriver()");
                return false;
            }
        }

        /// <summary>
        /// The installed driver's INF path, version and print processor, or null when the driver
        /// is not installed.
        /// </summary>
        public DriverInfDetails CheckDriverDetails(string driverName, bool isX86, bool isV4Driver)
        {
            return PrinterRegistryReader.GetDriverInfDetails(driverName, isX86, isV4Driver);
        }

        /// <summary>
        /// Zips every file under sourceFolder (entry names relative to it) into destFile.
        /// </summary>
        public bool PackageDriver(string sourceFolder, string destFile)
        {
            try
            {
                LogHelper.LogInformation("DriverLib.PackageDriver : Packaging {0} into {1}", sourceFolder, destFile);
                new FastZip().CreateZip(destFile, sourceFolder, true, "");
                return File.Exists(destFile);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Error in DriverLib.PackageDriver()");
                return false;
            }
        }

        /// <summary>
        /// Deletes every file and subfolder of the folder; the folder itself stays.
        /// </summary>
        public void CleanDirectory(string folderPath)
        {
            DirectoryInfo folder = new DirectoryInfo(folderPath);
            if (!folder.Exists)
                return;
            foreach (FileInfo file in folder.GetFiles())
                file.Delete();
            foreach (DirectoryInfo subFolder in folder.GetDirectories())
                subFolder.Delete(true);
            LogHelper.LogInformation("DriverLib.CleanDirectory : Cleared {0}", folderPath);
        }
    }
}
