/*
 * Records one device install: the printer name, cache version, user and admin entries, and an
 * install date kept as plain text.
 */
using System;

namespace Abacus.Remote.Data
{
    [Serializable]
    public class DeviceInstallHistory
    {
        public string PrinterName { get; set; }
        public string CacheVersion { get; set; }
        public string[] UserInfo { get; set; }
        public string[] AdminUserInfo { get; set; }
        public string InstallDate { get; set; }
    }
}
