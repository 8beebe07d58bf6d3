/*
 * Reads printer driver and Standard TCP/IP port settings from the local machine registry into
 * DriverInfDetails and PrinterPortDetails objects. Both readers return null when the key is absent
 * or opening it throws, and they log exceptions instead of passing them on. ReadValue is a private
 * extension that keeps a registry value only when it already has the requested type.
 */
using Abacus.Remote.Data;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using Microsoft.Win32;
using System;

namespace Abacus.RemoteAgent.Lib.Common
{
    public static class PrinterRegistryReader
    {
        private const string _InfPath = "InfPath";
        private const string _DriverVersion = "DriverVersion";
        private const string _PrintProcessor = "Print Processor";

        /// <summary>
        /// Opens a fresh HKLM base key on each access, and RegistryView.Default follows the bitness
        /// of the running process.
        /// </summary>
        private static RegistryKey LocalKey
        {
            get
            {
                return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default);
            }
        }

        private static string printerRegistryRootPath = @"SYSTEM\CurrentControlSet\Control\Print\Environments";

        /// <summary>
        /// Looks under Environments, then architecture, Drivers, version and printer name: for
        /// printer HP1 with isX86 false and IsV4Driver false the key ends in Windows
        /// x64\Drivers\Version-3\HP1. Each of InfPath, DriverVersion and Print Processor is copied
        /// only when it is a non-empty string, so missing ones keep the DTO's defaults.
        /// </summary>
        public static DriverInfDetails GetDriverInfDetails(string printerName, bool isX86, bool IsV4Driver)
        {
            DriverInfDetails driverInfDetails = null;
            try
            {
                var architechtureType = isX86 ? "Windows NT x86" : "Windows x64";
                var version = IsV4Driver ? "Version-4" : "Version-3";
                var key = string.Format(@"{0}\{1}\Drivers\{2}\{3}", printerRegistryRootPath, architechtureType, version, printerName);
                LogHelper.LogInformation("PrinterRegistryReader.GetDriverInfDetails: Checking driver registry entry. {0}", key);
                RegistryKey oKey = LocalKey.OpenSubKey(key);
                if (oKey != null)
                {
                    driverInfDetails = new DriverInfDetails();
                    string infPath = oKey.GetValue(_InfPath).ReadValue<string>(string.Empty);
                    if (!string.IsNullOrEmpty(infPath))
                        driverInfDetails.InfPath = infPath;
                    string driverVersion = oKey.GetValue(_DriverVersion).ReadValue<string>(string.Empty);
                    if (!string.IsNullOrEmpty(driverVersion))
                        driverInfDetails.Version = driverVersion;
                    string printProcessor = oKey.GetValue(_PrintProcessor).ReadValue<string>(string.Empty);
                    if (!string.IsNullOrEmpty(printProcessor))
                        driverInfDetails.PrintProcessor = printProcessor;
                    oKey.Close();
                }
            }
            catch (Exception exc)
            {
                LogHelper.LogException(exc, "PrinterRegistryReader.GetDriverInfDetails :  Exception occured.");
            }
            return driverInfDetails;
        }


        /// <summary>
        /// Reads the port's key under the Standard TCP/IP Port monitor, passing 0 or an empty
        /// string as the fallback for the numeric and text settings.
        /// </summary>
        public static PrinterPortDetails GetPortDetails(string portName)
        {
            PrinterPortDetails printerPortDetails = null;
            try
            {
                using (var oKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format("System\\CurrentControlSet\\Control\\Print\\Monitors\\Standard TCP/IP Port\\Ports\\{0}", portName)))
                {
                    if (oKey != null)
                    {
                        printerPortDetails = new PrinterPortDetails();
                        // IPAddress is read first, and HostName is used only when it is empty. If
                        // either value is missing, ToString throws, the exception is logged and
                        // the partly filled object is still returned.
                        printerPortDetails.IPAddress = oKey.GetValue("IPAddress").ToString();
                        if (string.IsNullOrEmpty(printerPortDetails.IPAddress))
                            printerPortDetails.IPAddress = oKey.GetValue("HostName").ToString();

                        printerPortDetails.PortNumber = oKey.GetValue("PortNumber").AsInt(0);
                        printerPortDetails.Protocol = oKey.GetValue("Protocol").AsInt(0);
                        printerPortDetails.SNMPCommunity = oKey.GetValue("SNMP Community").AsString("");
                        printerPortDetails.SNMPEnabled = oKey.GetValue("SNMP Enabled").AsInt(0);
                        printerPortDetails.SNMPIndex = oKey.GetValue("SNMP Index").AsInt(0);

                        printerPortDetails.Queue = oKey.GetValue("Queue").AsString("");
                        printerPortDetails.DoubleSpool = oKey.GetValue("Double Spool").AsInt(0);
                    }
                }
            }
            catch (Exception exc)
            {
                LogHelper.LogException(exc, "PrinterRegistryReader.GetPortDetails :  Exception occured.");
            }
            return printerPortDetails;
        }

        /// <summary>
        /// Returns Default unless data already is a T, so a DWORD read as a string yields Default
        /// rather than a conversion. The is test already fails for null.
        /// </summary>
        private static T ReadValue<T>(this object data, T Default)
        {
            T result = Default;
            if (data != null && data is T)
                result = (T)data;
            return result;
        }
    }
}
