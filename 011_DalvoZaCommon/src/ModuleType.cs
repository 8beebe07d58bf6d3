/*
 * Module identifiers, used as the ModuleType value of the ModuleType attribute on other enums.
 * Each value after None is a single bit, from 0x1 to 0x800000, so values can be OR-ed and tested
 * with HasFlag. The enum has no Flags attribute, so ToString on a combined value returns a number.
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum ModuleType
    {
        None = 0,
        All = 0x0001,
        Device = 0x0002,
        BillingField = 0x0004,
        Notes = 0x0008,
        Rules = 0x0010,
        PrintingLimits = 0x0020,
        Activities = 0x0040,
        Reports = 0x0080,
        Tasks = 0x0100,
        Media = 0x0200,
        CentralServerSync = 0x0400,
        Analytics = 0x0800,
        ScanConfiguration = 0x1000,
        DeltekExport = 0x2000,
        Audit = 0x4000,
        RQM = 0x8000,
        Log = 0x10000,
        CopyConfiguration = 0x20000,
        Billing = 0x40000,
        Settings = 0x80000,
        Common = 0x100000,
        BillingAll = 0x200000,
        UsageLocations = 0x400000,
        EntityField = 0x800000

    }
}
