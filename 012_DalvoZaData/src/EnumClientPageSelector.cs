/*
 * Picks the default client page (0) or its update view.
 */
namespace DalvoZa.Data
{
    public enum EnumClientPageSelector
    {
        DefaultSelect = 0,
        UpdateClient = 1
    }
}
