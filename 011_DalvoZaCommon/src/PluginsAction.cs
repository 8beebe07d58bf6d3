/*
 * Plugin action to perform, Update or Install, with None as 0.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum PluginsAction
    {
        None=0,
        Update=1,
        Install = 2
    }
}
