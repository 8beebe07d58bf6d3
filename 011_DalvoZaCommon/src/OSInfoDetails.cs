using System;

namespace DalvoZa.Common
{
    /// <summary>
    /// Operating system of this machine as sent to the server in requests (filled by
    /// WinUtility.GetOSInfo).
    /// </summary>
    [Serializable]
    public class OSInfoDetails
    {
        public string Name { get; set; }
        public string Version { get; set; }
        public string ServicePack { get; set; }
        public string Architecture { get; set; }
    }
}
