/*
 * Picks the default equipment page or one of three update views.
 */
namespace DalvoZa.Data
{
    public enum EnumEquipmentPageSelector
    {
        DefaultSelect = 0,
        UpdateEquipment = 1,
        UpdateCopyTracking=2,
        UpdatePrintQueau=3
    }
}
