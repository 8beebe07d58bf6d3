/*
 * An empty internal class with no members, visible only inside this assembly.
 */
namespace DalvoZa.Data
{
    internal class EnumBillingFields
    {
    }
}
