using System;

namespace DalvoZa.Data
{
    // Entities that the server-side records of this part name as property types (DevicePrintQueue,
    // DeviceEmbeddedModules, BillingFieldExtendedValues, UsersSetting, UserWebLogin,
    // AccesspolicySettings, ActivityExport). Nothing reads their members.

    [Serializable]
    public class Device
    {
    }

    [Serializable]
    public class Department
    {
    }

    [Serializable]
    public class Location
    {
    }

    [Serializable]
    public class AccessPolicy
    {
    }

    [Serializable]
    public class ActivityUserSettings
    {
    }
}
