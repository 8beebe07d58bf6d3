/*
 * Represents a web user and answers permission questions from the single WebPermissions bitmask.
 * Each area check first asks PermissionsValidator.IsWebPermissionEnabled about the area's None
 * flag and returns false when it is not reported enabled. Otherwise it returns the validator's
 * answer for the area's View or Modify flag. IsReportsAccesEnabled checks one flag with no gate,
 * GetActivityVisibility picks among three visibility levels, and IsValid tests only the identity
 * fields. The class itself declares no fill method and has no data-filler base.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DalvoZa.DataAccess;
using DalvoZa.DataAccess.Core;
using Cyvaro.FrameWork.LogManagement;

namespace DalvoZa.Data
{
    public class UserWebLogin
    {
        /// <summary>
        /// UserID and UserName are the two fields that IsValid requires.
        /// </summary>
        [DataMember]
        [DatabaseColumn(DBColName = "UserID")]
        public String UserID { get; set; }

        [DatabaseColumn(DBColName = "UserName")]
        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "FirstName")]
        public string FirstName { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "LastName")]
        public string LastName { get; set; }

        [DatabaseColumn(DBColName = "Email")]
        [DataMember]
        public string Email { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "DomainName")]
        public string DomainName { get; set; }

        /// <summary>
        /// GroupID and DepartmentID are held as strings here, unlike the Guid GroupID in
        /// UsersSetting.
        /// </summary>
        [DatabaseColumn(DBColName = "GroupID")]
        [DataMember]
        public string GroupID { get; set; }

        /// <summary>
        /// Every permission method in this class reads only this value, so changing it changes all
        /// of their answers at once.
        /// </summary>
        [DataMember]
        [DatabaseColumn(DBColName = "WebPermissions")]
        public long WebPermissions { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "DepartmentID")]
        public string DepartmentID { get; set; }

        [DatabaseColumn(DBColName = "GroupName")]
        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "LocationID")]
        public string LocationID { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "AccountID")]
        public string AccountID { get; set; }

        [DataMember]
        [DatabaseColumn(DBColName = "Name")]
        public string Name { get; set; }


        /// <summary>
        /// True only when both UserID and UserName are non-null and non-empty. A whitespace-only
        /// value such as " " still passes, and no other field is checked.
        /// </summary>
        public bool IsValid()
        {
            if (this.UserID != null && this.UserID != string.Empty &&
                this.UserName != null && this.UserName != string.Empty)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The None flag gates the answer. If the validator reports both DeviceAccessNone and
        /// DeviceAccessView enabled, this returns true. If DeviceAccessNone is not reported
        /// enabled, it returns false even when DeviceAccessView is. The Modify method below uses
        /// the same gate.
        /// </summary>
        public bool IsDeviceAccessViewEnabled()
        {
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.DeviceAccessNone))
            {
                return false;
            }

            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.DeviceAccessView);
        }

        public bool IsDeviceAccessModifyEnabled()
        {
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.DeviceAccessNone))
            {
                return false;
            }
            // After the shared DeviceAccessNone gate, only the Modify flag decides. A user can
            // pass this check while failing the View check, since that one reads a different flag.
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.DeviceAccessModify);
        }

        public bool IsActivityViewEnabled()
        {
            // Activity checks follow the same pattern, with ActivityAccessNone as the gate.
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.ActivityAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.ActivityAccessView);
        }

        public bool IsActivityModifyEnabled()
        {
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.ActivityAccessNone))
            {
                return false;
            }
            // Once the gate passes, only ActivityAccessModify decides. Visibility scope is a
            // separate question, answered by GetActivityVisibility.
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.ActivityAccessModify);
        }

        public bool IsProjectAccessViewEnabled()
        {
            // Project access uses ProjectAccessNone as its gate, then reads ProjectAccessView.
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.ProjectAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.ProjectAccessView);
        }

        public bool IsProjectAccessModifyEnabled()
        {
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.ProjectAccessNone))
            {
                return false;
            }
            // Modify is read from ProjectAccessModify alone, once the ProjectAccessNone gate
            // passes.
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.ProjectAccessModify);
        }

        public bool IsUserGroupAccessViewEnabled()
        {
            // User and group administration follows the gate pattern, with UserGroupAccessNone as
            // the gate.
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.UserGroupAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.UserGroupAccessView);
        }

        public bool IsUserGroupAccessModifyEnabled()
        {
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.UserGroupAccessNone))
            {
                return false;
            }
            // Both UserGroup checks fail together whenever the gate fails, whatever the View and
            // Modify flags say.
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.UserGroupAccessModify);
        }

        public bool IsTaskAccessViewEnabled()
        {
            // Task checks gate on TaskAccessNone before reading TaskAccessView.
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.TaskAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.TaskAccessView);
        }

        public bool IsTaskAccessModifyEnabled()
        {
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.TaskAccessNone))
            {
                return false;
            }
            // TaskAccessModify decides only after the TaskAccessNone gate passes.
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.TaskAccessModify);
        }

        public bool IsReportsAccesEnabled()
        {
            // This is the one area check without a None gate: the answer is exactly the
            // validator's result for ReportAccess.
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.ReportAccess);
        }


        /// <summary>
        /// Order matters here. ActivityVisibilityDepartment is tested before ActivityVisibilityAll,
        /// so a value with both reported enabled yields Department. When neither is enabled the
        /// result is ActivityVisibilityUser, returned without asking the validator about that flag.
        /// </summary>
        public eEnumWebPermissions GetActivityVisibility()
        {
            if (PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.ActivityVisibilityDepartment))
            {
                return eEnumWebPermissions.ActivityVisibilityDepartment;
            }
            if (PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.ActivityVisibilityAll))
            {
                return eEnumWebPermissions.ActivityVisibilityAll;
            }

            return eEnumWebPermissions.ActivityVisibilityUser;
        }


        public bool IsRulesAccessViewEnabled()
        {
            // Rules checks gate on RulesAccessNone, then read the View or Modify flag.
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.RulesAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.RulesAccessView);
        }

        public bool IsRulesAccessModifyEnabled()
        {
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.RulesAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.RulesAccessModify);
        }
        //billing auto popup
        public bool IsBillingPopupAccessEnabled()
        {
            // The billing popup pair gates on BillingPopupAccessNone; this method then reads
            // BillingPopupAccessView.
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.BillingPopupAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.BillingPopupAccessView);
        }

        public bool IsBillingPopupAccessModifyEnabled()
        {
            // Same BillingPopupAccessNone gate, then BillingPopupAccessModify alone decides.
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.BillingPopupAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.BillingPopupAccessModify);
        }

        //---------pricing-------------------------------
        public bool IsPricingAccessEnabled()
        {
            // Pricing gates on PricingAccessNone. Although its name does not say View, this method
            // reads PricingAccessView.
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.PricingAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.PricingAccessView);
        }

        public bool IsPricingAccessModifyEnabled()
        {
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.PricingAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.PricingAccessModify);
        }

        //-----------------login settings------------------
        public bool IsLoginSettingsAccessEnabled()
        {
            // Login settings follow the same gate pattern with LoginSettingsAccessNone; the method
            // without a Modify suffix reads the View flag.
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.LoginSettingsAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.LoginSettingsAccessView);
        }

        public bool IsLoginSettingsAccessModifyEnabled()
        {
            // LoginSettingsAccessModify is read only after the gate passes, so each check calls
            // the validator at most twice.
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.LoginSettingsAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.LoginSettingsAccessModify);
        }
        // connectivity
        public bool IsConnectivityAccessEnabled()
        {
            // Connectivity gates on ConnectivityAccessNone, and the Modify check below shares the
            // same gate.
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.ConnectivityAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.ConnectivityAccessView);
        }

        public bool IsConnectivityAccessModifyEnabled()
        {
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.ConnectivityAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.ConnectivityAccessModify);
        }

        //adv operational:
        public bool IsOperationalAccessEnabled()
        {
            // Operational access gates on OperationalAccessNone before reading
            // OperationalAccessView.
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.OperationalAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.OperationalAccessView);
        }

        public bool IsOperationalAccessModifyEnabled()
        {
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.OperationalAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.OperationalAccessModify);
        }
        //----------Dispatch Program Option--------
        public bool IsDispatchOptionAccessEnabled()
        {
            // Dispatch option checks gate on DispatchOptionAccessNone, then read the View or
            // Modify flag.
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.DispatchOptionAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.DispatchOptionAccessView);
        }

        public bool IsDispatchOptionAccessModifyEnabled()
        {
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.DispatchOptionAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.DispatchOptionAccessModify);
        }

        //--------------Linking-----------
        public bool IsLinkingAccessEnabled()
        {
            // Linking follows the same gate pattern with LinkingAccessNone; when the gate fails,
            // both Linking checks return false.
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.LinkingAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.LinkingAccessView);
        }

        public bool IsLinkingAccessModifyEnabled()
        {
            if (!PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.LinkingAccessNone))
            {
                return false;
            }
            return PermissionsValidator.IsWebPermissionEnabled(this.WebPermissions, eEnumWebPermissions.LinkingAccessModify);
        }

        /// <summary>
        /// A public field rather than a property, started as an empty list on each instance, so
        /// callers can add to it without a null check. It carries no column attribute.
        /// </summary>
        public IList<Department> DepartmentsList = new List<Department>();         

    }
}
