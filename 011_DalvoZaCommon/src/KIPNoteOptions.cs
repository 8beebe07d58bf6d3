/*
 * How KIP notes are entered, by Dropdown or as Text; None (0) has no Description.
 */
using System;
using System.ComponentModel;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum KIPNoteOptions
    {
        None = 0,
        [Description("Dropdown")]
        Dropdown = 1,
        [Description("Text")]
        Text = 2
    }
}
