/*
 * Holds one department identifier as a string, marked Serializable.
 */
using System;

namespace DalvoZa.Data.UserSettings
{
    [Serializable]
    public class UserDepartment
    {
        public string DepartmentID { get; set; }
    }
}
