/*
 * Distinct power-of-two codes that MissingAction.ActionTaken can hold.
 */
namespace DalvoZa.DataAccess.Core
{
    public enum ActionTaken
    {
        Added2ExtraData = 1,
        DuplicateColumn = 2,
        Ignored = 4,
        RaiseException = 8
    }
}
