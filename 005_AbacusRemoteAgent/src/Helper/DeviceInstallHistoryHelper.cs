using Abacus.Remote.Data;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.Collections.Generic;
using System.IO;

namespace Abacus.RemoteAgent.Helper
{
    /// <summary>
    /// The queues this agent installed on the machine, for every user: an XML list of
    /// DeviceInstallHistory in DeviceInstallHistory.config under the common PopupData folder.
    /// </summary>
    public class DeviceInstallHistoryHelper
    {
        private static readonly object _lock = new object();

        private string StorePath
        {
            get { return Path.Combine(new CommonHelper().GetCommonAppDataPath(), "DeviceInstallHistory.config"); }
        }

        public DeviceInstallHistory GetItem(string printerName)
        {
            return GetAllItems().Find(p => p.PrinterName == printerName);
        }

        /// <summary>
        /// Adds the entry, or replaces the one with the same printer name.
        /// </summary>
        public void AddItem(DeviceInstallHistory item)
        {
            lock (_lock)
            {
                List<DeviceInstallHistory> items = GetAllItems();
                DeviceInstallHistory existing = items.Find(p => p.PrinterName == item.PrinterName);
                if (string.IsNullOrEmpty(item.InstallDate))
                    item.InstallDate = existing != null && !string.IsNullOrEmpty(existing.InstallDate) ? existing.InstallDate : DateTime.Now.ToString("yyyyMMddHHmmss");
                items.RemoveAll(p => p.PrinterName == item.PrinterName);
                items.Add(item);
                File.WriteAllText(StorePath, items.ToXml());
            }
        }

        /// <summary>
        /// Never null: an empty list when there is no history or it cannot be read.
        /// </summary>
        public List<DeviceInstallHistory> GetAllItems()
        {
            try
            {
                string path = StorePath;
                if (File.Exists(path))
                    return File.ReadAllText(path).FromXMLToObject<List<DeviceInstallHistory>>() ?? new List<DeviceInstallHistory>();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "DeviceInstallHistoryHelper.GetAllItems : unable to read the install history.");
            }
            return new List<DeviceInstallHistory>();
        }
    }
}
