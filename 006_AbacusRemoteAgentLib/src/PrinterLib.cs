using Abacus.Remote.Data;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;

namespace Abacus.RemoteAgent.Lib
{
    /// <summary>
    /// Queue work of the console on the local print spooler: installs a printer with its port,
    /// removes queues, reads a printer's capabilities, sets a printer's ACL, turns bidirectional
    /// support back on and restarts the spooler service.
    /// </summary>
    public class PrinterLib
    {
        private static readonly string[] _WindowsPrinters = { "OneNote", "XPS Document Writer", "Print to PDF", "Fax" };

        /// <summary>
        /// Creates the printer's port (Standard TCP/IP for raw and LPR, an internet port for IPP)
        /// and its queue on the installed driver. An existing queue of the same name is moved to
        /// the new port and driver.
        /// </summary>
        public bool InstallPrinter(PrinterConfiguration printerDetails, UserConfiguration userConfiguration, out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                LogHelper.LogInformation("PrinterLib.InstallPrinter : Installing printer {0} with driver {1} for {2}", printerDetails.PrinterName,
                    printerDetails.DriverName, userConfiguration == null ? "" : userConfiguration.LogedOnUserName);
                PrinterPortConfiguration port = printerDetails.PortConfiguration ?? new PrinterPortConfiguration();
                if (port.PortType == PortType.IPPPort || port.PortType == PortType.IPPSPort)
                    return InstallInternetPrinter(printerDetails, port, out errorMessage);

                string portName = CreatePort(port, out errorMessage);
                if (portName == null)
                    return false;

                IntPtr handle = NativeMethods.Open(printerDetails.PrinterName, NativeMethods.PRINTER_ALL_ACCESS);
                if (handle != IntPtr.Zero)
                {
                    try
                    {
                        bool updated = UpdatePrinter(handle, info =>
                        {
                            info.pPortName = portName;
                            info.pDriverName = printerDetails.DriverName;
                            info.pComment = printerDetails.Comments;
                            return info;
                        });
                        if (!updated)
                            errorMessage = "Failed to update the existing printer.";
                        return updated;
                    }
                    finally
                    {
                        NativeMethods.ClosePrinter(handle);
                    }
                }

                NativeMethods.PRINTER_INFO_2 printerInfo = new NativeMethods.PRINTER_INFO_2
                {
                    pPrinterName = printerDetails.PrinterName,
                    pPortName = portName,
                    pDriverName = printerDetails.DriverName,
                    pComment = printerDetails.Comments,
                    pPrintProcessor = "winprint",
                    pDatatype = "RAW",
                };
                handle = NativeMethods.AddPrinter(null, 2, ref printerInfo);
                if (handle == IntPtr.Zero)
                {
                    errorMessage = string.Format("Failed to add printer ({0}).", new Win32Exception(Marshal.GetLastWin32Error()).Message);
                    LogHelper.LogError("PrinterLib.InstallPrinter : AddPrinter failed. {0}", errorMessage);
                    return false;
                }
                NativeMethods.ClosePrinter(handle);
                LogHelper.LogInformation("PrinterLib.InstallPrinter : Printer installed. {0} on {1}", printerDetails.PrinterName, portName);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = "Failed to install printer.";
                LogHelper.LogException(ex, "Error in PrinterLib.InstallPrinter()");
                return false;
            }
        }

        public bool RemoveQueue(string queueName)
        {
            IntPtr handle = NativeMethods.Open(queueName, NativeMethods.PRINTER_ALL_ACCESS);
            if (handle == IntPtr.Zero)
            {
                LogHelper.LogError("PrinterLib.RemoveQueue : Cannot open printer {0}. Error {1}", queueName, Marshal.GetLastWin32Error());
                return false;
            }
            try
            {
                bool deleted = NativeMethods.DeletePrinter(handle);
                if (deleted)
                    LogHelper.LogInformation("PrinterLib.RemoveQueue : Printer removed. {0}", queueName);
                else
                    LogHelper.LogError("PrinterLib.RemoveQueue : DeletePrinter failed for {0}. Error {1}", queueName, Marshal.GetLastWin32Error());
                return deleted;
            }
            finally
            {
                NativeMethods.ClosePrinter(handle);
            }
        }

        /// <summary>
        /// Removes every local queue except the ones Windows brings (OneNote, XPS, PDF, Fax).
        /// </summary>
        public bool RemoveAllQueues()
        {
            bool allRemoved = true;
            foreach (string printer in PrinterSettings.InstalledPrinters.Cast<string>().ToList())
            {
                if (printer.StartsWith(@"\\") || _WindowsPrinters.Any(p => printer.IndexOf(p, StringComparison.OrdinalIgnoreCase) >= 0))
                    continue;
                allRemoved &= RemoveQueue(printer);
            }
            return allRemoved;
        }

