/*
 * Top-level remote settings: whether a new cache is available, with its cache and sync versions,
 * plus a server signature, the list of available devices and the repository server to use.
 */
using System;
using System.Collections.Generic;

namespace Abacus.Remote.Data
{
    [Serializable]
    public class RemoteConfiguration
    {
        public RemoteConfiguration(){}

        public bool NewRqCacheAvailable { get; set; }
        public string NewRqCacheVersion{ get; set; }
        public string NewRqSyncVersion { get; set; }
        public string ServerSignature { get; set; }
        public List<AvailableDevice> AvailableDevices{ get; set; }
        public RepositoryServerInfo RepositoryServer { get; set; }
    }
}
