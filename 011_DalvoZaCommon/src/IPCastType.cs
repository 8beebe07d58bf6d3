namespace DalvoZa.Common
{
    using System.Xml.Serialization;

    /// <summary>
    /// IP-Cast type
    /// </summary>
    public enum IPCastType
    {
        /// <summary>
        /// Values start at 1, so default(IPCastType) is 0 and matches no member.
        /// </summary>
        Unicast = 1,
        /// <summary>
        /// Member name is kept as spelled; renaming it changes any serialized or compared text.
        /// </summary>
        Multcast = 2,
    }
}
