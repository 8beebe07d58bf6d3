/*
 * Whether a KIP field is Required or Optional; None (0) has no Description.
 */
using System;
using System.ComponentModel;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum KIPFieldValidations
    {
        None = 0,
        [Description("Required")]
        Required = 1,
        [Description("Optional")]
        Optional = 2
    }
}
