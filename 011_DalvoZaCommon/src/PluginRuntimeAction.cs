/*
 * Runtime plugin action, where NeedChangeConfig is an alias equal to UpdateSettings (2).
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum PluginRuntimeAction
    {
        None = 0,
        Reload=1,
        UpdateSettings = 2,
        NeedChangeConfig = UpdateSettings
    }
}
