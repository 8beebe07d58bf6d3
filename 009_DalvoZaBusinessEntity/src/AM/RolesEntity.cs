/*
 * Holds one role and translates its three stored permission bitmasks to and from the boolean-flag
 * objects used by the web layer. RolePermissions, PrintRetrievalPermissions and
 * DeviceCapPermissions are the stored state; WebManagerPermission, WebPrintReleasePermission and
 * WebDeviceOpPermission read them through the three static bit tests and rebuild them in their
 * setters. Getters expand one stored flag into several booleans, while setters read only some of
 * those booleans and may add extra bits. Each setter replaces its whole bitmask, so a stored value
 * read out and written back keeps only the bits that setter produces.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity.DM;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AM
{
	/// <summary>
	/// RoleNumber, Status, the timestamps and UsersList are plain data; the three long permission
	/// fields are the only state the converter properties below read or write.
	/// </summary>
	[Serializable()]
	public class RolesEntity : BaseEntity
	{
		#region Properties

		/// <summary>
		/// Gets or sets the RoleID.
		/// </summary>
		/// <value>The RoleID.</value>
		public Guid RoleID { get; set; }

		/// <summary>
		/// Gets or sets the RoleName.
		/// </summary>
		/// <value>The RoleName.</value>
		public string RoleName { get; set; }

		/// <summary>
		/// Gets or sets the RolePermissions.
		/// </summary>
		/// <value>The RolePermissions.</value>
		public long RolePermissions { get; set; }

		/// <summary>
		/// Gets or sets PrintRetrievalPermissions
		/// </summary>
		/// <value>The PrintRetrievalPermissions</value>
		public long PrintRetrievalPermissions { get; set; }

		/// <summary>
		/// Gets or sets DeviceCapPermissions
		/// </summary>
		/// <value>The DeviceCapPermissions</value>
		public long DeviceCapPermissions { get; set; }

		/// <summary>
		/// Gets or sets the RoleNumber.
		/// </summary>
		/// <value>The RoleNumber.</value>
		public AbacusRoleNumber RoleNumber { get; set; }

		/// <summary>
		/// Gets or sets the Status.
		/// </summary>
		public Byte Status { get; set; }

		/// <summary>
		/// Gets or sets the CreateDateUtc.
		/// </summary>
		/// <value>The CreateDateUtc.</value>
		public DateTime CreateDateUtc { get; set; }

		/// <summary>
		/// Gets or sets the LastModifiedUtc.
		/// </summary>
		/// <value>The LastModifiedUtc.</value>
		public DateTime LastModifiedUtc { get; set; }

		#endregion Properties

		/// <summary>
		/// Gets the UsersList.
		/// </summary>
		/// <value>Users.</value>
		public List<UsersEntity> UsersList { get; set; }

		/// <summary>
		/// Builds a new object on every read, so changing the returned object alters nothing on the
		/// role until it is assigned back through the setter.
		/// </summary>
		public WebManagerPermissionEntity WebManagerPermission
		{
			// Base booleans are computed first from single flags, then whole groups are copied
			// from them; because several booleans share one flag, ConfigurationDelete,
			// ConfigurationModify and ConfigurationReadOnly always come out equal here.
			get
			{
				WebManagerPermissionEntity _objWebManagerPermission = new WebManagerPermissionEntity();
				// Only RolePermissions is consulted; print-release and device bits live in their
				// own fields and properties.
				AbacusWebPermissions permission = (AbacusWebPermissions)RolePermissions;

				// Activity
				_objWebManagerPermission.ActivityDepartmentwise = IsWebPermissionEnabled(permission, AbacusWebPermissions.Activity_W_R_Departmentwise);
				// IsWebPermissionEnabled requires every bit of the tested flag, so a flag made of
				// several bits counts only when all of them are set in the role.
				_objWebManagerPermission.ActivityDelete = IsWebPermissionEnabled(permission, AbacusWebPermissions.Activity_W_R);
				_objWebManagerPermission.ActivityMasterAdmin = IsWebPermissionEnabled(permission, AbacusWebPermissions.Activity_W_R_MasterAdmin);
				// No bit backs this flag: the getter always reports false and the setter never
				// reads it.
				_objWebManagerPermission.ActivityUserUnbilledOnly = false;
				_objWebManagerPermission.ActivtyUserView = IsWebPermissionEnabled(permission, AbacusWebPermissions.Activity_R);
				// All three configuration levels test Configuration_Modify, so a role cannot read
				// as configuration read-only without also reading as able to modify and delete.
				_objWebManagerPermission.ConfigurationDelete = IsWebPermissionEnabled(permission, AbacusWebPermissions.Configuration_Modify);
				_objWebManagerPermission.ConfigurationModify = IsWebPermissionEnabled(permission, AbacusWebPermissions.Configuration_Modify);
				_objWebManagerPermission.ConfigurationReadOnly = IsWebPermissionEnabled(permission, AbacusWebPermissions.Configuration_Modify);
				_objWebManagerPermission.AllActivityOfThatUser = IsWebPermissionEnabled(permission, AbacusWebPermissions.Activity_R_AllActivityOfThatUser);
				_objWebManagerPermission.ActivitySpecialPermission = IsWebPermissionEnabled(permission, AbacusWebPermissions.Activity_R_SpecialPermission);
				_objWebManagerPermission.ViewAllActivitiesAllUser = IsWebPermissionEnabled(permission, AbacusWebPermissions.Activity_R_ViewAllActivitiesAllUsers);
				_objWebManagerPermission.ViewDepartmentActivities = IsWebPermissionEnabled(permission, AbacusWebPermissions.Activity_R_ViewActivitiesofDepartments);

				// Administration
				_objWebManagerPermission.ReviewActivities = IsWebPermissionEnabled(permission, AbacusWebPermissions.Administration_W_R_ReviewActivity);

				// Users
				_objWebManagerPermission.UsersAddModify = IsWebPermissionEnabled(permission, AbacusWebPermissions.Users_Modify);
				// Read-only and delete for users likewise mirror Users_Modify.
				_objWebManagerPermission.UsersReadOnly = IsWebPermissionEnabled(permission, AbacusWebPermissions.Users_Modify);
				_objWebManagerPermission.UserDelete = IsWebPermissionEnabled(permission, AbacusWebPermissions.Users_Modify);

				// Billing Info
				_objWebManagerPermission.BillingInfoDelete = IsWebPermissionEnabled(permission, AbacusWebPermissions.Settings_W_R);
				// Every billing boolean tests Settings_W_R; the Billing and Groups_ViewDepartment
				// bits that the setter also writes are not consulted here.
				_objWebManagerPermission.BillingInfoModify = IsWebPermissionEnabled(permission, AbacusWebPermissions.Settings_W_R);
				_objWebManagerPermission.BillingInfoReadOnly = IsWebPermissionEnabled(permission, AbacusWebPermissions.Settings_W_R);

				//Equipment Related 
				_objWebManagerPermission.EquipmentRelatedReadOnly = IsWebPermissionEnabled(permission, AbacusWebPermissions.Equipment_W_R);
				// ManageAnalytics, set just below, also tests Equipment_W_R, so it is true exactly
				// when EquipmentRelatedModify is.
				_objWebManagerPermission.EquipmentRelatedModify = IsWebPermissionEnabled(permission, AbacusWebPermissions.Equipment_W_R);
				// Constant false, so EquipmentDelete and MediaDelete, copied from it further down,
				// are always false from this getter.
				_objWebManagerPermission.EquipmentRelatedDelete = false;

				//Analytics
				_objWebManagerPermission.ManageAnalytics = IsWebPermissionEnabled(permission, AbacusWebPermissions.Equipment_W_R);

				//ReportProfile
				_objWebManagerPermission.ReportProfileReadOnly = IsWebPermissionEnabled(permission, AbacusWebPermissions.ReportProfile_R);
				// Report profiles have separate read and read-write flags, unlike the other areas,
				// and the setter writes each from its matching boolean.
				_objWebManagerPermission.ReportProfileModify = IsWebPermissionEnabled(permission, AbacusWebPermissions.ReportProfile_W_R);
				// No flag backs report-profile delete; it is always false.
				_objWebManagerPermission.ReportProfileDelete = false;

				//GuestPrint
				_objWebManagerPermission.GuestPrint = IsWebPermissionEnabled(permission, AbacusWebPermissions.Administration_W_GuestPrint);

				//Groups
				_objWebManagerPermission.GroupAddModify = IsWebPermissionEnabled(permission, AbacusWebPermissions.Groups_Modify);
				// Group read-only and delete both mirror Groups_Modify.
				_objWebManagerPermission.GroupReadOnly = IsWebPermissionEnabled(permission, AbacusWebPermissions.Groups_Modify);
				_objWebManagerPermission.GroupDelete = IsWebPermissionEnabled(permission, AbacusWebPermissions.Groups_Modify);

				// Map with Configuration Delete
				_objWebManagerPermission.RulesDelete = _objWebManagerPermission.ConfigurationDelete;
				_objWebManagerPermission.PluginsDelete = _objWebManagerPermission.ConfigurationDelete;
				_objWebManagerPermission.PopupBuilderDelete = _objWebManagerPermission.ConfigurationDelete;
				_objWebManagerPermission.AccessPoliciesDelete = _objWebManagerPermission.ConfigurationDelete;
				_objWebManagerPermission.PrintingLimitsDelete = _objWebManagerPermission.ConfigurationDelete;
				_objWebManagerPermission.PopupListDelete = _objWebManagerPermission.ConfigurationDelete;
				_objWebManagerPermission.TrackingListDelete = _objWebManagerPermission.ConfigurationDelete;
				_objWebManagerPermission.SatelliteServerListDelete = _objWebManagerPermission.ConfigurationDelete;
				_objWebManagerPermission.SchedulerAgentListDelete = _objWebManagerPermission.ConfigurationDelete;
				_objWebManagerPermission.PricingDelete = _objWebManagerPermission.ConfigurationDelete;
				_objWebManagerPermission.ManualActivityDelete = _objWebManagerPermission.ConfigurationDelete;
				_objWebManagerPermission.PhoneSystemDelete = _objWebManagerPermission.ConfigurationDelete;
				_objWebManagerPermission.AppExtensionDelete = _objWebManagerPermission.ConfigurationDelete;
				_objWebManagerPermission.AliasesDelete = _objWebManagerPermission.ConfigurationDelete;
				_objWebManagerPermission.PopupSettingsDelete = _objWebManagerPermission.ConfigurationDelete;
				_objWebManagerPermission.LocationDelete = _objWebManagerPermission.ConfigurationDelete;

				// Map with Configuration Modify
				_objWebManagerPermission.RulesAddModify = _objWebManagerPermission.ConfigurationModify;
				_objWebManagerPermission.PluginsAddModify = _objWebManagerPermission.ConfigurationModify;
				_objWebManagerPermission.PopupBuilderAddModify = _objWebManagerPermission.ConfigurationModify;
				_objWebManagerPermission.AccessPoliciesAddModify = _objWebManagerPermission.ConfigurationModify;
				_objWebManagerPermission.PrintingLimitsAddModify = _objWebManagerPermission.ConfigurationModify;
				_objWebManagerPermission.ManageTaskScheduler = _objWebManagerPermission.ConfigurationModify;
				_objWebManagerPermission.ConnectionOptionsManage = _objWebManagerPermission.ConfigurationModify;
				_objWebManagerPermission.SatelliteServerListPublish = _objWebManagerPermission.ConfigurationModify;
				_objWebManagerPermission.SchedulerAgentListPublish = _objWebManagerPermission.ConfigurationModify;
				_objWebManagerPermission.CentralServerSettingManage = _objWebManagerPermission.ConfigurationModify;
				_objWebManagerPermission.SystemLevelDefaultOptionManage = _objWebManagerPermission.ConfigurationModify;
				_objWebManagerPermission.PricingAddModify = _objWebManagerPermission.ConfigurationModify;
				_objWebManagerPermission.ManualActivityAddModify = _objWebManagerPermission.ConfigurationModify;
				_objWebManagerPermission.PhoneSystemAddModify = _objWebManagerPermission.ConfigurationModify;
				_objWebManagerPermission.AppExtensionAddModify = _objWebManagerPermission.ConfigurationModify;
				_objWebManagerPermission.AliasesAddModify = _objWebManagerPermission.ConfigurationModify;
				_objWebManagerPermission.UnmappedItemsManage = _objWebManagerPermission.ConfigurationModify;
				_objWebManagerPermission.PopupSettingsAddModify = _objWebManagerPermission.ConfigurationModify;
				_objWebManagerPermission.LocationAddModify = _objWebManagerPermission.ConfigurationModify;

				// Map with Configuration ReadOnly
				_objWebManagerPermission.RulesReadOnly = _objWebManagerPermission.ConfigurationReadOnly;
				_objWebManagerPermission.PluginsReadOnly = _objWebManagerPermission.ConfigurationReadOnly;
				_objWebManagerPermission.PopupBuilderReadOnly = _objWebManagerPermission.ConfigurationReadOnly;
				_objWebManagerPermission.AccessPoliciesReadOnly = _objWebManagerPermission.ConfigurationReadOnly;
				_objWebManagerPermission.PrintingLimitsReadOnly = _objWebManagerPermission.ConfigurationReadOnly;
				_objWebManagerPermission.PopupListReadOnly = _objWebManagerPermission.ConfigurationReadOnly;
				_objWebManagerPermission.TrackingListReadOnly = _objWebManagerPermission.ConfigurationReadOnly;
				_objWebManagerPermission.SatelliteServerListReadOnly = _objWebManagerPermission.ConfigurationReadOnly;
				_objWebManagerPermission.SchedulerAgentListReadOnly = _objWebManagerPermission.ConfigurationReadOnly;
				_objWebManagerPermission.SystemLevelDefaultOptionReadOnly = _objWebManagerPermission.ConfigurationReadOnly;
				_objWebManagerPermission.PricingReadOnly = _objWebManagerPermission.ConfigurationReadOnly;
				_objWebManagerPermission.PhoneSystemReadOnly = _objWebManagerPermission.ConfigurationReadOnly;
				_objWebManagerPermission.AppExtensionReadOnly = _objWebManagerPermission.ConfigurationReadOnly;
				_objWebManagerPermission.AliasesReadOnly = _objWebManagerPermission.ConfigurationReadOnly;
				_objWebManagerPermission.UnmappedItemsReadOnly = _objWebManagerPermission.ConfigurationReadOnly;
				_objWebManagerPermission.PopupSettingsReadOnly = _objWebManagerPermission.ConfigurationReadOnly;
				_objWebManagerPermission.LocationReadOnly = _objWebManagerPermission.ConfigurationReadOnly;
				_objWebManagerPermission.AccountDetailsReadOnly = _objWebManagerPermission.ConfigurationReadOnly;

				//Map with BillingInfoDelete
				_objWebManagerPermission.BillingFieldsDelete = _objWebManagerPermission.BillingInfoDelete;
				_objWebManagerPermission.ClientDelete = _objWebManagerPermission.BillingInfoDelete;
				_objWebManagerPermission.DepartmentDelete = _objWebManagerPermission.BillingInfoDelete;
				_objWebManagerPermission.BillingCodesDelete = _objWebManagerPermission.BillingInfoDelete;
				_objWebManagerPermission.GlobalNotesDelete = _objWebManagerPermission.BillingInfoDelete;

				//Map with BillingInfoModify
				_objWebManagerPermission.BillingFieldsAddModify = _objWebManagerPermission.BillingInfoModify;
				_objWebManagerPermission.ClientAddModify = _objWebManagerPermission.BillingInfoModify;
				_objWebManagerPermission.DepartmentAddModify = _objWebManagerPermission.BillingInfoModify;
				_objWebManagerPermission.BillingCodesAddModify = _objWebManagerPermission.BillingInfoModify;
				_objWebManagerPermission.GlobalNotesAddModify = _objWebManagerPermission.BillingInfoModify;

				//Map with BillingInfoReadOnly
				_objWebManagerPermission.BillingFieldsReadOnly = _objWebManagerPermission.BillingInfoReadOnly;
				_objWebManagerPermission.ClientReadOnly = _objWebManagerPermission.BillingInfoReadOnly;
				_objWebManagerPermission.DepartmentReadOnly = _objWebManagerPermission.BillingInfoReadOnly;
				_objWebManagerPermission.BillingCodesReadOnly = _objWebManagerPermission.BillingInfoReadOnly;
				_objWebManagerPermission.GlobalNotesReadOnly = _objWebManagerPermission.BillingInfoReadOnly;

				//Map with Equipment Related Delete
				_objWebManagerPermission.EquipmentDelete = _objWebManagerPermission.EquipmentRelatedDelete;
				_objWebManagerPermission.MediaDelete = _objWebManagerPermission.EquipmentRelatedDelete;

				//Map with Equipment Related Modify
				_objWebManagerPermission.EquipmentAddModify = _objWebManagerPermission.EquipmentRelatedModify;
				_objWebManagerPermission.MediaAddModify = _objWebManagerPermission.EquipmentRelatedModify;

				//Map with Equipment Related ReadOnly
				_objWebManagerPermission.EquipmentReadOnly = _objWebManagerPermission.EquipmentRelatedReadOnly;
				_objWebManagerPermission.MediaReadOnly = _objWebManagerPermission.EquipmentRelatedReadOnly;

				// The copied area-specific values above read base values assigned earlier in this
				// getter; moving a copy above its base assignment would copy the default false
				// instead.
				return _objWebManagerPermission;
			}
			// Builds the mask from zero and overwrites RolePermissions, so bits stored by other
			// code and not produced here are lost; value must not be null, since its first member
			// access would throw NullReferenceException.
			set
			{
				// Flags are combined by addition, which equals a bitwise OR only while each added
				// value uses bits that no other added value in the same call uses.
				long _permission = 0;

				// Activity
				if (value.ActivityDepartmentwise) _permission += (long)AbacusWebPermissions.Activity_W_R_Departmentwise;
				if (value.ActivityMasterAdmin) _permission += (long)AbacusWebPermissions.Activity_W_R_MasterAdmin;
				if (value.ActivtyUserView) _permission += (long)AbacusWebPermissions.Activity_R;
				if (value.AllActivityOfThatUser) _permission += (long)AbacusWebPermissions.Activity_R_AllActivityOfThatUser;
				if (value.ActivitySpecialPermission) _permission += (long)AbacusWebPermissions.Activity_R_SpecialPermission;
				if (value.ViewAllActivitiesAllUser) _permission += (long)AbacusWebPermissions.Activity_R_ViewAllActivitiesAllUsers;
				if (value.ActivityDelete) _permission += (long)AbacusWebPermissions.Activity_W_R;

				// Administration
				if (value.ReviewActivities) _permission += (long)AbacusWebPermissions.Administration_W_R_ReviewActivity;
				if (value.ViewDepartmentActivities) _permission += (long)AbacusWebPermissions.Activity_R_ViewActivitiesofDepartments;

				// Billing Info
				if (value.BillingInfoModify)
				{
					// BillingInfoReadOnly and BillingInfoDelete are never read here; only
					// BillingInfoModify writes billing bits, and of the three added in this block
					// the getter checks just Settings_W_R.
					_permission += (int)AbacusWebPermissions.Billing;
					_permission += (long)AbacusWebPermissions.Settings_W_R;
					_permission += (long)AbacusWebPermissions.Groups_ViewDepartment;
				}

				// Users
				if (value.UsersAddModify)
				{
					// Same pattern for users: UsersReadOnly and UserDelete are ignored, and the
					// getter reads back only Users_Modify.
					_permission += (long)AbacusWebPermissions.Users_View;
					_permission += (long)AbacusWebPermissions.Users_Modify;
					_permission += (long)AbacusWebPermissions.Users_Create;
				}

				// Equipment Related 
				if (value.EquipmentRelatedModify)
				{
					// UHS_View is written alongside Equipment_W_R, but the getter derives every
					// equipment boolean and ManageAnalytics from Equipment_W_R alone;
					// ManageAnalytics itself is never read by this setter.
					_permission += (long)AbacusWebPermissions.UHS_View;
					_permission += (long)AbacusWebPermissions.Equipment_W_R;
				}

				//Configuration
				if (value.ConfigurationModify)
				{
					// A role marked only ConfigurationReadOnly therefore gets no configuration
					// bits at all; read back, all three configuration levels follow
					// Configuration_Modify.
					_permission += (long)AbacusWebPermissions.ConfigurationMenu;
					_permission += (long)AbacusWebPermissions.Configuration_Modify;
					_permission += (long)AbacusWebPermissions.Configuration_View_List;
				}

				//ReportProfiles
				if (value.ReportProfileModify)
				{
					_permission += (long)AbacusWebPermissions.ReportProfile_W_R;
				}
				// Written independently of the modify flag, so both report-profile flags can be
				// stored together.
				if (value.ReportProfileReadOnly)
				{
					_permission += (long)AbacusWebPermissions.ReportProfile_R;
				}

				//GuestPrint
				if (value.GuestPrint)
				{
					_permission += (long)AbacusWebPermissions.Administration_W_GuestPrint;
				}

				//Groups
				if (value.GroupAddModify)
				{
					_permission += (long)AbacusWebPermissions.Groups_Menuview;
					_permission += (long)AbacusWebPermissions.Groups_Modify;
					_permission += (long)AbacusWebPermissions.Groups_Create;

				}

				// With every input false the stored value becomes 0; the getter then reports each
				// tested flag false, since (0 & e) == e holds only when e is itself 0.
				RolePermissions = _permission;
			}
		}

		/// <summary>
		/// Web Printr elease Permission
		/// </summary>
		public WebPrintReleasePermissionEntity WebPrintReleasePermission
		{
			// Decodes PrintRetrievalPermissions into a fresh object on every read.
			get
			{
				WebPrintReleasePermissionEntity _objWebPrintReleasePermission = new WebPrintReleasePermissionEntity();
				// The long is cast to int first; in the default unchecked context this keeps only
				// the low 32 bits, so higher bits stored in PrintRetrievalPermissions are not seen
				// here.
				ePrintRetrivalPermissions permission = (ePrintRetrivalPermissions)(int)PrintRetrievalPermissions;

				_objWebPrintReleasePermission.DenyAll = false;// This is not in database
				_objWebPrintReleasePermission.DeleteJobs = false; //this is not in database
				_objWebPrintReleasePermission.PrintWithOptions = IsPrintRetrivalPermissionEnabled(permission, ePrintRetrivalPermissions.Print_With_Options);
				// ChangeCopies through ChangePaperTray all test Print_With_Options rather than
				// their own Change_* flags, so they always equal PrintWithOptions.
				_objWebPrintReleasePermission.ChangeCopies = IsPrintRetrivalPermissionEnabled(permission, ePrintRetrivalPermissions.Print_With_Options);
				_objWebPrintReleasePermission.ChangeDuplex = IsPrintRetrivalPermissionEnabled(permission, ePrintRetrivalPermissions.Print_With_Options);
				_objWebPrintReleasePermission.ChangeStaple = IsPrintRetrivalPermissionEnabled(permission, ePrintRetrivalPermissions.Print_With_Options);
				_objWebPrintReleasePermission.ChangeColorMode = IsPrintRetrivalPermissionEnabled(permission, ePrintRetrivalPermissions.Print_With_Options);
				_objWebPrintReleasePermission.ChangePaperTray = IsPrintRetrivalPermissionEnabled(permission, ePrintRetrivalPermissions.Print_With_Options);
				_objWebPrintReleasePermission.LimitToBWOnly = IsPrintRetrivalPermissionEnabled(permission, ePrintRetrivalPermissions.Limit_To_BW_Only);
				_objWebPrintReleasePermission.LimitToDuplexOnly = IsPrintRetrivalPermissionEnabled(permission, ePrintRetrivalPermissions.Limit_To_Duplex_Only);
				_objWebPrintReleasePermission.ReleaseJobsonLogin = IsPrintRetrivalPermissionEnabled(permission, ePrintRetrivalPermissions.Release_Jobs_Login);

				return _objWebPrintReleasePermission;
			}
			// Starts from zero and replaces the whole field; only PrintWithOptions, LimitToBWOnly,
			// LimitToDuplexOnly and ReleaseJobsonLogin are read, so DenyAll, DeleteJobs and the
			// individual Change booleans have no effect.
			set
			{
				long _permission = 0;

				if (value.PrintWithOptions)
				{
					//All the permissions included. As of now it is used as combined one. If individual retirval options are to include
					//- Need to define seperate permissions. Currently it is not handled
					_permission += (long)ePrintRetrivalPermissions.Print_With_Options;
					_permission += (long)ePrintRetrivalPermissions.Change_Copies; //Hack coding for Change Copies for V3 scope but not currenlty used.
					_permission += (long)ePrintRetrivalPermissions.Change_Duplex; //Hack coding for Change Duplex for V3 scope but not currenlty used.
					_permission += (long)ePrintRetrivalPermissions.Change_Staple; //Hack coding for Change Staple for V3 scope but not currenlty used.
					_permission += (long)ePrintRetrivalPermissions.Change_ColorMode; //Hack coding for Change ColorMode for V3 scope but not currenlty used.
					_permission += (long)ePrintRetrivalPermissions.Change_PaperTray; //Hack coding for Change PaperTray for V3 scope but not currenlty used.
				}

				// Each remaining boolean adds exactly one flag, the same one the getter tests for
				// it.
				if (value.LimitToBWOnly)
				{
					_permission += (long)ePrintRetrivalPermissions.Limit_To_BW_Only;
				}

				if (value.LimitToDuplexOnly)
				{
					_permission += (long)ePrintRetrivalPermissions.Limit_To_Duplex_Only;
				}

				if (value.ReleaseJobsonLogin)
				{
					_permission += (long)ePrintRetrivalPermissions.Release_Jobs_Login;
				}

				// Example: PrintWithOptions and LimitToBWOnly true store Print_With_Options, the
				// five Change_* values and Limit_To_BW_Only; assuming these flags use separate
				// bits, reading back gives PrintWithOptions, the five Change booleans and
				// LimitToBWOnly true and the other two limits false.
				PrintRetrievalPermissions = _permission;
			}

		}
		/// <summary>
		/// Web Device Operation Permission
		/// </summary>
		public WebDeviceOpPermissionEntity WebDeviceOpPermission
		{
			get
			{
				WebDeviceOpPermissionEntity _objeWebDeviceOpPermission = new WebDeviceOpPermissionEntity();
				// Same int cast as the print getter, so only the low 32 bits of
				// DeviceCapPermissions are decoded into the new object.
				eDeviceCapPermissions permission = (eDeviceCapPermissions)(int)DeviceCapPermissions;

				_objeWebDeviceOpPermission.DenyAll = false; // This is not in database
				_objeWebDeviceOpPermission.Print = IsDeviceCapPermissionEnabled(permission, eDeviceCapPermissions.Print);
				_objeWebDeviceOpPermission.Copy = IsDeviceCapPermissionEnabled(permission, eDeviceCapPermissions.Copy);
				_objeWebDeviceOpPermission.ScanToNetwork = IsDeviceCapPermissionEnabled(permission, eDeviceCapPermissions.Scan);
				// ScanToNetwork, ScanToEmail and ScanToBox all test the single Scan flag, so they
				// always read as equal.
				_objeWebDeviceOpPermission.ScanToEmail = IsDeviceCapPermissionEnabled(permission, eDeviceCapPermissions.Scan);
				_objeWebDeviceOpPermission.ScanToBox = IsDeviceCapPermissionEnabled(permission, eDeviceCapPermissions.Scan);
				_objeWebDeviceOpPermission.Fax = IsDeviceCapPermissionEnabled(permission, eDeviceCapPermissions.Fax);
				_objeWebDeviceOpPermission.LocalReprint = IsDeviceCapPermissionEnabled(permission, eDeviceCapPermissions.LocalReprint);
				_objeWebDeviceOpPermission.AdminOperations = IsDeviceCapPermissionEnabled(permission, eDeviceCapPermissions.AdminPermission);
				_objeWebDeviceOpPermission.LimitToBWOnly = IsDeviceCapPermissionEnabled(permission, eDeviceCapPermissions.LimitToBWOnly);
				_objeWebDeviceOpPermission.LimitToDuplexOnly = IsDeviceCapPermissionEnabled(permission, eDeviceCapPermissions.LimitToDuplexOnly);

				return _objeWebDeviceOpPermission;
			}
			// Starts at zero and overwrites DeviceCapPermissions; DenyAll, ScanToEmail and
			// ScanToBox on the incoming object are never read.
			set
			{
				long _permission = 0;

				if (value.Print) _permission += (long)eDeviceCapPermissions.Print;
				if (value.Copy) _permission += (long)eDeviceCapPermissions.Copy;
				// All three scan bits are written together from ScanToNetwork alone, matching the
				// getter, which reports every scan boolean from Scan.
				if (value.ScanToNetwork)
				{
					//As of now, It is combined permission.
					//Need to define WebPermission seperately for Scan to network, email and box
					_permission += (long)eDeviceCapPermissions.Scan;
					_permission += (long)eDeviceCapPermissions.ScanToEmail; //HACK CODE OF email
					_permission += (long)eDeviceCapPermissions.ScanToBox; //HACK CODE OF box
				}
				if (value.Fax) _permission += (long)eDeviceCapPermissions.Fax;
				if (value.LocalReprint) _permission += (long)eDeviceCapPermissions.LocalReprint;
				if (value.AdminOperations) _permission += (long)eDeviceCapPermissions.AdminPermission;
				if (value.LimitToBWOnly) _permission += (long)eDeviceCapPermissions.LimitToBWOnly;
				if (value.LimitToDuplexOnly) _permission += (long)eDeviceCapPermissions.LimitToDuplexOnly;
				// Example: Print and Copy true with all else false store Print plus Copy; given
				// distinct single-bit flags, reading back gives Print and Copy true and every
				// other boolean false.
				DeviceCapPermissions = _permission;
			}

		}
		/// <summary>
		/// Check required permission exists on retrieved.
		/// </summary>
		/// <param name="temp">Available permissions. - Souce </param>
		/// <param name="e">Required permission to be checked - Destination</param>
		/// <returns></returns>
		public static bool IsWebPermissionEnabled(AbacusWebPermissions temp, AbacusWebPermissions e)
		{
			// True only when every bit of e is present in temp: with temp binary 0110 and e 0100,
			// 0110 & 0100 = 0100, true; with e 1100, the result 0100 differs from e, false. An e
			// of 0 always yields true.
			return ((temp & e) == e);
		}

		/// <summary>
		/// Check required  PrintRetrival Permission exists on retrieved.
		/// </summary>
		/// <param name="temppermission">Available permissions. - Souce</param>
		/// <param name="e">Required permission to be checked - Destination</param>
		/// <returns>true or false</returns>
		public static Boolean IsPrintRetrivalPermissionEnabled(ePrintRetrivalPermissions temppermission, ePrintRetrivalPermissions e)
		{
			// Same all-bits test for print-release flags; the getter passes a value already
			// narrowed to int by its cast.
			return ((temppermission & e) == e);
		}

		/// <summary>
		/// Check required device cap permission exists on retrieved.
		/// </summary>
		/// <param name="temppermission">Available permissions. - Source</param>
		/// <param name="e">Required permission to be checked - Destination</param>
		/// <returns>true or false</returns>
		public static Boolean IsDeviceCapPermissionEnabled(eDeviceCapPermissions temppermission, eDeviceCapPermissions e)
		{
			// Same all-bits test for device flags, so a flag made of several bits counts only when
			// each of them is set.
			return ((temppermission & e) == e);
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="RolesEntity"/> class.
		/// </summary>
		public RolesEntity() { }
	}
}
