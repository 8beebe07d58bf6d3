/*
 * Kinds of print driver; PC is an alias of WinPrintDriver at 1.
 */
namespace DalvoZa.Common
{
    public enum DriverType
    {
        None=0,
        WinPrintDriver=1,
        MacPrintDriver=2,
        AbacusCloudPrintDriver =3,
        PC = WinPrintDriver,
        Full = 4
    }

}
