/*
 * Date display formats. Each Description is a .NET custom format string such as "MM/dd/yyyy".
 */
using System;
using System.ComponentModel;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DateFormat
    {
        [Description("yyyy/MM/dd")]
        YYYYMMDD = 0,

        [Description("MM/dd/yyyy")]
        MMDDYYYY = 1,

        [Description("dd/MM/yyyy")]
        DDMMYYYY = 2
    }
}