        /// <summary>
        /// Colour, duplex, staple, resolutions and paper sizes of an installed printer; null when
        /// the printer is unknown.
        /// </summary>
        public PrinterPropInfo GetPrinterPropInfo(string printerName)
        {
            PrinterSettings settings = new PrinterSettings { PrinterName = printerName };
            if (!settings.IsValid)
            {
                LogHelper.LogError("PrinterLib.GetPrinterPropInfo : Printer not found. {0}", printerName);
                return null;
            }
            return new PrinterPropInfo
            {
                SupportColor = settings.SupportsColor.ToString(),
                SupportDuplex = settings.CanDuplex.ToString(),
                SupportStaple = (NativeMethods.DeviceCapabilities(printerName, null, NativeMethods.DC_STAPLE, IntPtr.Zero, IntPtr.Zero) > 0).ToString(),
                Resolution = string.Join(",", settings.PrinterResolutions.Cast<PrinterResolution>()
                    .Select(r => r.Kind == PrinterResolutionKind.Custom ? r.X + "x" + r.Y : r.Kind.ToString())),
                AvilablePaperSize = string.Join(",", settings.PaperSizes.Cast<PaperSize>().Select(p => p.PaperName)),
            };
        }

        /// <summary>
        /// Replaces the printer's DACL. Administrators, SYSTEM and the admin users manage the
        /// printer and all documents, document owners manage their own; Full lets everyone print,
        /// Restricted only the listed users. Names that do not resolve to an account are skipped.
        /// </summary>
        public bool ApplyACL(AccessTypeEnum accessType, string printerName, string[] userInfo, string[] adminUserInfo, out string errorMessage)
        {
            errorMessage = string.Empty;
            IntPtr handle = IntPtr.Zero, descriptor = IntPtr.Zero, printerInfo3 = IntPtr.Zero;
            try
            {
                RawAcl dacl = new RawAcl(GenericAcl.AclRevision, 0);
                AddAdminAces(dacl, new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null));
                AddAdminAces(dacl, new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null));
                dacl.InsertAce(dacl.Count, new CommonAce(AceFlags.ObjectInherit | AceFlags.InheritOnly, AceQualifier.AccessAllowed,
                    NativeMethods.GENERIC_ALL, new SecurityIdentifier(WellKnownSidType.CreatorOwnerSid, null), false, null));
                List<SecurityIdentifier> users = accessType == AccessTypeEnum.Full
                    ? new List<SecurityIdentifier> { new SecurityIdentifier(WellKnownSidType.WorldSid, null) }
                    : ResolveAccounts(userInfo);
                List<SecurityIdentifier> admins = ResolveAccounts(adminUserInfo);
                if (users.Count == 0 && admins.Count == 0)
                {
                    errorMessage = "None of the users could be found.";
                    return false;
                }
                foreach (SecurityIdentifier user in users)
                    dacl.InsertAce(dacl.Count, new CommonAce(AceFlags.None, AceQualifier.AccessAllowed, NativeMethods.PRINTER_ACCESS_USE_READ, user, false, null));
                foreach (SecurityIdentifier admin in admins)
                    AddAdminAces(dacl, admin);

                RawSecurityDescriptor securityDescriptor = new RawSecurityDescriptor(ControlFlags.DiscretionaryAclPresent, null, null, null, dacl);
                byte[] binary = new byte[securityDescriptor.BinaryLength];
                securityDescriptor.GetBinaryForm(binary, 0);
                descriptor = Marshal.AllocHGlobal(binary.Length);
                Marshal.Copy(binary, 0, descriptor, binary.Length);
                printerInfo3 = Marshal.AllocHGlobal(IntPtr.Size);
                Marshal.WriteIntPtr(printerInfo3, descriptor);

