/*
 * Holds one user's account record and stores that user's rights as three 64-bit bitmask
 * properties: WebPermissions, DeviceCapPermissions and PrintRetrievalPermissions. Three computed
 * properties translate between each mask and a flag object. Their getters build a new
 * WebManagerPermissionEntity, WebDeviceOpPermissionEntity or WebPrintReleasePermissionEntity by
 * testing bits with the static Is...Enabled helpers, and their setters rebuild the whole mask from
 * the flags. Neither direction keeps any state of its own, so the masks are the only stored copy
 * of these rights. A caller that edits a returned flag object must assign it back through the same
 * property before the mask changes.
 */
using DalvoZa.Business.Entity.CM;
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AM
{
    /// <summary>
    /// Entity for one user. It holds identity and contact fields, timestamps, quota and limit
    /// settings, related departments, locations, group, account and roles, plus the permission
    /// masks. It is marked Serializable and is also shaped for XmlSerializer: TaskID is hidden from
    /// XML and carried as text through TaskIDStr.
    /// </summary>
    [Serializable]
    public class UsersEntity : BaseEntity
    {
        /// <summary>
        /// Gives the lists and numeric settings a defined start, so a new user has empty department
        /// and location lists, zero masks, zero quotas and zero limits.
        /// userApplicationSettingsList, RolesList, Groups, Location, Account and UserLimitRun are
        /// not created here and stay null until assigned.
        /// </summary>
        public UsersEntity()
        {



            // Created here so callers can add departments without a null check; the parameterised
            // constructor relies on this through its call to this().
            DepartmentsList = new List<DepartmentsEntity>();
            // Assigning an all-false flag object runs the WebManagerPermission setter, which
            // builds an empty mask and writes 0 into WebPermissions. The object itself is not
            // kept, because the property has no backing field.
            WebManagerPermission = new WebManagerPermissionEntity();
            MappedLocations = new List<LocationsEntity>();
            // With all three masks at 0, every Is...Enabled test against an enum member that has
            // at least one bit returns false for a new user.
            WebPermissions = 0;
            DeviceCapPermissions = 0;
            PrintRetrievalPermissions = 0;
            MaxJobPopupQuota = 0;
            MaxSnoozeTime = 0;
            MaxSnoozesAllowed = 0;

            TotalPrintsLimit = 0;
            TotalColorPrintsLimit = 0;
            CostLimit = 0;
            Flags = 0;
            TotalSQFTLimit = 0;

            // PrintingLimitType is the only limit setting with a non-zero default here; the
            // parameterised constructor overwrites it with the caller's value.
            PrintingLimitType = 3;
            IsWebLoginEnabled = (byte)1;
        }

        /// <summary>
        /// Builds a user from individual field values. It first runs the parameterless constructor,
        /// so the lists and defaults exist before any argument is copied, and then overwrites each
        /// property with its argument. Only groupID arrives as Guid?; the other Guid arguments are
        /// non-nullable even where the property is nullable.
        /// </summary>
        public UsersEntity
        (
            Guid userID,
            string userName,
            string firstName,
            string lastName,
            byte status,
            string email,
            string phoneExtn,
            string domainName,
            Guid locationID,
            DateTime createDateUtc,
            DateTime lastModifiedUtc,
            int userUniqueID,
            Guid taskID,
            long webPermissions,
           long deviceCapPermissions,
           long printRetrievalPermissions,
           int maxJobPopupQuota,
           int maxSnoozeTime,
           int maxSnoozesAllowed,
           int totalPrintsLimit,
           int totalColorPrintsLimit,
           double costLimit,
           long flags,
           byte printingLimitType,
           int totalSQFTLimit,
           Guid delegateToUser,
           Guid? groupID,
           Guid prDelegatedUserID,
           long roleNumber
        )
            : this()
        {
            UserID = userID;
            UserName = userName;
            FirstName = firstName;
            LastName = lastName;
            Status = status;
            Email = email;
            LocationID = locationID;
            PhoneExtn = phoneExtn;
            DomainName = domainName;
            CreateDateUtc = createDateUtc;
            LastModifiedUtc = lastModifiedUtc;
            UserUniqueID = userUniqueID;
            // taskID is a non-nullable Guid stored into Guid?, so after this constructor TaskID is
            // never null and TaskIDStr returns its text form, even for Guid.Empty, not an empty
            // string.
            TaskID = taskID;
            // The three masks are stored exactly as passed; no bits are checked or normalised, so
            // the flag views decode whatever bits the caller supplies.
            WebPermissions = webPermissions;
            DeviceCapPermissions = deviceCapPermissions;
            PrintRetrievalPermissions = printRetrievalPermissions;
            MaxJobPopupQuota = maxJobPopupQuota;
            MaxSnoozeTime = maxSnoozeTime;
            MaxSnoozesAllowed = maxSnoozesAllowed;
            TotalPrintsLimit = totalPrintsLimit;
            TotalColorPrintsLimit = totalColorPrintsLimit;
            CostLimit = costLimit;
            Flags = flags;
            PrintingLimitType = printingLimitType;
            TotalSQFTLimit = totalSQFTLimit;
            // DelegateToUser and PRDelegatedUserID are nullable, but the non-nullable arguments
            // mean this constructor always gives them a value.
            DelegateToUser = delegateToUser;
            // GroupID is passed through as Guid?, so it is the only Guid property this constructor
            // can leave null.
            GroupID = groupID;
            // No argument carries the web-login setting, so it is reset to 1 (enabled) here. To
            // load a user with web login disabled, assign IsWebLoginEnabled after construction.
            IsWebLoginEnabled = (byte)1;
            PRDelegatedUserID = prDelegatedUserID;
            RoleNumber = roleNumber;
        }


        public Guid UserID
        { get; set; }

        [Trim]
        public string UserName
        { get; set; }

        [Trim]
        public string FirstName
        { get; set; }

        [Trim]
        public string LastName
        { get; set; }

        public byte Status
        { get; set; }

        [Trim]
        public string Email
        { get; set; }

        [Trim]
        public string PhoneExtn
        { get; set; }

        [Trim]
        public string DomainName
        { get; set; }

        public DateTime CreateDateUtc
        { get; set; }

        public DateTime LastModifiedUtc
        { get; set; }

        public int UserUniqueID
        { get; set; }

        /// <summary>
        /// Excluded from XML. TaskIDStr carries the same value under the element name TaskID, which
        /// lets the XML form hold an empty string for a missing task.
        /// </summary>
        [XmlIgnore]
        public Guid? TaskID
        { get; set; }

        [Trim]
        [XmlElement("TaskID")]
        public string TaskIDStr
        {
            // Null becomes an empty string; any other value uses Guid's default text form of 32
            // hex digits in five hyphen-separated groups.
            get { return TaskID == null ? string.Empty : TaskID.ToString(); }
            set
            {
                // Null or empty input clears the task, mirroring the getter, so an empty TaskID
                // element reads back as null.
                if (string.IsNullOrEmpty(value))
                {
                    TaskID = null;
                }
                else
                {
                    // Guid.Parse throws FormatException for text that is not a GUID, so a
                    // malformed TaskID element makes the assignment fail rather than leaving the
                    // previous value.
                    TaskID = Guid.Parse(value);
                }
            }
        }

        [Trim]
        public string Password
        { get; set; }

        public byte IsWebLoginEnabled
        { get; set; }

        public byte MellatiaPrimaryUser
        { get; set; }

        [Trim]
        public string MellatiaUserKey
        { get; set; }

        [Trim]
        public string PinNumber
        { get; set; }

        [Trim]
        public string CardID
        { get; set; }

        [Trim]
        public string PhoneNumber
        { get; set; }


        public List<UserApplicationSettingsEntity> userApplicationSettingsList
        { get; set; }

        // permission properties start
        public Int64 WebPermissions
        { get; set; }

        /// <summary>
        /// Bitmask of eDeviceCapPermissions members, read and rewritten through
        /// WebDeviceOpPermission. That setter builds the value in an int before storing it here.
        /// </summary>
        public Int64 DeviceCapPermissions
        { get; set; }

        /// <summary>
        /// Bitmask of ePrintRetrivalPermissions members, read and rewritten through
        /// WebPrintReleasePermission. That setter also builds the value in an int before widening
        /// it to Int64.
        /// </summary>
        public Int64 PrintRetrievalPermissions
        { get; set; }

        public int MaxJobPopupQuota
        { get; set; }

        public int MaxSnoozeTime
        { get; set; }

        public int MaxSnoozesAllowed
        { get; set; }

        public int TotalPrintsLimit
        { get; set; }

        public int TotalColorPrintsLimit
        { get; set; }

        public double CostLimit
        { get; set; }

        public long Flags
        { get; set; }

        /// <summary>
        /// A byte code that defaults to 3 in the parameterless constructor; nothing in this class
        /// reads it.
        /// </summary>
        public byte PrintingLimitType
        { get; set; }

        public int TotalSQFTLimit
        { get; set; }


        /// <summary>
        /// For binding purpose lab level department been assigned to an user. 
        /// </summary>
        public List<DepartmentsEntity> DepartmentsList
        { get; set; }

        /// <summary>
        /// Created empty by the parameterless constructor, like DepartmentsList, so callers can
        /// enumerate a new user's locations without a null check.
        /// </summary>
        public List<LocationsEntity> MappedLocations
        { get; set; }

        public GroupsEntity Groups
        { get; set; }

        public LocationsEntity Location
        { get; set; }

        public AccountsEntity Account
        { get; set; }

        public Guid? DelegateToUser
        { get; set; }

        [Trim]
        public string DelegateToUserName
        { get; set; }

        public Guid? PRDelegatedUserID
        { get; set; }
        public string PRDelegatedUserName
        { get; set; }

        public string PRDelegatedUserEmail
        { get; set; }

        public UserLimitsRunsEntity UserLimitRun
        { get; set; }

        public Guid? GroupID
        { get; set; }

        public bool IsLocked { get; set; }

        public byte UserType { get; set; }
        public long RoleNumber { get; set; }
        /// <summary>
        /// Excluded from XML serialization and not created by either constructor, so it is null
        /// unless filled after construction.
        /// </summary>
        [XmlIgnore]
        public List<RolesEntity> RolesList { get; set; }

        /// <summary>
        /// Two-way view over WebPermissions. The getter decodes the mask into a new flag object on
        /// every call. The setter encodes selected flags and replaces the whole mask, so stored
        /// bits that the setter never produces are cleared on each assignment.
        /// </summary>
        public WebManagerPermissionEntity WebManagerPermission
        {

            get
            {
                // A new object on every call: changing its flags has no effect on WebPermissions
                // until the object is assigned back through this property.
                WebManagerPermissionEntity tempWebManagerPermission = new WebManagerPermissionEntity();
                // The Int64 mask is cast to the AbacusWebPermissions enum so each flag can be
                // tested against an enum member with IsWebPermissionEnabled.
                AbacusWebPermissions temp = (AbacusWebPermissions)this.WebPermissions;

                //Activity
                tempWebManagerPermission.ActivityDepartmentwise = IsWebPermissionEnabled(temp, AbacusWebPermissions.ManageDepartmentwiseActivities);
                // Like ActivityDepartmentwise above, each of the nine activity flags tests one
                // bit, and the setter writes back the same member. These nine therefore survive a
                // get-then-set round trip unchanged.
                tempWebManagerPermission.ActivityDelete = IsWebPermissionEnabled(temp, AbacusWebPermissions.DeleteActivity);
                tempWebManagerPermission.ActivityMasterAdmin = IsWebPermissionEnabled(temp, AbacusWebPermissions.MasterAdmin);
                // Fixed at false: no bit feeds it and the setter does not read it.
                tempWebManagerPermission.ActivityUserUnbilledOnly = false;
                tempWebManagerPermission.ActivtyUserView = IsWebPermissionEnabled(temp, AbacusWebPermissions.ReviewSelfActivities);
                // Configuration Delete, Modify and ReadOnly all come from the single ModifyPlugins
                // bit, so the three are always equal in the result. The setter writes ViewPlugins,
                // ModifyPlugins and DeletePlugins together, and only when ConfigurationModify is
                // true.
                tempWebManagerPermission.ConfigurationDelete = IsWebPermissionEnabled(temp, AbacusWebPermissions.ModifyPlugins);
                tempWebManagerPermission.ConfigurationModify = IsWebPermissionEnabled(temp, AbacusWebPermissions.ModifyPlugins);
                tempWebManagerPermission.ConfigurationReadOnly = IsWebPermissionEnabled(temp, AbacusWebPermissions.ModifyPlugins);
                tempWebManagerPermission.AllActivityOfThatUser = IsWebPermissionEnabled(temp, AbacusWebPermissions.ManageSelfActivities);
                tempWebManagerPermission.ActivitySpecialPermission = IsWebPermissionEnabled(temp, AbacusWebPermissions.SpecialActivityPermission);
                tempWebManagerPermission.ViewDepartmentActivities = IsWebPermissionEnabled(temp, AbacusWebPermissions.ViewDepartmentActivities);
                tempWebManagerPermission.ViewAllActivitiesAllUser = IsWebPermissionEnabled(temp, AbacusWebPermissions.ViewAllActivitiesAllUser);
                tempWebManagerPermission.ReviewActivities = IsWebPermissionEnabled(temp, AbacusWebPermissions.ReviewActivities);

                // Client
                tempWebManagerPermission.BillingInfoDelete = IsWebPermissionEnabled(temp, AbacusWebPermissions.ManageClient);
                // All three billing flags mirror the ManageClient bit alone. The setter, keyed on
                // BillingInfoModify, adds ManageBillToDivision, ManageClient and ManageDepartment,
                // but only ManageClient is read back here.
                tempWebManagerPermission.BillingInfoModify = IsWebPermissionEnabled(temp, AbacusWebPermissions.ManageClient);
                tempWebManagerPermission.BillingInfoReadOnly = IsWebPermissionEnabled(temp, AbacusWebPermissions.ManageClient);

                // User
                tempWebManagerPermission.UsersAddModify = IsWebPermissionEnabled(temp, AbacusWebPermissions.ManageUsers);
                // Users add/modify, read-only and delete all follow ManageUsers. ViewUsers and
                // DeleteUsers, which the setter also writes, are not consulted when decoding.
                tempWebManagerPermission.UsersReadOnly = IsWebPermissionEnabled(temp, AbacusWebPermissions.ManageUsers);

                tempWebManagerPermission.UserDelete = IsWebPermissionEnabled(temp, AbacusWebPermissions.ManageUsers);

                //Equipment
                tempWebManagerPermission.EquipmentRelatedReadOnly = IsWebPermissionEnabled(temp, AbacusWebPermissions.ManageMasterDepartmentLevelEquipment);
                // Equipment read-only and modify follow ManageMasterDepartmentLevelEquipment, and
                // delete is fixed at false. ManageAnalytics reuses the same bit, so it is true
                // exactly when equipment modify is true.
                tempWebManagerPermission.EquipmentRelatedModify = IsWebPermissionEnabled(temp, AbacusWebPermissions.ManageMasterDepartmentLevelEquipment);
                tempWebManagerPermission.EquipmentRelatedDelete = false;
                tempWebManagerPermission.ManageAnalytics = IsWebPermissionEnabled(temp, AbacusWebPermissions.ManageMasterDepartmentLevelEquipment);

                //Global
                tempWebManagerPermission.ReportProfileReadOnly = IsWebPermissionEnabled(temp, AbacusWebPermissions.ViewReportProfile);
                // Report profile view and modify are separate bits, each matched one-to-one in the
                // setter; report profile delete is always false.
                tempWebManagerPermission.ReportProfileModify = IsWebPermissionEnabled(temp, AbacusWebPermissions.ModifyReportProfile);
                tempWebManagerPermission.ReportProfileDelete = false;

                //Guest Print
                tempWebManagerPermission.GuestPrint = IsWebPermissionEnabled(temp, AbacusWebPermissions.GuestPrint);

                // Group
                tempWebManagerPermission.GroupAddModify = IsWebPermissionEnabled(temp, AbacusWebPermissions.ManageGroups);
                // Group flags follow ManageGroups only, even though the setter also writes
                // ViewGroups and DeleteGroups when GroupAddModify is true.
                tempWebManagerPermission.GroupReadOnly = IsWebPermissionEnabled(temp, AbacusWebPermissions.ManageGroups);
                tempWebManagerPermission.GroupDelete = IsWebPermissionEnabled(temp, AbacusWebPermissions.ManageGroups);

                // From here on, flags are copied from the category flags computed above rather
                // than tested against bits. This block must stay after those assignments; moved
                // earlier, it would copy the default false values.
                tempWebManagerPermission.RulesDelete = tempWebManagerPermission.ConfigurationDelete;
                tempWebManagerPermission.PluginsDelete = tempWebManagerPermission.ConfigurationDelete;
                tempWebManagerPermission.PopupBuilderDelete = tempWebManagerPermission.ConfigurationDelete;
                tempWebManagerPermission.AccessPoliciesDelete = tempWebManagerPermission.ConfigurationDelete;
                tempWebManagerPermission.PrintingLimitsDelete = tempWebManagerPermission.ConfigurationDelete;
                tempWebManagerPermission.PopupListDelete = tempWebManagerPermission.ConfigurationDelete;
                tempWebManagerPermission.TrackingListDelete = tempWebManagerPermission.ConfigurationDelete;
                tempWebManagerPermission.SatelliteServerListDelete = tempWebManagerPermission.ConfigurationDelete;
                tempWebManagerPermission.SchedulerAgentListDelete = tempWebManagerPermission.ConfigurationDelete;
                tempWebManagerPermission.PricingDelete = tempWebManagerPermission.ConfigurationDelete;
                tempWebManagerPermission.ManualActivityDelete = tempWebManagerPermission.ConfigurationDelete;
                tempWebManagerPermission.PhoneSystemDelete = tempWebManagerPermission.ConfigurationDelete;
                tempWebManagerPermission.AppExtensionDelete = tempWebManagerPermission.ConfigurationDelete;
                tempWebManagerPermission.AliasesDelete = tempWebManagerPermission.ConfigurationDelete;
                tempWebManagerPermission.PopupSettingsDelete = tempWebManagerPermission.ConfigurationDelete;
                tempWebManagerPermission.LocationDelete = tempWebManagerPermission.ConfigurationDelete;
                // Every AddModify, Manage and Publish flag in this run copies ConfigurationModify,
                // so all of them follow the ModifyPlugins bit.
                tempWebManagerPermission.RulesAddModify = tempWebManagerPermission.ConfigurationModify;
                tempWebManagerPermission.PluginsAddModify = tempWebManagerPermission.ConfigurationModify;
                tempWebManagerPermission.PopupBuilderAddModify = tempWebManagerPermission.ConfigurationModify;
                tempWebManagerPermission.AccessPoliciesAddModify = tempWebManagerPermission.ConfigurationModify;
                tempWebManagerPermission.PrintingLimitsAddModify = tempWebManagerPermission.ConfigurationModify;
                tempWebManagerPermission.ManageTaskScheduler = tempWebManagerPermission.ConfigurationModify;
                tempWebManagerPermission.ConnectionOptionsManage = tempWebManagerPermission.ConfigurationModify;
                tempWebManagerPermission.SatelliteServerListPublish = tempWebManagerPermission.ConfigurationModify;
                tempWebManagerPermission.SchedulerAgentListPublish = tempWebManagerPermission.ConfigurationModify;
                tempWebManagerPermission.CentralServerSettingManage = tempWebManagerPermission.ConfigurationModify;
                tempWebManagerPermission.SystemLevelDefaultOptionManage = tempWebManagerPermission.ConfigurationModify;
                tempWebManagerPermission.PricingAddModify = tempWebManagerPermission.ConfigurationModify;
                tempWebManagerPermission.ManualActivityAddModify = tempWebManagerPermission.ConfigurationModify;
                tempWebManagerPermission.PhoneSystemAddModify = tempWebManagerPermission.ConfigurationModify;
                tempWebManagerPermission.AppExtensionAddModify = tempWebManagerPermission.ConfigurationModify;
                tempWebManagerPermission.AliasesAddModify = tempWebManagerPermission.ConfigurationModify;
                tempWebManagerPermission.UnmappedItemsManage = tempWebManagerPermission.ConfigurationModify;
                tempWebManagerPermission.PopupSettingsAddModify = tempWebManagerPermission.ConfigurationModify;
                tempWebManagerPermission.LocationAddModify = tempWebManagerPermission.ConfigurationModify;
                // Every ReadOnly flag in this run, including AccountDetailsReadOnly, copies
                // ConfigurationReadOnly. That flag equals ConfigurationModify, because both read
                // ModifyPlugins.
                tempWebManagerPermission.RulesReadOnly = tempWebManagerPermission.ConfigurationReadOnly;
                tempWebManagerPermission.PluginsReadOnly = tempWebManagerPermission.ConfigurationReadOnly;
                tempWebManagerPermission.PopupBuilderReadOnly = tempWebManagerPermission.ConfigurationReadOnly;
                tempWebManagerPermission.AccessPoliciesReadOnly = tempWebManagerPermission.ConfigurationReadOnly;
                tempWebManagerPermission.PrintingLimitsReadOnly = tempWebManagerPermission.ConfigurationReadOnly;
                tempWebManagerPermission.PopupListReadOnly = tempWebManagerPermission.ConfigurationReadOnly;
                tempWebManagerPermission.TrackingListReadOnly = tempWebManagerPermission.ConfigurationReadOnly;
                tempWebManagerPermission.SatelliteServerListReadOnly = tempWebManagerPermission.ConfigurationReadOnly;
                tempWebManagerPermission.SchedulerAgentListReadOnly = tempWebManagerPermission.ConfigurationReadOnly;
                tempWebManagerPermission.SystemLevelDefaultOptionReadOnly = tempWebManagerPermission.ConfigurationReadOnly;
                tempWebManagerPermission.PricingReadOnly = tempWebManagerPermission.ConfigurationReadOnly;
                tempWebManagerPermission.PhoneSystemReadOnly = tempWebManagerPermission.ConfigurationReadOnly;
                tempWebManagerPermission.AppExtensionReadOnly = tempWebManagerPermission.ConfigurationReadOnly;
                tempWebManagerPermission.AliasesReadOnly = tempWebManagerPermission.ConfigurationReadOnly;
                tempWebManagerPermission.UnmappedItemsReadOnly = tempWebManagerPermission.ConfigurationReadOnly;
                tempWebManagerPermission.PopupSettingsReadOnly = tempWebManagerPermission.ConfigurationReadOnly;
                tempWebManagerPermission.LocationReadOnly = tempWebManagerPermission.ConfigurationReadOnly;
                tempWebManagerPermission.AccountDetailsReadOnly = tempWebManagerPermission.ConfigurationReadOnly;
                // Billing fields, client, department, billing codes and global notes copy the
                // three BillingInfo flags, which all mirror ManageClient; so every one of them,
                // delete included, is true exactly when ManageClient is set.
                tempWebManagerPermission.BillingFieldsDelete = tempWebManagerPermission.BillingInfoDelete;
                tempWebManagerPermission.ClientDelete = tempWebManagerPermission.BillingInfoDelete;
                tempWebManagerPermission.DepartmentDelete = tempWebManagerPermission.BillingInfoDelete;
                tempWebManagerPermission.BillingCodesDelete = tempWebManagerPermission.BillingInfoDelete;
                tempWebManagerPermission.GlobalNotesDelete = tempWebManagerPermission.BillingInfoDelete;
                tempWebManagerPermission.BillingFieldsAddModify = tempWebManagerPermission.BillingInfoModify;
                tempWebManagerPermission.ClientAddModify = tempWebManagerPermission.BillingInfoModify;
                tempWebManagerPermission.DepartmentAddModify = tempWebManagerPermission.BillingInfoModify;
                tempWebManagerPermission.BillingCodesAddModify = tempWebManagerPermission.BillingInfoModify;
                tempWebManagerPermission.GlobalNotesAddModify = tempWebManagerPermission.BillingInfoModify;
                tempWebManagerPermission.BillingFieldsReadOnly = tempWebManagerPermission.BillingInfoReadOnly;
                tempWebManagerPermission.ClientReadOnly = tempWebManagerPermission.BillingInfoReadOnly;
                tempWebManagerPermission.DepartmentReadOnly = tempWebManagerPermission.BillingInfoReadOnly;
                tempWebManagerPermission.BillingCodesReadOnly = tempWebManagerPermission.BillingInfoReadOnly;
                tempWebManagerPermission.GlobalNotesReadOnly = tempWebManagerPermission.BillingInfoReadOnly;
                // Equipment and media delete copy EquipmentRelatedDelete and are therefore always
                // false. Their add/modify and read-only flags follow the equipment bit.
                tempWebManagerPermission.EquipmentDelete = tempWebManagerPermission.EquipmentRelatedDelete;
                tempWebManagerPermission.MediaDelete = tempWebManagerPermission.EquipmentRelatedDelete;
                tempWebManagerPermission.EquipmentAddModify = tempWebManagerPermission.EquipmentRelatedModify;
                tempWebManagerPermission.MediaAddModify = tempWebManagerPermission.EquipmentRelatedModify;
                tempWebManagerPermission.EquipmentReadOnly = tempWebManagerPermission.EquipmentRelatedReadOnly;
                tempWebManagerPermission.MediaReadOnly = tempWebManagerPermission.EquipmentRelatedReadOnly;

                return tempWebManagerPermission;
            }
            // Builds the mask from zero using only 17 flags: the nine activity flags,
            // BillingInfoModify, UsersAddModify, EquipmentRelatedModify, ConfigurationModify,
            // ReportProfileModify, ReportProfileReadOnly, GuestPrint and GroupAddModify. Every
            // derived, ReadOnly or Delete flag other than ActivityDelete and ReportProfileReadOnly
            // is ignored, so setting UsersReadOnly alone produces no user bits. A null value
            // throws NullReferenceException at the first test.
            set
            {
                // Bits are combined with +=, which equals a bitwise OR only while each enum member
                // added is a distinct single bit added at most once. Any new flag must keep to
                // that. Each member is cast to int before being added to this Int64 total.
                Int64 tempWebPermissions = 0;

                // Worked case: a value with only ActivityDelete and GuestPrint true ends as
                // DeleteActivity + GuestPrint, and every other bit is zero.
                if (value.ActivityDepartmentwise)
                    tempWebPermissions += (int)AbacusWebPermissions.ManageDepartmentwiseActivities;
                if (value.ActivityMasterAdmin)
                    tempWebPermissions += (int)AbacusWebPermissions.MasterAdmin;
                if (value.ActivtyUserView)
                    tempWebPermissions += (int)AbacusWebPermissions.ReviewSelfActivities;
                if (value.AllActivityOfThatUser)
                    tempWebPermissions += (int)AbacusWebPermissions.ManageSelfActivities;
                if (value.ActivitySpecialPermission)
                    tempWebPermissions += (int)AbacusWebPermissions.SpecialActivityPermission;
                if (value.ViewAllActivitiesAllUser)
                    tempWebPermissions += (int)AbacusWebPermissions.ViewAllActivitiesAllUser;
                if (value.ActivityDelete)
                    tempWebPermissions += (int)AbacusWebPermissions.DeleteActivity;
                if (value.ReviewActivities)
                    tempWebPermissions += (int)AbacusWebPermissions.ReviewActivities;
                if (value.ViewDepartmentActivities)
                    tempWebPermissions += (int)AbacusWebPermissions.ViewDepartmentActivities;

                // One flag here expands to three bits. On read only ManageClient is checked, so
                // the other two are written but do not change any decoded flag.
                if (value.BillingInfoModify)
                {
                    tempWebPermissions += (int)AbacusWebPermissions.ManageBillToDivision;
                    tempWebPermissions += (int)AbacusWebPermissions.ManageClient;
                    tempWebPermissions += (int)AbacusWebPermissions.ManageDepartment;
                }

                // Grants the view, manage and delete user bits together, so this setter cannot
                // express user read-only or delete on its own.
                if (value.UsersAddModify)
                {
                    tempWebPermissions += (int)AbacusWebPermissions.ViewUsers;
                    tempWebPermissions += (int)AbacusWebPermissions.ManageUsers;
                    tempWebPermissions += (int)AbacusWebPermissions.DeleteUsers;
                }

                // Writes ManageMedia and the equipment bit together; decoding reads only
                // ManageMasterDepartmentLevelEquipment for the equipment, media and analytics
                // flags.
                if (value.EquipmentRelatedModify)
                {
                    tempWebPermissions += (int)AbacusWebPermissions.ManageMedia;
                    tempWebPermissions += (int)AbacusWebPermissions.ManageMasterDepartmentLevelEquipment;
                }

                // Writes the view, modify and delete plugin bits together; decoding uses only
                // ModifyPlugins for the whole configuration family.
                if (value.ConfigurationModify)
                {
                    tempWebPermissions += (int)AbacusWebPermissions.ViewPlugins;
                    tempWebPermissions += (int)AbacusWebPermissions.ModifyPlugins;
                    tempWebPermissions += (int)AbacusWebPermissions.DeletePlugins;
                }

                //workflow
                if (value.ReportProfileModify)
                {
                    tempWebPermissions += (int)AbacusWebPermissions.ModifyReportProfile;
                }
                // View is keyed on its own flag, separate from modify, so a report profile can be
                // viewable without being modifiable.
                if (value.ReportProfileReadOnly)
                {
                    tempWebPermissions += (int)AbacusWebPermissions.ViewReportProfile;
                }

                //workflow
                if (value.GuestPrint)
                    tempWebPermissions += (int)AbacusWebPermissions.GuestPrint;


                // Writes the view, manage and delete group bits together; decoding reads only
                // ManageGroups.
                if (value.GroupAddModify)
                {
                    tempWebPermissions += (int)AbacusWebPermissions.ViewGroups;
                    tempWebPermissions += (int)AbacusWebPermissions.ManageGroups;
                    tempWebPermissions += (int)AbacusWebPermissions.DeleteGroups;
                }

                // Replaces the stored mask outright, which clears any bits this setter does not
                // produce.
                WebPermissions = tempWebPermissions;
            }
        }

        /// <summary>
        /// Two-way view over DeviceCapPermissions, built like WebManagerPermission. The getter
        /// decodes into a new object on every call, and the setter rebuilds the mask from zero and
        /// replaces it.
        /// </summary>
        public WebDeviceOpPermissionEntity WebDeviceOpPermission
        {
            get
            {
                // DenyAll is always false. ScanToEmail and ScanToBox both read the ScanToNetwork
                // bit, so all three scan flags are always equal in the result. The setter writes
                // the ScanToNetwork, ScanToEmail and ScanToBox bits together when ScanToNetwork is
                // true.
                WebDeviceOpPermissionEntity tempWebDeviceOpPermission = new WebDeviceOpPermissionEntity();
                // The cast lets each flag be tested with IsDeviceCapPermissionEnabled.
                // LocalReprint maps to the LocalPrint member and AdminOperations to MFPAdmin.
                eDeviceCapPermissions temp = (eDeviceCapPermissions)this.DeviceCapPermissions;

                //All
                tempWebDeviceOpPermission.DenyAll = false;

                //Print
                tempWebDeviceOpPermission.Print = IsDeviceCapPermissionEnabled(temp, eDeviceCapPermissions.Print);

                //Copy
                tempWebDeviceOpPermission.Copy = IsDeviceCapPermissionEnabled(temp, eDeviceCapPermissions.Copy);

                //CCUpload
                tempWebDeviceOpPermission.ScanToNetwork = IsDeviceCapPermissionEnabled(temp, eDeviceCapPermissions.ScanToNetwork);

                //CCUpload
                tempWebDeviceOpPermission.ScanToEmail = IsDeviceCapPermissionEnabled(temp, eDeviceCapPermissions.ScanToNetwork);

                //CCUpload
                tempWebDeviceOpPermission.ScanToBox = IsDeviceCapPermissionEnabled(temp, eDeviceCapPermissions.ScanToNetwork);

                //Fax
                tempWebDeviceOpPermission.Fax = IsDeviceCapPermissionEnabled(temp, eDeviceCapPermissions.Fax);

                //LocalReprint
                tempWebDeviceOpPermission.LocalReprint = IsDeviceCapPermissionEnabled(temp, eDeviceCapPermissions.LocalPrint);
                //MFPAdminOperation
                tempWebDeviceOpPermission.AdminOperations = IsDeviceCapPermissionEnabled(temp, eDeviceCapPermissions.MFPAdmin);

                //Limit To Black Printing
                tempWebDeviceOpPermission.LimitToBWOnly = IsDeviceCapPermissionEnabled(temp, eDeviceCapPermissions.PrintBWOnly);

                //Limit To Dublex Printing
                tempWebDeviceOpPermission.LimitToDuplexOnly = IsDeviceCapPermissionEnabled(temp, eDeviceCapPermissions.PrintDuplexOnly);

                return tempWebDeviceOpPermission;
            }
            // Rebuilds the mask from zero, reading only Print, Copy, ScanToNetwork, Fax,
            // LocalReprint, AdminOperations, LimitToBWOnly and LimitToDuplexOnly. The ScanToEmail,
            // ScanToBox and DenyAll flags of value are not read.
            set
            {
                // Accumulated in an int with +=, so each member added must be a distinct bit; the
                // total is widened to the Int64 property at the end.
                int tempDeviceCapPermissions = 0;

                if (value.Print)
                    tempDeviceCapPermissions += (int)eDeviceCapPermissions.Print;
                if (value.Copy)
                    tempDeviceCapPermissions += (int)eDeviceCapPermissions.Copy;
                // Worked case: Print and ScanToNetwork true gives Print + ScanToNetwork +
                // ScanToEmail + ScanToBox. Reading that back sets Print and all three scan flags.
                if (value.ScanToNetwork)
                {
                    tempDeviceCapPermissions += (int)eDeviceCapPermissions.ScanToNetwork;
                    tempDeviceCapPermissions += (int)eDeviceCapPermissions.ScanToEmail;
                    tempDeviceCapPermissions += (int)eDeviceCapPermissions.ScanToBox;
                }
                if (value.Fax)
                    tempDeviceCapPermissions += (int)eDeviceCapPermissions.Fax;
                if (value.LocalReprint)
                    tempDeviceCapPermissions += (int)eDeviceCapPermissions.LocalPrint;
                if (value.AdminOperations)
                    tempDeviceCapPermissions += (int)eDeviceCapPermissions.MFPAdmin;
                if (value.LimitToBWOnly)
                    tempDeviceCapPermissions += (int)eDeviceCapPermissions.PrintBWOnly;
                if (value.LimitToDuplexOnly)
                    tempDeviceCapPermissions += (int)eDeviceCapPermissions.PrintDuplexOnly;
                // Replaces the stored device mask, so any previously stored bit outside the eight
                // mapped flags is lost.
                DeviceCapPermissions = tempDeviceCapPermissions;
            }
        }

        /// <summary>
        /// Two-way view over PrintRetrievalPermissions, following the same pattern: decode into a
        /// new object on read, rebuild the mask from zero on write.
        /// </summary>
        public WebPrintReleasePermissionEntity WebPrintReleasePermission
        {
            get
            {
                // DenyAll and DeleteJobs are always false. PrintWithOptions and the five Change
                // flags for copies, duplex, staple, color mode and paper tray all read the single
                // PrintWithOptions bit, so the six are always equal.
                WebPrintReleasePermissionEntity tempWebPrintReleasePermission = new WebPrintReleasePermissionEntity();
                // The cast to ePrintRetrivalPermissions lets the flags be tested with
                // IsPrintRetrivalPermissionEnabled.
                ePrintRetrivalPermissions temp = (ePrintRetrivalPermissions)this.PrintRetrievalPermissions;

                //All
                tempWebPrintReleasePermission.DenyAll = false;

                //DeleteJobs
                tempWebPrintReleasePermission.DeleteJobs = false;

                //PrintWithOption
                tempWebPrintReleasePermission.PrintWithOptions = IsPrintRetrivalPermissionEnabled(temp, ePrintRetrivalPermissions.PrintWithOptions);

                //Change Copy
                tempWebPrintReleasePermission.ChangeCopies = IsPrintRetrivalPermissionEnabled(temp, ePrintRetrivalPermissions.PrintWithOptions);

                //Change Duplex
                tempWebPrintReleasePermission.ChangeDuplex = IsPrintRetrivalPermissionEnabled(temp, ePrintRetrivalPermissions.PrintWithOptions);

                //Change Staple
                tempWebPrintReleasePermission.ChangeStaple = IsPrintRetrivalPermissionEnabled(temp, ePrintRetrivalPermissions.PrintWithOptions);

                //Change Color
                tempWebPrintReleasePermission.ChangeColorMode = IsPrintRetrivalPermissionEnabled(temp, ePrintRetrivalPermissions.PrintWithOptions);

                //Change Paper Tray
                tempWebPrintReleasePermission.ChangePaperTray = IsPrintRetrivalPermissionEnabled(temp, ePrintRetrivalPermissions.PrintWithOptions);

                //LimitToBWOnly
                tempWebPrintReleasePermission.LimitToBWOnly = IsPrintRetrivalPermissionEnabled(temp, ePrintRetrivalPermissions.PrintBWOnly);

                //LimitToDuplexOnly
                tempWebPrintReleasePermission.LimitToDuplexOnly = IsPrintRetrivalPermissionEnabled(temp, ePrintRetrivalPermissions.PrintDuplexOnly);

                //ReleaseJobsonLogin
                tempWebPrintReleasePermission.ReleaseJobsonLogin = IsPrintRetrivalPermissionEnabled(temp, ePrintRetrivalPermissions.ReleaseAllJobsonLogin);

                return tempWebPrintReleasePermission;
            }
            // Rebuilds the mask from zero using PrintWithOptions, LimitToBWOnly, LimitToDuplexOnly
            // and ReleaseJobsonLogin. The individual Change flags, DenyAll and DeleteJobs are not
            // read.
            set
            {
                // Accumulated in an int with +=, which matches OR only while every member added is
                // a distinct bit.
                int tempPrintRetrievalPermissions = 0;

                if (value.PrintWithOptions)
                {
                    // Turning on PrintWithOptions writes its own bit and all five Change bits, so
                    // after a round trip every Change flag matches PrintWithOptions.
                    tempPrintRetrievalPermissions += (int)ePrintRetrivalPermissions.PrintWithOptions;
                    tempPrintRetrievalPermissions += (int)ePrintRetrivalPermissions.ChangeCopies;
                    tempPrintRetrievalPermissions += (int)ePrintRetrivalPermissions.ChangeDuplex;
                    tempPrintRetrievalPermissions += (int)ePrintRetrivalPermissions.ChangeStaple;
                    tempPrintRetrievalPermissions += (int)ePrintRetrivalPermissions.ChangeColorMode;
                    tempPrintRetrievalPermissions += (int)ePrintRetrivalPermissions.ChangePaperTray;
                }
                if (value.LimitToBWOnly)
                    tempPrintRetrievalPermissions += (int)ePrintRetrivalPermissions.PrintBWOnly;
                if (value.LimitToDuplexOnly)
                    tempPrintRetrievalPermissions += (int)ePrintRetrivalPermissions.PrintDuplexOnly;
                if (value.ReleaseJobsonLogin)
                    tempPrintRetrievalPermissions += (int)ePrintRetrivalPermissions.ReleaseAllJobsonLogin;

                // Replaces the stored retrieval mask, so bits outside the mapped members are
                // cleared.
                PrintRetrievalPermissions = tempPrintRetrievalPermissions;
            }
        }

        // Helper functions

        /// <summary>
        /// Returns true if the Permission Value is preset
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public static bool IsWebPermissionEnabled(AbacusWebPermissions temp, AbacusWebPermissions e)
        {
            // True only when every bit of e is also set in temp. With temp = 0b0110, e = 0b0100
            // gives 0b0100, which equals e, so true; e = 0b0011 gives 0b0010, which does not, so
            // false. If e has no bits set the result is always true.
            return ((temp & e) == e);
        }

        /// <summary>
        /// The same all-bits test for device capability masks: true only when temppermission
        /// contains every bit of e, and always true for an e with no bits.
        /// </summary>
        public static bool IsDeviceCapPermissionEnabled(eDeviceCapPermissions temppermission, eDeviceCapPermissions e)
        {
            return ((temppermission & e) == e);
        }

        /// <summary>
        /// The same all-bits test for print retrieval masks, used by the WebPrintReleasePermission
        /// getter for each of its decoded flags.
        /// </summary>
        public static bool IsPrintRetrivalPermissionEnabled(ePrintRetrivalPermissions temppermission, ePrintRetrivalPermissions e)
        {
            return ((temppermission & e) == e);
        }


    }

    /// <summary>
    /// Plain serializable holder of a card ID, user name, PIN and a boolean authentication flag; it
    /// has no logic of its own.
    /// </summary>
    [Serializable]
    public class PrintServerAuthenticatedUser
    {
        public string Cardid { get; set; }
        public string User { get; set; }
        public string Pin { get; set; }
        public bool IsAdAuthenticate { get; set; }
    }

    /// <summary>
    /// Flag set exchanged through UsersEntity.WebDeviceOpPermission. Every flag starts false,
    /// because the empty constructor assigns nothing.
    /// </summary>
    [Serializable]
    public class WebDeviceOpPermissionEntity
    {
        public WebDeviceOpPermissionEntity()
        {
        }

        /// <summary>
        /// Always false when produced by the WebDeviceOpPermission getter, and not read by its
        /// setter.
        /// </summary>
        public bool DenyAll { get; set; }
        public bool Print { get; set; }
        public bool Copy { get; set; }
        public bool ScanToNetwork { get; set; }
        /// <summary>
        /// ScanToEmail and ScanToBox are filled from the ScanToNetwork bit on read and ignored on
        /// write.
        /// </summary>
        public bool ScanToEmail { get; set; }
        public bool ScanToBox { get; set; }
        public bool Fax { get; set; }
        public bool LocalReprint { get; set; }
        public bool AdminOperations { get; set; }
        public bool LimitToBWOnly { get; set; }
        public bool LimitToDuplexOnly { get; set; }

    }

    /// <summary>
    /// Flat flag set exchanged through UsersEntity.WebManagerPermission. Most flags are derived on
    /// read from a few bits, and only 17 of them feed the mask on write.
    /// </summary>
    [Serializable]
    public class WebManagerPermissionEntity
    {
        public bool ActivityDepartmentwise { get; set; }
        public bool ActivtyUserView { get; set; }
        public bool ActivityUserUnbilledOnly { get; set; }
        public bool AllActivityOfThatUser { get; set; }
        public bool ActivityDelete { get; set; }
        public bool ActivityMasterAdmin { get; set; }
        public bool ActivitySpecialPermission { get; set; }
        public bool ViewDepartmentActivities { get; set; }
        public bool ViewAllActivitiesAllUser { get; set; }
        public bool ReviewActivities { get; set; }
        public bool BillingInfoReadOnly { get; set; }
        public bool BillingInfoModify { get; set; }
        public bool BillingInfoDelete { get; set; }
        /// <summary>
        /// The UserGroup flags are not assigned by the WebManagerPermission getter or read by its
        /// setter, so they only hold what a caller sets directly.
        /// </summary>
        public bool UserGroupReadOnly { get; set; }
        public bool UserGroupModify { get; set; }
        public bool UserGroupDelete { get; set; }
        public bool EquipmentRelatedReadOnly { get; set; }
        public bool EquipmentRelatedModify { get; set; }
        public bool EquipmentRelatedDelete { get; set; }
        public bool ManageAnalytics { get; set; }
        public bool ConfigurationReadOnly { get; set; }
        public bool ConfigurationModify { get; set; }
        public bool ConfigurationDelete { get; set; }
        public bool ReportProfileReadOnly { get; set; }
        public bool ReportProfileModify { get; set; }
        public bool ReportProfileDelete { get; set; }
        public bool GuestPrint { get; set; }
        public bool BillingFieldsReadOnly { get; set; }
        public bool BillingFieldsAddModify { get; set; }
        public bool BillingFieldsDelete { get; set; }
        public bool DepartmentReadOnly { get; set; }
        public bool DepartmentAddModify { get; set; }
        public bool DepartmentDelete { get; set; }
        public bool ClientReadOnly { get; set; }
        public bool ClientAddModify { get; set; }
        public bool ClientDelete { get; set; }
        public bool BillingCodesReadOnly { get; set; }
        public bool BillingCodesAddModify { get; set; }
        public bool BillingCodesDelete { get; set; }
        public bool GlobalNotesReadOnly { get; set; }
        public bool GlobalNotesAddModify { get; set; }
        public bool GlobalNotesDelete { get; set; }
        public bool UsersReadOnly { get; set; }
        public bool UsersAddModify { get; set; }
        public bool UserDelete { get; set; }
        public bool GroupReadOnly { get; set; }
        public bool GroupAddModify { get; set; }
        public bool GroupDelete { get; set; }
        public bool EquipmentReadOnly { get; set; }
        public bool EquipmentAddModify { get; set; }
        public bool EquipmentDelete { get; set; }
        public bool MediaReadOnly { get; set; }
        public bool MediaAddModify { get; set; }
        public bool MediaDelete { get; set; }
        /// <summary>
        /// The Pagesize flags, like the UserGroup ones, are untouched by the WebManagerPermission
        /// getter and setter.
        /// </summary>
        public bool PagesizeReadOnly { get; set; }
        public bool PagesizeAddModify { get; set; }
        public bool PagesizeDelete { get; set; }
        public bool PricingReadOnly { get; set; }
        public bool PricingAddModify { get; set; }
        public bool PricingDelete { get; set; }
        /// <summary>
        /// Manual activity has no ReadOnly flag. Its add/modify and delete flags copy
        /// ConfigurationModify and ConfigurationDelete on read.
        /// </summary>
        public bool ManualActivityAddModify { get; set; }
        public bool ManualActivityDelete { get; set; }
        public bool PhoneSystemReadOnly { get; set; }
        public bool PhoneSystemAddModify { get; set; }
        public bool PhoneSystemDelete { get; set; }
        public bool AppExtensionReadOnly { get; set; }
        public bool AppExtensionAddModify { get; set; }
        public bool AppExtensionDelete { get; set; }
        public bool AliasesReadOnly { get; set; }
        public bool AliasesAddModify { get; set; }
        public bool AliasesDelete { get; set; }
        public bool UnmappedItemsReadOnly { get; set; }
        public bool UnmappedItemsManage { get; set; }
        public bool RulesReadOnly { get; set; }
        public bool RulesAddModify { get; set; }
        public bool RulesDelete { get; set; }
        public bool PluginsReadOnly { get; set; }
        public bool PluginsAddModify { get; set; }
        public bool PluginsDelete { get; set; }
        public bool PopupBuilderReadOnly { get; set; }
        public bool PopupBuilderAddModify { get; set; }
        public bool PopupBuilderDelete { get; set; }
        public bool AccessPoliciesReadOnly { get; set; }
        public bool AccessPoliciesAddModify { get; set; }
        public bool AccessPoliciesDelete { get; set; }
        public bool PrintingLimitsReadOnly { get; set; }
        public bool PrintingLimitsAddModify { get; set; }
        public bool PrintingLimitsDelete { get; set; }
        public bool ManageTaskScheduler { get; set; }
        public bool ConnectionOptionsManage { get; set; }
        public bool PopupListReadOnly { get; set; }
        public bool PopupListDelete { get; set; }
        public bool TrackingListReadOnly { get; set; }
        public bool TrackingListDelete { get; set; }
        public bool SatelliteServerListReadOnly { get; set; }
        public bool SatelliteServerListPublish { get; set; }
        public bool SatelliteServerListDelete { get; set; }
        public bool SchedulerAgentListReadOnly { get; set; }
        public bool SchedulerAgentListPublish { get; set; }
        public bool SchedulerAgentListDelete { get; set; }
        public bool CentralServerSettingManage { get; set; }
        public bool SystemLevelDefaultOptionReadOnly { get; set; }
        public bool SystemLevelDefaultOptionManage { get; set; }
        public bool PopupSettingsReadOnly { get; set; }
        public bool PopupSettingsAddModify { get; set; }
        public bool PopupSettingsDelete { get; set; }
        /// <summary>
        /// Copies ConfigurationReadOnly on read, so account details become viewable exactly when
        /// the ModifyPlugins bit is set.
        /// </summary>
        public bool AccountDetailsReadOnly { get; set; }
        public bool LocationReadOnly { get; set; }
        public bool LocationAddModify { get; set; }
        public bool LocationDelete { get; set; }
    }
}
