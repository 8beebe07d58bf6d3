/*
 * Describes a request for a data cache: the cache type wanted, the format to return it in, and the
 * requesting machine's addresses, application, port and logged-on user.
 */
using System.Runtime.Serialization;

namespace DalvoZa.Data.Contracts
{
    [DataContract]
    public class DataCacheExRequest
    {
        [DataMember()]
        public string Version = string.Empty;

        [DataMember()]
        public DataCacheType Type = DataCacheType.Popup;

        [DataMember()]
        public DataFormat ReturnCacheFormat = DataFormat.Compressed;

        [DataMember()]
        public string MachineName = string.Empty;

        [DataMember()]
        public string IPV4Address = string.Empty;

        [DataMember()]
        public string IPV6Address = string.Empty;

        [DataMember()]
        public string ApplicationName = string.Empty;

        [DataMember()]
        public string ApplicationVersion = string.Empty;

        /// <summary>
        /// ApplicationPort is a short, so it can hold at most 32767; the default is 9090.
        /// </summary>
        [DataMember()]
        public short ApplicationPort = 9090;

        [DataMember()]
        public string CurrentLoggedOnUser = string.Empty;
    }
}
