/*
 * Clone contract; the generic form returns T instead of object.
 */
namespace DalvoZa.DataCache
{
    public interface IDeepCloneable
    {
        object Clone();
    }

    public interface IDeepCloneable<T>: IDeepCloneable
    {
        new T Clone();
    }

}
