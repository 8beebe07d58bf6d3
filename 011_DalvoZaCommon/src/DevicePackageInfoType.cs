/*
 * Kinds of device package, with None as 0, the default.
 */
namespace DalvoZa.Common
{
    public enum DevicePackageInfoType
    {
        None = 0,
        MicrosoftCloudPrinter = 1,
        AbacusCloudPrinter = 2,
        WindowsLocalPrinter = 3
    }
}
