using Abacus.Remote.Data;
using Abacus.RemoteAgent.Lib;
using DalvoZa.LogManagement;
using System;

namespace Abacus.RemoteAgent.Helper
{
    /// <summary>
    /// A local printer's colour, duplex, staple, resolution and paper-size settings, read in the
    /// user's session the way the remote console reads them (PrinterLib.GetPrinterPropInfo).
    /// </summary>
    public class PrinterPropHelper
    {
        public PrinterPropInfo LoadPrinterSettings(string printerName)
        {
            try
            {
                return new PrinterLib().GetPrinterPropInfo(printerName);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "PrinterPropHelper.LoadPrinterSettings failed. {0}", printerName);
                return null;
            }
        }
    }
}
