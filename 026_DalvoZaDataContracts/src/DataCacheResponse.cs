/*
 * Carries a cache reply: an update flag, a version, the cache bytes in Data, and the format and
 * type that describe them; Data is null unless set.
 */
using System;
using System.Runtime.Serialization;

namespace DalvoZa.Data.Contracts
{
     [DataContract]
    public class DataCacheResponse
    {
        [DataMember()]
        public bool IsUpdateAvailable;

        [DataMember()]
         public string Version = String.Empty;

        [DataMember()]
         public byte[] Data;

        [DataMember()]
         public DataFormat Format = DataFormat.Compressed;

        [DataMember()]
         public DataCacheType Type = DataCacheType.Popup;
    }
}
