using System;
using DalvoZa.Common;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Service entity which holds the cache returns values </summary>
    [Serializable]
    public class CacheReturnValue
    {
        /// <summary> initialize Cache Return Value </summary>
        public CacheReturnValue() { }
        /// <summary> Get/Set CacheByte </summary>
        public byte[] CacheByte { get; set; }
        /// <summary> Get/Set SendDataCache </summary>
        public bool SendDataCache { get; set; }
        /// <summary> Get/Set IsPasswordProtected </summary>
        public bool IsPasswordProtected { get; set; }
        /// <summary> Get/Set SendCompressedVersion </summary>
        public bool SendCompressedVersion { get; set; }
        /// <summary> Get/Set Version </summary>
        public string Version { get; set; }
        /// <summary> Get/Set RuntimeConfigVersion </summary>
        public string RuntimeConfigVersion { get; set; }
        /// <summary> Get/Set APLRefKey </summary>
        public string APLRefKey { get; set; }
        /// <summary> Get/Set UserDeptRefKey </summary>
        public string UserDeptRefKey { get; set; }
        /// <summary> Get/Set CurrentCachePassword </summary>
        public string CurrentCachePassword { get; set; }
        /// <summary> Get/Set UseMsgPackSerializer </summary>
        public bool UseMsgPackSerializer { get; set; }

        /// <summary> Get/Set ErrorMsg </summary>
        public string ErrorMsg { get; set; }
        /// <summary> Determines the page size unit  </summary>
        public Units PageSizeUnit { get; set; }
    }
}
