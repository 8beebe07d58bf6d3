/*
 * Field selection kinds: text, drop-down or drop list, numbered 1 to 3.
 */
namespace DalvoZa.Data
{
    public enum eFieldSelectionType
    {
        Text = 1,
        DropDown = 2,
        Droplist = 3
    }
}
