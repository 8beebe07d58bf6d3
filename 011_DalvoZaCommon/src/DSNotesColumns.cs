/*
 * Notes table column names as string constants: the comment text and a default flag.
 */
namespace DalvoZa.Common
{
    public static class DSNotesColumns
    {
        public const string Comment = "Comment";
        public const string IsDefault = "IsDefault";
    }
}
