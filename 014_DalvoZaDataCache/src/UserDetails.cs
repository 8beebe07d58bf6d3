/*
 * Holds a user's identity, permissions, credentials, group, company and department data, with a
 * deep Clone that copies every field into a new instance.
 */
using System.Collections.Generic;

namespace DalvoZa.DataCache
{
    /// <summary>
    /// Serves as a data holding object to hold user details to be stored on the local
    /// PopupCache as delivered by the PopupServer.
    /// </summary>
    public class UserDetails :IDeepCloneable<UserDetails>, IDeepCloneable
    {
        public string UserDeptRefKey = string.Empty;
        public int DevicePermissions;
        public string UserName = string.Empty;
        public string DatabaseID = string.Empty;  
        public string DomainName = string.Empty;
        
        public string FirstName = string.Empty;
        public string LastName = string.Empty;
        public string Email = string.Empty;
        /// <summary>
        /// Department entries as string pairs; Clone copies them into a new dictionary, so the
        /// clone and the source never share it.
        /// </summary>
        public Dictionary<string, string> Departments = new Dictionary<string, string>();
        public string GroupName = string.Empty;
        public string GroupID = string.Empty;
        public int PrintReleasePermissions;
        public string PIN = string.Empty;
        public string Password = string.Empty;
        //User Details WebManager
        public int WebManagerPermission = -1;
        public bool HasWebManagerAccess = false;

        public string CompanyName = string.Empty;
        public string CompnayID = string.Empty;

        /// <summary>
        /// Deep Clone
        /// </summary>
        /// <returns></returns>
        public UserDetails Clone()
        {
            // String and int fields are copied by assignment; strings are immutable, so sharing
            // their references does not link the two objects.
            UserDetails obj = new UserDetails();
            obj.DatabaseID = this.DatabaseID;
            obj.DomainName = this.DomainName;
            obj.FirstName = this.FirstName;
            obj.LastName = this.LastName;
            obj.Email = this.Email;
            obj.GroupName = this.GroupName;
            obj.GroupID = this.GroupID;
            obj.DevicePermissions = this.DevicePermissions;
            obj.UserName = this.UserName;
            obj.PrintReleasePermissions = this.PrintReleasePermissions;
            obj.UserDeptRefKey = this.UserDeptRefKey;
            obj.PIN = this.PIN;
            obj.Password = this.Password;
            obj.WebManagerPermission = this.WebManagerPermission;
            obj.HasWebManagerAccess = this.HasWebManagerAccess;
            obj.CompanyName = this.CompanyName;
            obj.CompnayID = this.CompnayID;

            // A null source dictionary leaves the clone with the fresh empty one from the
            // initializer rather than null. Any field added to the class must also be copied in
            // this method, or clones won't carry it.
            if (this.Departments != null)
            {
                obj.Departments = new Dictionary<string, string>();

                foreach (string key in this.Departments.Keys)
                {
                    string value = this.Departments[key];
                    obj.Departments.Add(key, value);
                }
            }
            
            return obj;
        }

        #region IDeepCloneable Members

        object IDeepCloneable.Clone()
        {
            return this.Clone();
        }

        #endregion
    }
}
