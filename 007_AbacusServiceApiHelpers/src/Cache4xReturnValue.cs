using System;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Service entity which holds the cache returns values of Abacus version 5.6 to 5.11</summary>
    [Serializable]
    public class Cache4xReturnValue
    {
        /// <summary> initialize Cache Return Value for Cache 4.x version</summary>
        public Cache4xReturnValue() { }
        /// <summary> Get/Set CacheByte </summary>
        public byte[] CacheByte { get; set; }

        /// <summary> Get/Set if update available</summary>
        public bool UpdateAvilable { get; set; }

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

        /// <summary> Get/Set ErrorMsg </summary>
        public string ErrorMsg { get; set; }
        /// <summary> Get/Set Logo size </summary>
        public long LogoSize { get; set; }
    }
}
