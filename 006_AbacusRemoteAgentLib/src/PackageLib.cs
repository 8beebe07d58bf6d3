using Abacus.Remote.Data;
using Abacus.RemoteAgent.Lib.Common;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace Abacus.RemoteAgent.Lib
{
    /// <summary>
    /// Installs a whole printer package: the driver (unless the request says it is already
    /// installed), the IPP device certificate, then the port and queue.
    /// </summary>
    public class PackageLib
    {
        private const string _CertStoreFolder = "CertStore";

        public bool InstallPackage(PrinterInstallationRequest request, out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                LogHelper.LogInformation("PackageLib.InstallPackage : Installing package {0} for printer {1}", request.RequestId, request.PrinterDetails.PrinterName);
                if (request.DriverDetails != null && !request.DriverDetails.DriverAlreadyInstalled)
                {
                    if (!new DriverLib().InstallDriver(request.DriverDetails, out errorMessage))
                        return false;
                }
                else
                    LogHelper.LogInformation("PackageLib.InstallPackage : Driver already installed. {0}", request.PrinterDetails.DriverName);

                PrinterPortConfiguration port = request.PrinterDetails.PortConfiguration;
                if (port != null && (port.PortType == PortType.IPPPort || port.PortType == PortType.IPPSPort)
                    && !string.IsNullOrEmpty(port.DeviceCertificateRef) && !InstallDeviceCertificate(port.DeviceCertificateRef, out errorMessage))
                    return false;

                return new PrinterLib().InstallPrinter(request.PrinterDetails, request.UserConfiguration, out errorMessage);
            }
            catch (Exception ex)
            {
                errorMessage = "Failed to install printer package.";
                LogHelper.LogException(ex, "Error in PackageLib.InstallPackage()");
                return false;
            }
        }

        /// <summary>
        /// Trusts the device's certificate (downloaded before into the popup data folder's
        /// CertStore under its reference) in the machine's root store.
        /// </summary>
        private bool InstallDeviceCertificate(string certificateRef, out string errorMessage)
        {
            errorMessage = string.Empty;
            string certificatePath = Path.Combine(new NTPrintHelper().GetCommonAppDataPath(), _CertStoreFolder, certificateRef);
            if (!File.Exists(certificatePath))
            {
                errorMessage = "Device certificate not found.";
                LogHelper.LogError("PackageLib.InstallDeviceCertificate : {0} {1}", errorMessage, certificatePath);
                return false;
            }
            X509Store store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            try
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(new X509Certificate2(certificatePath));
                LogHelper.LogInformation("PackageLib.InstallDeviceCertificate : Certificate {0} installed.", certificateRef);
                return true;
            }
            finally
            {
                store.Close();
            }
        }
    }
}
