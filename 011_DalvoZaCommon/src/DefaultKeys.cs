/*
 * Keys naming default values, such as width, length, user, and activity per page or per job.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DefaultKeys
    {
        None = 0,
        Width = 1,
        Length = 2,
        UserName = 3,
        UseID = 4,
        ActivityPerPage = 5,
        ActivityPerJob = 6
    }
}
