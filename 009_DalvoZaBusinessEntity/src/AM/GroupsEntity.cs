/*
 * Holds a group record: its identity, status and dates, printing limits, three stored permission
 * masks and the group's users and roles. The three wrapper properties WebManagerPermission,
 * WebDeviceOpPermission and WebPrintReleasePermission translate between those masks and permission
 * objects with one boolean per feature. Each getter decodes the current long mask into a new
 * object by testing enum flags with the static Is...Enabled helpers. Each setter rebuilds the
 * whole mask from the object's booleans by adding fixed literals. AccessPolicyIDStr is the string
 * form of AccessPolicyID used for XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DalvoZa.Common;
using System.Xml;


namespace DalvoZa.Business.Entity.AM
{
    /// <summary>
    /// Entity class for Groups and its properties
    /// </summary>
    [Serializable]
    public class GroupsEntity : BaseEntity
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupsEntity"/> class.
        /// </summary>
        public GroupsEntity()
            : base()
        {
            // UsersList starts as an empty list so callers can add to it at once; RolesList is not
            // set here and stays null until assigned. The full constructor chains to this one, so
            // it also gets the empty UsersList.
            this.UsersList = new List<UsersEntity>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupsEntity"/> class.
        /// </summary>
        /// <param name="groupID">The group ID of the group</param>
        /// <param name="name">The name of the group</param>
        /// <param name="description">The description of the group</param>
        /// <param name="status">The status</param>
        /// <param name="lastModifiedUtc">The date and time when the group information was last modified</param>
        /// <param name="createDateUtc">The date and time when the group was created.</param>
        /// <param name="printingLimitType">Type of the printing limit</param>
        /// <param name="totalPrintsLimit">Total prints limit</param>
        /// <param name="totalColorPrintsLimit">Total color prints limit</param>
        /// <param name="totalSQFTLimit">Total square feet limit</param>
        /// <param name="costLimit">Cost limit</param>
        /// <param name="webPermissions">Web permissions</param>
        /// <param name="deviceCapPermissions">Device cap permissions</param>
        /// <param name="printRetrievalPermissions">Print retrieval permissions</param>
        /// <param name="maxJobPopupQuota">Max job popup quota</param>
        /// <param name="maxSnoozesAllowed">Max snoozes allowed</param>
        /// <param name="maxSnoozeTime">Max snooze time</param>
        /// <param name="flags">The flags</param>
        public GroupsEntity(Guid groupID, string name, string description, byte status, DateTime lastModifiedUtc, DateTime createDateUtc, byte printingLimitType, long webPermissions, long deviceCapPermissions, long printRetrievalPermissions, int maxJobPopupQuota, int maxSnoozeTime, int maxSnoozesAllowed, int totalPrintsLimit, int totalColorPrintsLimit, double costLimit, long flags, int totalSQFTLimit)
            : this()
        {
            // Each argument is copied to its property and none depends on another, so the order of
            // these assignments differs from the parameter order without effect. The permission
            // masks are stored raw here; the wrapper properties decode them only when read.
            this.GroupID = groupID;
            this.Name = name;
            this.Description = description;
            this.Status = status;
            this.LastModifiedUtc = lastModifiedUtc;
            this.WebPermissions = webPermissions;
            this.DeviceCapPermissions = deviceCapPermissions;
            this.PrintRetrievalPermissions = printRetrievalPermissions;
            this.MaxJobPopupQuota = maxJobPopupQuota;
            this.MaxSnoozeTime = maxSnoozeTime;
            this.MaxSnoozesAllowed = maxSnoozesAllowed;
            this.TotalPrintsLimit = totalPrintsLimit;
            this.TotalColorPrintsLimit = totalColorPrintsLimit;
            this.CostLimit = costLimit;
            this.Flags = flags;
            this.CreateDateUtc = createDateUtc;
            this.PrintingLimitType = printingLimitType;
            this.TotalSQFTLimit = totalSQFTLimit;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the group id of the group
        /// </summary>
        /// <value>The ID of the group</value>
        public Guid GroupID { get; set; }

        /// <summary>
        /// Gets or sets the name of the group
        /// </summary>
        /// <value>The name of the group</value>
        [Trim]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the description about the group
        /// </summary>
        /// <value>The description about the group</value>
        [Trim]
        public string Description { get; set; }
      
     
        /// <summary>
        ///  Gets or sets the status of the group
        /// </summary>
        /// <value>The status</value>
        public byte Status { get; set; }

        /// <summary>
        /// Gets or sets the date and time when the group information was last modified
        /// </summary>
        /// <value>The date and time when the group information was last modified</value>
        public DateTime LastModifiedUtc { get; set; }

        /// <summary>
        /// Gets or sets the users list
        /// </summary>
        /// <value>The users list</value>
        [XmlIgnore]
        public List<UsersEntity> UsersList { get; set; }

        /// <summary>
        /// Gets or sets the roles list
        /// </summary>
        /// <value>The roles list</value>
        [XmlIgnore]
        public List<RolesEntity> RolesList { get; set; }

        /// <summary>
        /// These public read/write properties carry no XML attributes, so XmlSerializer writes each
        /// one as an element under its own name.
        /// </summary>
        public DateTime CreateDateUtc { get; set; }
        public Byte PrintingLimitType { get; set; }
        public Int32 TotalSQFTLimit { get; set; }
        public long WebPermissions { get; set; }
        /// <summary>
        /// Neither constructor sets RoleNumber, so it stays 0 unless assigned, and nothing else in
        /// this class reads it.
        /// </summary>
        public long RoleNumber { get; set; }
        public long DeviceCapPermissions { get; set; }
        public long PrintRetrievalPermissions { get; set; }
        public int MaxJobPopupQuota { get; set; }
        public int MaxSnoozeTime { get; set; }
        public int MaxSnoozesAllowed { get; set; }
        public int TotalPrintsLimit { get; set; }
        public int TotalColorPrintsLimit { get; set; }
        public double CostLimit { get; set; }
        public long Flags { get; set; }
        /// <summary>
        /// The nullable Guid is kept out of XML; AccessPolicyIDStr carries it instead.
        /// </summary>
        [XmlIgnore]
        public Guid? AccessPolicyID { get; set; }

        /// <summary>
        /// String view of AccessPolicyID, written to XML under the element name AccessPolicyID.
        /// </summary>
        [Trim]
        [XmlElement("AccessPolicyID")]
        public string AccessPolicyIDStr
        {
            get
            {
                // No policy reads back as an empty string rather than null.
                if (AccessPolicyID == null)
                {
                    return string.Empty;
                }
                else
                {
                    // Guid.ToString() gives the hyphenated 36-character form, which Guid.Parse in
                    // the setter accepts, so a written value reads back as the same Guid.
                    return AccessPolicyID.ToString();
                }                
            }
            set
            {
               // Null and empty both clear the policy. A string of only spaces is not empty, so it
               // reaches Guid.Parse.
               if(string .IsNullOrEmpty (value))
                {
                    AccessPolicyID = null;
                }
               else 
                {
                    // Guid.Parse throws FormatException on any text it cannot read as a Guid, so
                    // bad input fails here and AccessPolicyID keeps its previous value.
                    AccessPolicyID = Guid.Parse(value);
                }
            }
        }

        /// <summary>
        /// Decodes WebPermissions into per-feature flags and encodes them back. Many features have
        /// no bit of their own and copy a coarser flag, so the setter keeps only part of what the
        /// getter shows.
        /// </summary>
        public WebManagerPermissionEntity WebManagerPermission
        {
           
            get
            {
                // A new object is built on every read, so changing its fields does nothing to
                // WebPermissions until the object is assigned back through the setter.
                WebManagerPermissionEntity entity = new WebManagerPermissionEntity();
                // Here the long is cast straight to the enum; the two other getters cast through
                // int first.
                AbacusWebPermissions temppermission = (AbacusWebPermissions)WebPermissions;

                entity.ActivityDepartmentwise = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.ActivityDepartmentwise);
                entity.ActivityDelete = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.ActivityDelete);
                entity.ActivityMasterAdmin = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.ActivityMasterAdmin);                
                // Always reported false, whatever the mask holds.
                entity.ActivityUserUnbilledOnly = false;    //  Depricated.                
                entity.ActivtyUserView = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.ActivtyUserView);

                // Delete, Modify and ReadOnly for configuration all test the same
                // ConfigurationModify flag, so the three are always equal.
                entity.ConfigurationDelete = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.ConfigurationModify);  // the configuration delete not supported in the log manager so relying on modify option to check                
                entity.ConfigurationModify = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.ConfigurationModify);
                entity.ConfigurationReadOnly = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.ConfigurationModify);

                entity.AllActivityOfThatUser = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.AllActivityOfThatUser);
                entity.ActivitySpecialPermission = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.ActivitySpecialPermission);
                entity.ViewDepartmentActivities = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.ViewDepartmentActivities);
                entity.ViewAllActivitiesAllUser = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.ViewAllActivitiesAllUser);
                entity.ReviewActivities = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.ActivityReview);
                // Add/modify, read-only and delete for users all come from the one UserModify flag
                // and are always equal.
                entity.UsersAddModify = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.UserModify);
                entity.UsersReadOnly = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.UserModify);
                entity.UserDelete = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.UserModify);
                entity.BillingInfoDelete = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.BillingInfoModify); // the billing info delete not supported in the log manager so relying on modify option to check                
                entity.BillingInfoModify = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.BillingInfoModify);
                entity.BillingInfoReadOnly = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.BillingInfoModify);
                entity.EquipmentRelatedReadOnly = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.EquipmentRelatedModify);
                entity.EquipmentRelatedModify = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.EquipmentRelatedModify);
                // Equipment delete is fixed to false, while ManageAnalytics on the next line
                // follows EquipmentRelatedModify.
                entity.EquipmentRelatedDelete = false;
                entity.ManageAnalytics = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.EquipmentRelatedModify);
                // For Report profile readonly check with the readonly flag and for report profile modify with the modify flag.
                entity.ReportProfileReadOnly = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.ReportProfileReadOnly);
                // Read-only and modify for report profiles test separate flags, so either can be
                // true alone; delete is fixed to false.
                entity.ReportProfileModify = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.ReportProfileModify);
                entity.ReportProfileDelete = false;
                // GuestPrint maps one-to-one to its own flag in both getter and setter.
                entity.GuestPrint = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.GuestPrint);
                //The Group Module not supported in the log manager so relying on modify option to check 
                entity.GroupAddModify = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.GroupModify);
                // Group read-only and delete copy GroupModify, like GroupAddModify above.
                entity.GroupReadOnly = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.GroupModify);
                entity.GroupDelete = IsWebPermissionEnabled(temppermission, AbacusWebPermissions.GroupModify);

                // Defaulting the other values
                entity.RulesDelete = entity.ConfigurationDelete;
                // The per-feature delete rights below all copy ConfigurationDelete, which itself
                // came from the ConfigurationModify flag. These copies run after the coarse flags
                // are set; moving them above would copy the default false.
                entity.PluginsDelete = entity.ConfigurationDelete;
                entity.PopupBuilderDelete = entity.ConfigurationDelete;
                entity.AccessPoliciesDelete = entity.ConfigurationDelete;
                entity.PrintingLimitsDelete = entity.ConfigurationDelete;
                entity.PopupListDelete = entity.ConfigurationDelete;
                entity.TrackingListDelete = entity.ConfigurationDelete;
                entity.SatelliteServerListDelete = entity.ConfigurationDelete;
                entity.SchedulerAgentListDelete = entity.ConfigurationDelete;
                entity.PricingDelete = entity.ConfigurationDelete;
                entity.ManualActivityDelete = entity.ConfigurationDelete;
                entity.PhoneSystemDelete = entity.ConfigurationDelete;
                entity.AppExtensionDelete = entity.ConfigurationDelete;
                entity.AliasesDelete = entity.ConfigurationDelete;
                entity.PopupSettingsDelete = entity.ConfigurationDelete;
                entity.LocationDelete = entity.ConfigurationDelete;

                // Every configuration-area add/modify right mirrors ConfigurationModify, so one
                // bit grants or removes all of them together.
                entity.RulesAddModify = entity.ConfigurationModify;
                entity.PluginsAddModify =  entity.ConfigurationModify;
                entity.PopupBuilderAddModify = entity.ConfigurationModify;
                entity.AccessPoliciesAddModify = entity.ConfigurationModify;
                entity.PrintingLimitsAddModify = entity.ConfigurationModify;
                entity.ManageTaskScheduler = entity.ConfigurationModify;
                entity.ConnectionOptionsManage = entity.ConfigurationModify;
                entity.SatelliteServerListPublish = entity.ConfigurationModify;
                entity.SchedulerAgentListPublish = entity.ConfigurationModify;
                entity.CentralServerSettingManage = entity.ConfigurationModify;
                entity.SystemLevelDefaultOptionManage = entity.ConfigurationModify;
                entity.PricingAddModify = entity.ConfigurationModify;
                entity.ManualActivityAddModify = entity.ConfigurationModify;
                entity.PhoneSystemAddModify = entity.ConfigurationModify;
                entity.AppExtensionAddModify = entity.ConfigurationModify;
                entity.AliasesAddModify = entity.ConfigurationModify;
                entity.UnmappedItemsManage = entity.ConfigurationModify;
                entity.PopupSettingsAddModify = entity.ConfigurationModify;
                entity.LocationAddModify = entity.ConfigurationModify;

                // Read-only rights for the configuration areas, AccountDetailsReadOnly included,
                // follow ConfigurationReadOnly and so follow ConfigurationModify too.
                entity.RulesReadOnly = entity.ConfigurationReadOnly;
                entity.PluginsReadOnly = entity.ConfigurationReadOnly;
                entity.PopupBuilderReadOnly = entity.ConfigurationReadOnly;
                entity.AccessPoliciesReadOnly = entity.ConfigurationReadOnly;
                entity.PrintingLimitsReadOnly = entity.ConfigurationReadOnly;
                entity.PopupListReadOnly = entity.ConfigurationReadOnly;
                entity.TrackingListReadOnly = entity.ConfigurationReadOnly;
                entity.SatelliteServerListReadOnly = entity.ConfigurationReadOnly;
                entity.SchedulerAgentListReadOnly = entity.ConfigurationReadOnly;
                entity.SystemLevelDefaultOptionReadOnly = entity.ConfigurationReadOnly;
                entity.PricingReadOnly = entity.ConfigurationReadOnly;
                entity.PhoneSystemReadOnly = entity.ConfigurationReadOnly;
                entity.AppExtensionReadOnly = entity.ConfigurationReadOnly;
                entity.AliasesReadOnly = entity.ConfigurationReadOnly;
                entity.UnmappedItemsReadOnly = entity.ConfigurationReadOnly;
                entity.PopupSettingsReadOnly = entity.ConfigurationReadOnly;
                entity.LocationReadOnly = entity.ConfigurationReadOnly;
                entity.AccountDetailsReadOnly = entity.ConfigurationReadOnly;

                // Billing sub-areas (fields, clients, departments, codes, notes) take their
                // delete, modify and read-only rights from the three billing flags set above.
                entity.BillingFieldsDelete = entity.BillingInfoDelete;
                entity.ClientDelete = entity.BillingInfoDelete;
                entity.DepartmentDelete = entity.BillingInfoDelete;
                entity.BillingCodesDelete = entity.BillingInfoDelete;
                entity.GlobalNotesDelete = entity.BillingInfoDelete;

                entity.BillingFieldsAddModify = entity.BillingInfoModify;
                entity.ClientAddModify = entity.BillingInfoModify;
                entity.DepartmentAddModify = entity.BillingInfoModify;
                entity.BillingCodesAddModify = entity.BillingInfoModify;
                entity.GlobalNotesAddModify = entity.BillingInfoModify;

                entity.BillingFieldsReadOnly = entity.BillingInfoReadOnly;
                entity.ClientReadOnly = entity.BillingInfoReadOnly;
                entity.DepartmentReadOnly = entity.BillingInfoReadOnly;
                entity.BillingCodesReadOnly = entity.BillingInfoReadOnly;
                entity.GlobalNotesReadOnly = entity.BillingInfoReadOnly;

                // EquipmentRelatedDelete is always false, so equipment and media delete are always
                // false as well.
                entity.EquipmentDelete = entity.EquipmentRelatedDelete;
                entity.MediaDelete = entity.EquipmentRelatedDelete;

                entity.EquipmentAddModify = entity.EquipmentRelatedModify;
                entity.MediaAddModify = entity.EquipmentRelatedModify;
                entity.EquipmentReadOnly = entity.EquipmentRelatedReadOnly;
                entity.MediaReadOnly = entity.EquipmentRelatedReadOnly;             

                // The returned object is complete; no field is left at an unset default except
                // where fixed above.
                return entity;
            }
            
            
            // Reads fields of value without a null check, so assigning null throws
            // NullReferenceException and leaves WebPermissions unchanged.
            set
            {
                // Starts from zero and adds one literal per set flag. All literals are distinct
                // powers of two and each is added at most once, so the sum equals a bitwise OR;
                // for example ActivityDepartmentwise plus ActivityDelete gives 1 + 16 = 17. The
                // getter reads these bits back only if each literal matches the value of the enum
                // member it tests.
                long temppermission = (long)0;

                if (value.ActivityDepartmentwise)
                {
                    temppermission = temppermission + 1;
                }
                if (value.ActivityMasterAdmin)
                {
                    temppermission = temppermission + 32;
                }
                if (value.ActivtyUserView)
                {
                    temppermission = temppermission + 2;
                }
                if (value.AllActivityOfThatUser)
                {
                    temppermission = temppermission + 8;
                }
                if (value.ActivitySpecialPermission)
                {
                    temppermission = temppermission + 4194304;
                }
                if (value.ViewAllActivitiesAllUser)
                {
                    temppermission = temppermission + 16777216;
                }
                if (value.ActivityDelete)
                {
                    temppermission = temppermission + 16;
                }
                // Added Open Inbox for Activity Review
                if (value.ReviewActivities)
                {
                    temppermission = temppermission + 2097152;
                }
                if (value.ViewDepartmentActivities)
                {
                    temppermission = temppermission + 8388608;
                }

                // Billing modify adds 64 + 128 + 256 = 448. The delete and read-only billing
                // fields are ignored here, so read-only alone sets nothing.
                if (value.BillingInfoModify)
                {
                    temppermission = temppermission + 64;
                    temppermission = temppermission + 128;
                    temppermission = temppermission + 256;
                }
                // Only UsersAddModify is read; it adds 512 + 1024 + 2048 = 3584. UsersReadOnly and
                // UserDelete do not affect the mask.
                if (value.UsersAddModify)
                {
                    temppermission = temppermission + 512;
                    temppermission = temppermission + 1024;
                    temppermission = temppermission + 2048;
                }
                // Adds 4096 + 8192 = 12288. EquipmentRelatedReadOnly and ManageAnalytics are not
                // read, though the getter derives both from this bit.
                if (value.EquipmentRelatedModify)
                {
                    temppermission = temppermission + 4096;
                    temppermission = temppermission + 8192;
                }
                // Adds 32768 + 65536 + 131072 = 229376. Only ConfigurationModify is read; all the
                // per-area configuration fields are ignored.
                if (value.ConfigurationModify)
                {
                    temppermission = temppermission + 32768;
                    temppermission = temppermission + 65536;
                    temppermission = temppermission + 131072;
                }
                // The report profile flags add separate bits (524288 and 262144), matching the
                // getter's two separate tests.
                if (value.ReportProfileModify)
                {
                    temppermission = temppermission + 524288;
                }
                if (value.ReportProfileReadOnly)
                {
                    temppermission = temppermission + 262144;
                }

                if (value.GuestPrint)
                {
                    temppermission = temppermission + 268435456;
                }
                // Adds 33554432 + 67108864 + 134217728 = 234881024; GroupReadOnly and GroupDelete
                // are not read.
                if (value.GroupAddModify)
                {
                    temppermission = temppermission + 33554432;
                    temppermission = temppermission + 67108864;
                    temppermission = temppermission + 134217728;
                }

                // The whole mask is replaced, so any bit not produced by these literals, set
                // earlier by the constructor or directly, is lost.
                this.WebPermissions = temppermission;
            }
        }

        /// <summary>
        /// Same pattern as WebManagerPermission for the device capability mask in
        /// DeviceCapPermissions.
        /// </summary>
        public WebDeviceOpPermissionEntity WebDeviceOpPermission
        {
          
            get
            {
                WebDeviceOpPermissionEntity entity = new WebDeviceOpPermissionEntity();
                // The long is narrowed to int before the enum cast; in the default unchecked
                // context bits above bit 31 are dropped.
                eDeviceCapPermissions temppermission = (eDeviceCapPermissions)(int)DeviceCapPermissions;

                // DenyAll is always reported false and the setter never reads it.
                entity.DenyAll = false;
                entity.Print = IsDeviceCapPermissionEnabled(temppermission, eDeviceCapPermissions.PrintPopupEnable);
                entity.Copy = IsDeviceCapPermissionEnabled(temppermission, eDeviceCapPermissions.CopyPopupEnable);
                entity.ScanToNetwork = IsDeviceCapPermissionEnabled(temppermission, eDeviceCapPermissions.ScanToNetworkPopupEnable);
                // ScanToEmail and ScanToBox both test the scan-to-network flag, so all three scan
                // fields are always equal.
                entity.ScanToEmail = IsDeviceCapPermissionEnabled(temppermission, eDeviceCapPermissions.ScanToNetworkPopupEnable);
                entity.ScanToBox = IsDeviceCapPermissionEnabled(temppermission, eDeviceCapPermissions.ScanToNetworkPopupEnable);
                entity.Fax = IsDeviceCapPermissionEnabled(temppermission, eDeviceCapPermissions.FaxPopupEnable);
                entity.LocalReprint = IsDeviceCapPermissionEnabled(temppermission, eDeviceCapPermissions.LocalReprintPopupEnable);
                entity.AdminOperations = IsDeviceCapPermissionEnabled(temppermission, eDeviceCapPermissions.AdminOperationsPopupEnable);
                entity.LimitToBWOnly = IsDeviceCapPermissionEnabled(temppermission, eDeviceCapPermissions.LimitToBWOnlyEnable);
                entity.LimitToDuplexOnly = IsDeviceCapPermissionEnabled(temppermission, eDeviceCapPermissions.LimitToDuplexOnlyEnable);

                return entity;
            }
            
            
            // Builds the mask by adding literals as in the web permission setter; for example
            // Print plus Fax gives 2 + 64 = 66. A null value throws NullReferenceException.
            set
            {
                long temppermission = (long)0;

                if (value.Print)
                {
                    temppermission = temppermission + 2;
                }
                if (value.Copy)
                {
                    temppermission = temppermission + 4;
                }
                if (value.ScanToNetwork)
                {
                    // Only ScanToNetwork is read and it adds 8 + 16 + 32 = 56; ScanToEmail and
                    // ScanToBox are ignored.
                    temppermission = temppermission + 8;
                    temppermission = temppermission + 16;
                    temppermission = temppermission + 32;
                }
                if (value.Fax)
                {
                    temppermission = temppermission + 64;
                }
                if (value.LocalReprint)
                {
                    temppermission = temppermission + 128;
                }
                if (value.AdminOperations)
                {
                    temppermission = temppermission + 256;
                }
                if (value.LimitToBWOnly)
                {
                    temppermission = temppermission + 512;
                }
                if (value.LimitToDuplexOnly)
                {
                    temppermission = temppermission + 1024;
                }
                // Replaces DeviceCapPermissions outright; earlier bits outside these literals are
                // not kept.
                this.DeviceCapPermissions = temppermission;
            }
        }

        /// <summary>
        /// Same pattern for the print release mask in PrintRetrievalPermissions.
        /// </summary>
        public WebPrintReleasePermissionEntity WebPrintReleasePermission
        {
           
            get
            {
                WebPrintReleasePermissionEntity entity = new WebPrintReleasePermissionEntity();
                // Narrowed through int, so bits above bit 31 are dropped before the flags are
                // tested.
                ePrintRetrivalPermissions temppermission = (ePrintRetrivalPermissions)(int)PrintRetrievalPermissions;

                entity.DenyAll = false;
                // DenyAll and DeleteJobs are always false on read and are never read by the
                // setter.
                entity.DeleteJobs = false;
                // The six release-option fields all test one flag, so they are always equal.
                entity.PrintWithOptions = IsPrintRetrivalPermissionEnabled(temppermission, ePrintRetrivalPermissions.ReleaseOptionsPopupEnable);
                entity.ChangeCopies = IsPrintRetrivalPermissionEnabled(temppermission, ePrintRetrivalPermissions.ReleaseOptionsPopupEnable);
                entity.ChangeDuplex = IsPrintRetrivalPermissionEnabled(temppermission, ePrintRetrivalPermissions.ReleaseOptionsPopupEnable);
                entity.ChangeStaple = IsPrintRetrivalPermissionEnabled(temppermission, ePrintRetrivalPermissions.ReleaseOptionsPopupEnable);
                entity.ChangeColorMode = IsPrintRetrivalPermissionEnabled(temppermission, ePrintRetrivalPermissions.ReleaseOptionsPopupEnable);
                entity.ChangePaperTray = IsPrintRetrivalPermissionEnabled(temppermission, ePrintRetrivalPermissions.ReleaseOptionsPopupEnable);
                entity.LimitToBWOnly = IsPrintRetrivalPermissionEnabled(temppermission, ePrintRetrivalPermissions.LimitToBWOnlyEnable);
                entity.LimitToDuplexOnly = IsPrintRetrivalPermissionEnabled(temppermission, ePrintRetrivalPermissions.LimitToDuplexOnlyEnable);
                entity.ReleaseJobsonLogin = IsPrintRetrivalPermissionEnabled(temppermission, ePrintRetrivalPermissions.ReleaseJobsonLoginEnable);

            

                return entity;
            }
            
            
            set
            {
                long temppermission = (long)0;


                // Only PrintWithOptions is read and it adds 4 + 8 + 16 + 32 + 64 + 128 = 252; the
                // individual Change... fields do not affect the mask.
                if (value.PrintWithOptions)
                {
                    temppermission = temppermission + 4;
                    temppermission = temppermission + 8;
                    temppermission = temppermission + 16;
                    temppermission = temppermission + 32;
                    temppermission = temppermission + 64;
                    temppermission = temppermission + 128;
                }
                if (value.LimitToBWOnly)
                {
                    temppermission = temppermission + 256;
                }
                if (value.LimitToDuplexOnly)
                {
                    temppermission = temppermission + 512;
                }
                if (value.ReleaseJobsonLogin)
                {
                    temppermission = temppermission + 1024;
                }
                
                
                // Replaces the stored mask; any earlier bit not produced above is lost.
                this.PrintRetrievalPermissions = temppermission;



            }
        }

        /// <summary>
        /// Determines whether the web permission is enabled.
        /// </summary>
        /// <param name="temp">The temp.</param>
        /// <param name="e">The e.</param>
        /// <returns></returns>
        public static bool IsWebPermissionEnabled(AbacusWebPermissions temp, AbacusWebPermissions e)
        {
            // True only when every bit of e is set in temp. With temp 17 (bits 1 and 16), e = 16
            // gives 17 & 16 = 16 and returns true, while e = 48 gives 16, not 48, and returns
            // false. An e of zero always returns true.
            return ((temp & e) == e);
        }

        /// <summary>
        /// Determines whether [is device cap permission enabled] [the specified temppermission].
        /// </summary>
        /// <param name="temppermission">The temppermission.</param>
        /// <param name="e">The e.</param>
        /// <returns>
        ///   <c>true</c> if [is device cap permission enabled] [the specified temppermission]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsDeviceCapPermissionEnabled(eDeviceCapPermissions temppermission, eDeviceCapPermissions e)
        {
            // Same all-bits subset test for device capability flags: a multi-bit e needs all of
            // its bits present.
            return ((temppermission & e) == e);
        }

        /// <summary>
        /// Determines whether [is print retrival permission enabled] [the specified temppermission].
        /// </summary>
        /// <param name="temppermission">The temppermission.</param>
        /// <param name="e">The e.</param>
        /// <returns>
        ///   <c>true</c> if [is print retrival permission enabled] [the specified temppermission]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPrintRetrivalPermissionEnabled(ePrintRetrivalPermissions temppermission, ePrintRetrivalPermissions e)
        {
            // Same all-bits subset test for print release flags.
            return ((temppermission & e) == e);
        }
      
        #endregion
    }
}
