/*
 * How notes are shown, as a global list or a text field; None (0) has no Description.
 */
using System;
using System.ComponentModel;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum NotesDisplayOption
    {
        None = 0,
        [Description("Global notes list")]
        GlobalNotesList = 1,
        [Description("Text field")]
        TextField = 2,
    }
}
