/*
 * Display choice for KIP billing fields. The Description of Dropdown reads "ProjectNumber", not
 * "Dropdown".
 */
using System;
using System.ComponentModel;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum KIPBillingFieldDisplayOptions
    {
        None = 0,
        [Description("ProjectNumber")]
        Dropdown = 1
    }
}
