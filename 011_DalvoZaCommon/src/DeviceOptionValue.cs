/*
 * Device job options as bit values 1, 2, 4 and 8, listed out of order and with no [Flags]
 * attribute.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DeviceOptionValue
    {
        AskToResubmit = 1,
        RecommendReroute = 2,
        AllowJobAttrChange = 8,
        AllowToContinue = 4
    }
}