                handle = NativeMethods.Open(printerName, NativeMethods.PRINTER_ALL_ACCESS);
                if (handle == IntPtr.Zero || !NativeMethods.SetPrinter(handle, 3, printerInfo3, 0))
                {
                    errorMessage = string.Format("Failed to apply the printer ACL ({0}).", new Win32Exception(Marshal.GetLastWin32Error()).Message);
                    LogHelper.LogError("PrinterLib.ApplyACL : {0} {1}", printerName, errorMessage);
                    return false;
                }
                LogHelper.LogInformation("PrinterLib.ApplyACL : {0} ACL applied to {1}", accessType, printerName);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = "Failed to apply the printer ACL.";
                LogHelper.LogException(ex, "Error in PrinterLib.ApplyACL()");
                return false;
            }
            finally
            {
                if (handle != IntPtr.Zero)
                    NativeMethods.ClosePrinter(handle);
                if (printerInfo3 != IntPtr.Zero)
                    Marshal.FreeHGlobal(printerInfo3);
                if (descriptor != IntPtr.Zero)
                    Marshal.FreeHGlobal(descriptor);
            }
        }

        /// <summary>
        /// Turns the printer's bidirectional support (PRINTER_ATTRIBUTE_ENABLE_BIDI) back on.
        /// </summary>
        public bool RestoreBiDirectional(string printerName, out string errorMessage)
        {
            errorMessage = string.Empty;
            IntPtr handle = NativeMethods.Open(printerName, NativeMethods.PRINTER_ALL_ACCESS);
            if (handle == IntPtr.Zero)
            {
                errorMessage = "Printer not found.";
                return false;
            }
            try
            {
                if (UpdatePrinter(handle, info => { info.Attributes |= NativeMethods.PRINTER_ATTRIBUTE_ENABLE_BIDI; return info; }))
                    return true;
                errorMessage = "Failed to restore bidirectional support.";
                return false;
            }
            finally
            {
                NativeMethods.ClosePrinter(handle);
            }
        }

        public void RestartPrintSpoolerService()
        {
            using (ServiceController spooler = new ServiceController("Spooler"))
            {
                if (spooler.Status != ServiceControllerStatus.Stopped && spooler.Status != ServiceControllerStatus.StopPending)
                    spooler.Stop();
                spooler.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(60));
                spooler.Start();
                spooler.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(60));
            }
            LogHelper.LogInformation("PrinterLib.RestartPrintSpoolerService : Spooler restarted.");
        }

        #region Private methods

        /// <summary>
        /// Adds a Standard TCP/IP port (raw: PortDetails is the port number, 9100 when empty; LPR:
        /// PortDetails is the queue) named CustomPortName or "IP_address[_queue|_port]"; an existing
        /// port of that name is kept. Other port types use PortDetails as an existing port name
        /// ("nul:" when empty). Null on failure.
        /// </summary>
        private string CreatePort(PrinterPortConfiguration port, out string errorMessage)
        {
            errorMessage = string.Empty;
            bool isRaw = port.PortType == PortType.TCPPortRaw;
            if (!isRaw && port.PortType != PortType.TCPPortLPR)
                return string.IsNullOrEmpty(port.PortDetails) ? "nul:" : port.PortDetails;

            int portNumber = isRaw ? port.PortDetails.AsInt(9100) : 515;
            string queue = isRaw ? string.Empty : port.PortDetails.AsString();
            string portName = !string.IsNullOrEmpty(port.CustomPortName) ? port.CustomPortName
                : "IP_" + port.PrinterIPAddress + (isRaw ? (portNumber == 9100 ? "" : "_" + portNumber) : "_" + queue);
            NativeMethods.PORT_DATA_1 portData = new NativeMethods.PORT_DATA_1
            {
                sztPortName = portName,
                dwVersion = 1,
                dwProtocol = (uint)(isRaw ? NativeMethods.PROTOCOL_RAWTCP_TYPE : NativeMethods.PROTOCOL_LPR_TYPE),
                cbSize = (uint)Marshal.SizeOf(typeof(NativeMethods.PORT_DATA_1)),
                sztHostAddress = port.PrinterIPAddress,
                sztSNMPCommunity = port.SNMPCommunityName.AsString("public"),
                dwDoubleSpool = port.EnableLPRByteCounting ? 1u : 0u,
                sztQueue = queue,
                sztIPAddress = string.Empty,
                Reserved = new byte[540],
                dwPortNumber = (uint)portNumber,
                dwSNMPEnabled = port.SNMPStatusEnabled ? 1u : 0u,
                dwSNMPDevIndex = (uint)port.SNMPDeviceIndex,
            };
            IntPtr monitor = NativeMethods.Open(",XcvMonitor Standard TCP/IP Port", NativeMethods.SERVER_ACCESS_ADMINISTER);
            if (monitor == IntPtr.Zero)
            {
                errorMessage = "Failed to open the Standard TCP/IP Port monitor.";
                LogHelper.LogError("PrinterLib.CreatePort : {0} Error {1}", errorMessage, Marshal.GetLastWin32Error());
                return null;
            }
            try
            {
                int needed, status;
                bool called = NativeMethods.XcvData(monitor, "AddPort", ref portData, (int)portData.cbSize, IntPtr.Zero, 0, out needed, out status);
                if (!called || (status != 0 && status != NativeMethods.ERROR_ALREADY_EXISTS))
                {
                    errorMessage = string.Format("Failed to add port {0} ({1}).", portName, new Win32Exception(called ? status : Marshal.GetLastWin32Error()).Message);
                    LogHelper.LogError("PrinterLib.CreatePort : {0}", errorMessage);
                    return null;
                }
                LogHelper.LogInformation("PrinterLib.CreatePort : Port {0} ready ({1}).", portName, status == 0 ? "added" : "exists");
                return portName;
            }
            finally
            {
                NativeMethods.ClosePrinter(monitor);
            }
        }

        /// <summary>
        /// IPP queues are made by printui on an internet port: PortDetails is the printer's URL, or
        /// its path on http(s)://address:631/ ("ipp/print" when empty).
        /// </summary>
        private bool InstallInternetPrinter(PrinterConfiguration printerDetails, PrinterPortConfiguration port, out string errorMessage)
        {
            errorMessage = string.Empty;
            string url = port.PortDetails.AsString();
            if (url.IndexOf("://", StringComparison.Ordinal) < 0)
                url = string.Format("{0}://{1}:631/{2}", port.PortType == PortType.IPPSPort ? "https" : "http", port.PrinterIPAddress,
                    string.IsNullOrEmpty(url) ? "ipp/print" : url.TrimStart('/'));
            string arguments = string.Format("printui.dll,PrintUIEntry /if /q /u /b \"{0}\"{1} /r \"{2}\" /m \"{3}\"", printerDetails.PrinterName,
                string.IsNullOrEmpty(printerDetails.InfPath) ? "" : " /f \"" + printerDetails.InfPath + "\"", url, printerDetails.DriverName);
            LogHelper.LogInformation("PrinterLib.InstallInternetPrinter : rundll32 {0}", arguments);
            using (Process process = Process.Start(new ProcessStartInfo("rundll32.exe", arguments) { UseShellExecute = false, CreateNoWindow = true }))
            {
                if (!process.WaitForExit(300000))
                {
                    errorMessage = "Timed out installing the printer.";
                    return false;
                }
            }
            IntPtr handle = NativeMethods.Open(printerDetails.PrinterName, NativeMethods.PRINTER_ALL_ACCESS);
            if (handle == IntPtr.Zero)
            {
                errorMessage = "Failed to install the IPP printer.";
                return false;
            }
            NativeMethods.ClosePrinter(handle);
            return true;
        }

        /// <summary>
        /// Reads the printer's PRINTER_INFO_2, lets change alter it and writes it back (security
        /// descriptor unchanged).
        /// </summary>
        private static bool UpdatePrinter(IntPtr handle, Func<NativeMethods.PRINTER_INFO_2, NativeMethods.PRINTER_INFO_2> change)
        {
            int needed;
            NativeMethods.GetPrinter(handle, 2, IntPtr.Zero, 0, out needed);
            if (needed <= 0)
                return false;
            IntPtr buffer = Marshal.AllocHGlobal(needed);
            IntPtr updated = IntPtr.Zero;
            try
            {
                if (!NativeMethods.GetPrinter(handle, 2, buffer, needed, out needed))
                    return false;
                NativeMethods.PRINTER_INFO_2 info = change((NativeMethods.PRINTER_INFO_2)Marshal.PtrToStructure(buffer, typeof(NativeMethods.PRINTER_INFO_2)));
                info.pSecurityDescriptor = IntPtr.Zero;
                updated = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeMethods.PRINTER_INFO_2)));
                Marshal.StructureToPtr(info, updated, false);
                bool result = NativeMethods.SetPrinter(handle, 2, updated, 0);
                if (!result)
                    LogHelper.LogError("PrinterLib.UpdatePrinter : SetPrinter failed. Error {0}", Marshal.GetLastWin32Error());
                Marshal.DestroyStructure(updated, typeof(NativeMethods.PRINTER_INFO_2));
                return result;
            }
            finally
            {
                if (updated != IntPtr.Zero)
                    Marshal.FreeHGlobal(updated);
                Marshal.FreeHGlobal(buffer);
            }
        }

        private static void AddAdminAces(RawAcl dacl, SecurityIdentifier sid)
        {
            dacl.InsertAce(dacl.Count, new CommonAce(AceFlags.None, AceQualifier.AccessAllowed, NativeMethods.PRINTER_ALL_ACCESS, sid, false, null));
            dacl.InsertAce(dacl.Count, new CommonAce(AceFlags.ObjectInherit | AceFlags.InheritOnly, AceQualifier.AccessAllowed, NativeMethods.GENERIC_ALL, sid, false, null));
        }

        private static List<SecurityIdentifier> ResolveAccounts(string[] accounts)
        {
            List<SecurityIdentifier> sids = new List<SecurityIdentifier>();
            foreach (string account in accounts ?? new string[0])
            {
                if (string.IsNullOrWhiteSpace(account))
                    continue;
                try
                {
                    SecurityIdentifier sid = (SecurityIdentifier)new NTAccount(account).Translate(typeof(SecurityIdentifier));
                    if (!sids.Contains(sid))
                        sids.Add(sid);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError("PrinterLib.ResolveAccounts : Account {0} not found. {1}", account, ex.Message);
                }
            }
            return sids;
        }

        #endregion Private methods
    }
}
