/*
 * Plugin install state starting at 1, so 0 names no member.
 */
using System;
namespace DalvoZa.Common {
    [Serializable()]
    public enum PluginsStatus {
        Installed = 1,
        NotInstalled = 2
    }
}
