/*
 * Flag bits limiting what may be done with retrieved print jobs; ReleaseJobsonLogin (1024) is the
 * only member not phrased as a denial or limit.
 */
using System;

namespace DalvoZa.Data
{
    [Flags]
    public enum eEnumPrintRetrivalPermissions
    {
        DenyAll = 1,
        DenyDeleteJobs = 2,
        DenyPrintWithOptions = 4,
        DenyChangeCopies = 8,
        DenyChangeDuplex = 16,
        DenyChangeStaple = 32,
        DenyChangeColorMode = 64,
        DenyChangePaperTray = 128,
        LimitToBWOnly = 256,
        LimitToDuplexOnly = 512,
        ReleaseJobsonLogin = 1024
     
       

    }
}
