/*
 * Plugin hosting modes from 1 to 6, with Unknown as 0. The later names are aliases:
 * OUTPROC_SEPARATE equals Outproc_new (3), and Mode_Shared_Process equals Outproc_shared (4).
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum PluginIsolationMode
    {
        Inporc_new_appdomain = 1,
        Inproc_shared_appdomain = 2,
        Outproc_new = 3,
        Outproc_shared = 4,
        Inproc_host_appdomain = 5,
        Unknown=0,
        Isolated = 6,
        INPROC_NEW_APPDOMAIN = Inporc_new_appdomain,
        INPROC_SHARED_APPDOMAIN = Inproc_shared_appdomain,
        OUTPROC_SEPARATE = Outproc_new,
        OUTPROC_SHARED = Outproc_shared,
        Mode_Shared_Process = Outproc_shared,
        APPLICATION_APPDOMAIN = Inproc_host_appdomain
    }
}
