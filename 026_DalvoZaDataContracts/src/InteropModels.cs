/*
 * Numbered enumerations for data format and cache type, starting at one.
 */
namespace DalvoZa.Data.Contracts
{
    public enum DataFormat
    {
        Xml = 1,
        Compressed

    }

    public enum DataCacheType
    {
        Popup = 1,
        CopyTracking,
    }
}
