using DalvoZa.LogManagement;
using System;
using System.IO;

namespace Abacus.RemoteAgent.Helper
{
    /// <summary>
    /// Packages a driver taken from an imported file: the folder that holds its INF
    /// (ImportDataDetails.processTempDirectory), zipped as the driver repository keeps drivers.
    /// </summary>
    public class FileZipHelper
    {
        public bool CreateDriverPackage(ImportDataDetails.ImportDriverInfo driverInfo, string driverFolder, string destPath)
        {
            if (driverInfo == null || string.IsNullOrEmpty(driverFolder) || !File.Exists(Path.Combine(driverFolder, driverInfo.InfPath ?? string.Empty)))
            {
                LogHelper.LogError("FileZipHelper.CreateDriverPackage : The driver's INF is not in {0}.", driverFolder);
                return false;
            }
            return new Abacus.RemoteAgent.Lib.Common.FileZipHelper().CreateDriverZipFolder(driverFolder, destPath);
        }
    }
}
