/*
 * Holds a user's identity, group, department and web manager permission code, and derives access
 * checks from that code. The five constants name the codes, and each access property compares
 * WebManagerPermission against them. HasAccessToModifyActivity builds on HasAccessToViewOnly. No
 * property stores a result, so each reflects the current code when read.
 */
using DalvoZa.DataAccess.Core;
using System.ComponentModel.DataAnnotations;
using Cyvaro.FrameWork;
using DalvoZa.Data;
using System.Data.SqlClient;

namespace DalvoZa.Data
{
    public class UserSettings3x
    {
        #region Permissions

        /// <summary>
        /// Codes run 21 to 25. Any other value, including the default 0, matches none of them, so
        /// every access check below returns false.
        /// </summary>
        public const int EWebManager_Admin = 21;
        public const int EWebManager_DepartmentAdmin = 22;
        public const int EWebManager_UserViewOnly = 23;
        public const int EWebManager_UserUnbilledOnly = 24;
        public const int EWebManager_UserAll = 25;

        #endregion Permissions

        public string UserID { get; set; }
        public string UserName { get; set; }
        public string Pin { get; set; }
        public string Password { get; set; }
        public string GroupName { get; set; }
        public string DepartmentName { get; set; }
        public string DepartmentID { get; set; }
        public string GroupID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public int WebManagerPermission { get; set; }
        public int DeviceOpControl { get; set; }
        public int PrintReleaseControl { get; set; }


        /// <summary>
        /// Valid only when both UserID and UserName are non-empty; other fields, including the
        /// permission code, are not checked.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (!string.IsNullOrEmpty(UserID) && !string.IsNullOrEmpty(UserName))
                    return true;

                return false;
            }
        }

        public bool HasAccessToDashBoard
        {
            get
            {
                // Dashboard access is for code 21 alone, the same test as IsWebAdmin.
                if (this.WebManagerPermission == EWebManager_Admin)
                    return true;

                return false;
            }
        }

        public bool HasAccessToReports
        {
            get
            {
                // Reports are open to 21 and 22; print users at 23 to 25 are refused.
                if (this.WebManagerPermission == EWebManager_Admin || this.WebManagerPermission == EWebManager_DepartmentAdmin)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// This test excludes the view-only code. Zero or an unknown code is denied modify
        /// access.
        /// </summary>
        public bool HasAccessToModifyActivity
        {
            get
            {
                // Traced: 25 passes the view check and is not 23, so true. 23 passes the view
                // check but is excluded, so false. 21, 22 and 24 also give true.
                if (this.HasAccessToViewOnly && this.WebManagerPermission != EWebManager_UserViewOnly)
                    return true;

                return false;
            }
        }

        public bool IsWebAdmin
        {
            get { return this.WebManagerPermission == EWebManager_Admin; }
        }

        public bool IsDepartmentAdmin
        {
            get { return this.WebManagerPermission == EWebManager_DepartmentAdmin; }
        }

        public bool IsPrintUser
        {
            get
            {
                // Codes 23 to 25 count as print users and 21 and 22 do not, so a user is an admin
                // or a print user, never both.
                if (this.WebManagerPermission == EWebManager_UserViewOnly 
                    || this.WebManagerPermission == EWebManager_UserUnbilledOnly 
                    || this.WebManagerPermission == EWebManager_UserAll)
                    return true;

                return false;
            }
        }

        public bool HasAccessToViewOnly
        {
            get
            {
                // Lists all five known codes, so every role can view; only an unrecognised code is
                // refused.
                switch (WebManagerPermission)
                {
                    case EWebManager_Admin:
                    case EWebManager_DepartmentAdmin:
                    case EWebManager_UserViewOnly:
                    case EWebManager_UserUnbilledOnly:
                    case EWebManager_UserAll:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public bool HasAccessToUnbilledOnly
        {
            get
            {
                // True only for 24; the all-activities user at 25 does not count as unbilled-only.
                if (this.WebManagerPermission != EWebManager_UserUnbilledOnly)
                    return false;
                return true;

            }
        }

        public bool HasAccessToAllActivities
        {
            get
            {
                // True only for 25.
                if (this.WebManagerPermission != EWebManager_UserAll)
                    return false;
                return true;

            }
        }
    }
}
