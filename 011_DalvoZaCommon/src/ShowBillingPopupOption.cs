/*
 * Billing popup choices start at 1, so 0 has no name.
 */
namespace DalvoZa.Common;

using System;

[Serializable]
public enum ShowBillingPopupOption
{
    Always = 1,
    WhenIncomplete = 2,
    Never = 3,
    UseConfigurationValue = 4,
}
