/*
 * Two feed types numbered 1 and 2; no member has 0, the default.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum FeedType
    {
        FeedType1 = 1,
        FeedType2 = 2
    }
}
