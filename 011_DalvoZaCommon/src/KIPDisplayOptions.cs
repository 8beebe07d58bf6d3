/*
 * KIP login validation choices. Each non-zero member carries a Description giving its display
 * text, and None (0) has no Description.
 */
using System;
using System.ComponentModel;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum KIPDisplayOptions
    {
        None = 0,
        [Description("User/Password validation")]
        UserPasswordValidation = 1,
        [Description("User/Pin validation")]
        UserPinValidation = 2,
        [Description("No Validation")]
        NoValidation = 3
    }
}
