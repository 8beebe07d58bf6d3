/*
 * Unmapped item kinds; values are not in declaration order, Phase being 7.
 */
namespace DalvoZa.Data
{
    public enum UnmappedType
    {
        Project = 1,
        Phase = 7,
        Media = 2,
        Device = 6,
        BillingCode = 4,
        PageSize = 3,
        MachineName = 5
    }
}
