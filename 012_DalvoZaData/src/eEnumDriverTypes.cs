/*
 * Driver types with the values 2, 32 and 64, and no Flags attribute.
 */
namespace DalvoZa.Data
{
    public enum eEnumDriverTypes
    {
        Local = 2,
        Shared = 32,
        NetWork = 64,
    }
}
