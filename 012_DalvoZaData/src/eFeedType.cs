/*
 * Feed format: small (1) or large (2).
 */
namespace DalvoZa.Data
{
    public enum eFeedType
    {
        SmallFormat = 1,
        LargeFormat = 2
    }
}
