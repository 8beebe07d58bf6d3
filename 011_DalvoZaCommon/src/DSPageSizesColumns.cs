/*
 * Page size table column names as constants: name, units, nominal width and height, and minimum
 * and maximum bounds for each dimension.
 */
namespace DalvoZa.Common
{
    public static class DSPageSizesColumns
    {
        public const string Name = "Name";
        public const string Units = "Units";
        public const string Width = "Width";
        public const string Height = "Height";
        public const string MinWidth = "MinWidth";
        public const string MinHeight = "MinHeight";
        public const string MaxWidth = "MaxWidth";
        public const string MaxHeight = "MaxHeight";
    }
}
