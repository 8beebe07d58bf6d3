/*
 * Holds a user ID, a setting type and setting data as private auto-properties.
 */
using System;

namespace DalvoZa.Data
{
    public class UserApplicationSettings
    {
        Guid UserID { get; set; }
        Int16 AppSettingType { get; set; }
        String SettingData { get; set; }
       
    }
}
