/*
 * Rule prompt buttons as the bits 1, 2 and 4, with no [Flags] attribute.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DeviceRuleButton
    {
        prompt_resubmit_cancel = 1,
        prompt_reroute = 2,
        prompt_continue = 4
    }
}
