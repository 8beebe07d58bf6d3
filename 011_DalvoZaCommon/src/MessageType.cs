/*
 * Message categories numbered 0 to 11. The lower-case member start (9) must be matched exactly
 * when parsing by name, since Enum.Parse is case-sensitive by default.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum MessageType
    {
        None = 0,
        ActivityBilling = 1,
        ActivityValidation = 2,
        RuleNotification = 3,
        Message = 4,
        System = 5,
        AbacusNotification = 6,
        ScanToDesk = 7,
        WFH = 8,
        start = 9,
        Response = 10,
        HostApplicationMenuMessage = 11
    }
}
