namespace DalvoZa.Common
{
    /// <summary>
    /// Default 0 is Unknown, so an unset value never reads as IPv4.
    /// </summary>
    public enum IPAddressType
    {
        /// <summary>
        /// Address family not determined.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// IP-V4 IPAddress
        /// </summary>
        IP4Address = 1,

        /// <summary>
        /// IP-V6 IPAddress
        /// </summary>
        IP6Address = 2,
    }
}
