/*
 * Service types and pricing models used as foreign keys in the device capability table, plus deny
 * and limit flags for device capabilities and the two device service types.
 */
using System;
namespace DalvoZa.Data
{
    public enum eServiceTypes
    {
        //Service Types (for FK in device cap table)
        Print = 1,
        Copy = 2,
        Scan = 3,
        RIP = 4,
        Fax = 5,
        Phone = 6,
        Time = 7
    }
    public enum ePricingMOdel
    {
        //Pricing Models (for FK in device cap table)
        Sheet = 1,
        SqFeet = 2,
        /// <summary>
        /// Linear is 5; values 3 and 4 have no member.
        /// </summary>
        Linear = 5
    }
    [Flags]
    public enum eEnumDeviceCapPermissions
    {
        /// <summary>
        /// DenyAll is its own bit, so setting every specific deny bit does not also set it.
        /// </summary>
        DenyAll = 1,
        DenyPrint = 2,
        DenyCopy = 4,
        DenyScanToNetwork = 8,
        DenyScanToEmail = 16,
        DenyScanToBox = 32,
        DenyFax = 64,
        DenyLocalReprint = 128,
        DenyAdminOperations = 256,
        LimitToBWOnly = 512,
        LimitToDuplexOnly = 1024

    }

    public enum eEnumDeviceServiceType
    {
        PrintQueue = 1,
        CopyTracking = 2
    }
}
