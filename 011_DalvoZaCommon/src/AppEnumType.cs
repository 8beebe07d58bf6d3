/*
 * Gives names to the integer constants that the application's modules share: setting keys,
 * activity and billing states, job and task kinds, grid column identifiers, selector callers, and
 * permission and role bit values. Many members carry a ModuleType attribute with an English
 * DisplayText and a ResourceKey, a System.ComponentModel Description, or an XmlEnum text that
 * XmlSerializer writes instead of the member name. Some enums declare alias members that reuse
 * another member's number, so one value can have several names. AbacusWebPermissions is a [Flags]
 * set of single bits in a long, and AbacusRoleNumber keeps its role numbers in higher bits of its
 * own long enum. A member without an explicit value takes the previous member's value plus one, so
 * inserting or reordering such members shifts the numbers of every later implicit member.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace DalvoZa.Common {
	/// <summary>
	/// Each settings key has an explicit number from 0 to 56 with no gaps, so reordering these
	/// lines changes no value. A new key needs the next free number, 57. Renumbering an existing
	/// key changes which setting a stored or transmitted integer resolves to. Names mix casing
	/// styles and are used exactly as written by ToString and Enum.Parse.
	/// </summary>
	[Serializable]
	public enum AbacusSettingKey {
		ApplyTrackingRule = 0,
        BillingPopupOption = 1,
        DateFormat = 2,
        RoundingType = 3,
        CurrencyPrecision = 4,
        PrintingLimitsResetPolicy = 5,
        Printing_Limits_Schedule_Changed = 6,
        dispatch_mode = 7,
        dispatch_pool_interval = 8,
        comment_pluralname = 9,
        media_pluralname = 10,
        billingtypecode_pluralname = 11,
        disable_media = 12,
        media_required = 13,
        disable_comments = 14,
        comments_required = 15,
        disable_billingtypecode = 16,
        billingtypecode_required = 17,
        ServerPort = 18,
        ServerAddress = 19,
        popup_maxsnoozeclicks = 20,
        popup_maxsnoozetime = 21,
        popup_maxbatchcount = 22,
        popup_batchprinttimeout = 23,
        popup_cacherefreshinterval = 24,
        popup_disable_balloontips = 25,
        popup_disable_autoSelect = 26,
        popup_disable_position = 27,
        popup_lockserversettings = 28,
        popup_disable_filterbydepartment = 29,
        popup_display_onlyavailablemedia = 30,
        /// <summary>
        /// UserServerNameValue (31) and UseServerNameKey (32) are separate keys with different
        /// numbers, although their names differ by only a few letters.
        /// </summary>
        UserServerNameValue = 31,
        UseServerNameKey = 32,
        MinimumSqFt = 33,
        MinimumWidth = 34,
        MinimumLength = 35,
        Auto_add_printusers = 36,
        enable_trim_mac_users = 37,
        process_username_value = 38,
        enable_process_username = 39,
        enable_compute_user_by_machine = 40,
        enable_compute_machine_by_user = 41,
        UserPINAllNumbers = 42,
        UserPINMaxNumbers = 43,
        SyncServerURL = 44,
        SizeUnits = 45,
        PWTDataRepositoryExtension = 46,
        RDCommunicationOption = 47,
        default_deviceopcontrol = 48,
        default_printreleasecontrol=49,
        UpdateActivity= 50,
        costfactor = 51,
        autoreleasefailednotificationjobs = 52,
        PrintThresholdValue = 53,
        TaskRunDelayValue = 54,
        IsCalculateProjectPricing = 55,
        IsIgnoreAreaRoundingForHP = 56
	}

	/// <summary>
	/// None is declared first, so it takes 0 and is the value of an unset field. PrintNow through
	/// CancelJob follow as 1 to 4.
	/// </summary>
	[Serializable]
	public enum ActionTypeEnum
	{
        None,
		PrintNow,
		PrintLater,
		PrintToARC,
		CancelJob
	}

	/// <summary>
	/// Numbering starts at Pending = 1, so default(ActivityStatus), which is 0, has no name. The
	/// implicit members count on from Waiting = 2: Accecepted is 3, Error 4, Billied 5, Verified 6
	/// and Closed 7. Recorded is pinned to 10, which leaves 8 and 9 unnamed, and ReleasedPartial is
	/// 11.
	/// </summary>
	[Serializable]
	public enum ActivityStatus
	{
		/// <summary>
		/// Each attribute here pairs a DisplayText with a ResourceKey of the form
		/// ActivityStatus_&lt;member name&gt; and tags the member with ModuleType.Activities.
		/// </summary>
		[ModuleType(DisplayText = "Pending", ResourceKey = "ActivityStatus_Pending", ModuleType = ModuleType.Activities)]
		Pending = 1,
		[ModuleType(DisplayText = "Waiting", ResourceKey = "ActivityStatus_Waiting", ModuleType = ModuleType.Activities)]
		Waiting = 2,
		[ModuleType(DisplayText = "Accecepted", ResourceKey = "ActivityStatus_Accecepted", ModuleType = ModuleType.Activities)]
		Accecepted,
		[ModuleType(DisplayText = "Error", ResourceKey = "ActivityStatus_Error", ModuleType = ModuleType.Activities)]
		Error,
		[ModuleType(DisplayText = "Billied", ResourceKey = "ActivityStatus_Billied", ModuleType = ModuleType.Activities)]
		Billied,
		[ModuleType(DisplayText = "Verified", ResourceKey = "ActivityStatus_Verified", ModuleType = ModuleType.Activities)]
		Verified,
		[ModuleType(DisplayText = "Closed", ResourceKey = "ActivityStatus_Closed", ModuleType = ModuleType.Activities)]
		Closed,
		[ModuleType(DisplayText = "Recorded", ResourceKey = "ActivityStatus_Recorded", ModuleType = ModuleType.Activities)]
		Recorded = 10,
		/// <summary>
		/// ReleasedPartial has no ModuleType attribute, so a reflection lookup for that attribute
		/// on this member returns null.
		/// </summary>
		ReleasedPartial = 11,
	}

	/// <summary>
	/// Explicit values run from 0 to 3. The attribute on None sets no ModuleType, while the other
	/// three set Activities. ToString yields Bill and DonotBill, but their attributes hold the
	/// texts Billable and Non billable.
	/// </summary>
	[Serializable]
    public enum ActivityBillingStatus
    {
        [ModuleType(DisplayText = "None", ResourceKey = "ActivityBillingStatus_None")]
        None = 0,
        [ModuleType(DisplayText = "Billable", ResourceKey = "ActivityBillingStatus_Bill", ModuleType = ModuleType.Activities)]
        Bill = 1,
        [ModuleType(DisplayText = "Non billable", ResourceKey = "ActivityBillingStatus_DonotBill", ModuleType = ModuleType.Activities)]
        DonotBill = 2,
        [ModuleType(DisplayText = "Dispute", ResourceKey = "ActivityBillingStatus_Dispute", ModuleType = ModuleType.Activities)]
        Dispute = 3,
    }

    /// <summary>
    /// Values run from 0 to 4. Unknown = 4 carries no attribute. RQMMode's DisplayText reads Remote
    /// print.
    /// </summary>
    [Serializable]
    public enum ActivityMode
    {
        [ModuleType(DisplayText = "None", ResourceKey = "ActivityMode_None", ModuleType = ModuleType.Activities)]
        None = 0,
        [ModuleType(DisplayText = "Office", ResourceKey = "ActivityMode_OfficeMode", ModuleType = ModuleType.Activities)]
        OfficeMode = 1,
        [ModuleType(DisplayText = "Work from home", ResourceKey = "ActivityMode_WFHMode", ModuleType = ModuleType.Activities)]
        WFHMode = 2,
        [ModuleType(DisplayText = "Remote print", ResourceKey = "ActivityMode_RQMMode", ModuleType = ModuleType.Activities)]
        RQMMode = 3,
        Unknown = 4,
    }

    /// <summary>
    /// Only JobStatus has an explicit value, 1, so Devices is 2 and so on up to Provider_Key at 9;
    /// 0 has no name.
    /// </summary>
    [Serializable]
    public enum ActivityFilterID
    {
        JobStatus=1,
        Devices,
        Users,
        Departments,
        Print_From,
        Media,
        Billing_Code,
        Location_Key,
        Provider_Key,
    }

    /// <summary>
    /// Only FieldValueID_1 = 1 is explicit, so the members are numbered 1 to 52 in declaration
    /// order. FieldValueID_1 to _6 are 1 to 6, Jobname is 7, Width is 17, ActivityMode is 50 and
    /// PrintByLastName is 52. Inserting a member anywhere but the end shifts all later numbers by
    /// one.
    /// </summary>
    [Serializable]
	public enum Activitycolumn
	{
		FieldValueID_1=1,
        FieldValueID_2,
        FieldValueID_3,
        FieldValueID_4,
        FieldValueID_5,
        FieldValueID_6,
        Jobname,
        Type,
        Department,
        Device,
        Media,
        Pricing,
        Copies,
        Originals,
        TotalQty,
        Billing,
        Width,
        Length,
        TotalArea,
        TrackingMode,
        CreateDate,
        PrintBy,
        Notes,
        PrintFrom,
        JobStatus,
        ModifyDate,
        ModifyBy,
        StdWidth,
        StdLength,
        LocationKey,
        ProviderKey,
        DuplexPages,
        ColorPages,
        BWInkUsage,
        ColorInkUsage,
        ActivityDate,
        TrackingSource,
        ActivityCost,
        OutputCategory,
        Equipment,
        Color,
        Sfbwqty,
        Sfclqty,
        Lfbwqty,
        Lfclqty,
        BillingStatus,
        ReviewerComments,
        ProjectManager,
        ProjectClient,
        ActivityMode,
        PrintByFirstName,
        PrintByLastName
    }

	/// <summary>
	/// Tracking is 0 and DeviceBased is 1.
	/// </summary>
	[Serializable]
	public enum ActivitySourceType
	{
		Tracking,
		DeviceBased
	}
    /// <summary>
    /// None is 0, and so it is the default of an unset field.
    /// </summary>
    [Serializable]
    public enum ActivityFilterType
    {
        None,
        User,
        System
    }

    /// <summary>
    /// Numbering starts at MediaAlias = 1 and ends at AccountManager = 7. The ProjectManager and
    /// AccountManager members here are unrelated to the members of the same names in
    /// AbacusRoleNumber.
    /// </summary>
    [Serializable]
    public enum AliasType
    {
        MediaAlias=1,
        UserAlias,
        PageSizeAlias,
        FollowMeUserAlias,
        FollowMeMachineAlias,
        ProjectManager,
        AccountManager
    }

	/// <summary>
	/// The first three members are 1, 2 and 3. BillingPopupSettings is pinned at 9, so 4 to 8 have
	/// no names, and the last four continue implicitly from 10 to 13.
	/// </summary>
	[Serializable]
	public enum AppSettingType
	{
		ActivityAppSettingType = 1,
		ExportAppSettingType,
        DashboardWidgetSettings,
		BillingPopupSettings =9,
		MellatiaAuthSettings,
		AuthUserFabouriteSettings,
        OneDriveToken,
        OneDriveDefaultFolder,
    }
	
	/// <summary>
	/// Single is 1 and Multiple is 2; 0 has no name.
	/// </summary>
	[Serializable]
	public enum AvailableSelectionType
	{
		Single = 1,
		Multiple
	}

	/// <summary>
	/// AddRemove is 1, AddOnly 2 and RemoveOnly 3.
	/// </summary>
	[Serializable]
	public enum AvailableSelectDialogAction
	{
		AddRemove=1,
		AddOnly,
		RemoveOnly
	}

	/// <summary>
	/// Values run from 1 to 4. The attributes set a DisplayText equal to the member name and a
	/// ResourceKey, but no ModuleType.
	/// </summary>
	[Serializable]
	public enum AuthType
	{
		[ModuleType(DisplayText = "AuthLogin", ResourceKey = "AuthType_AuthLogin")]
		AuthLogin = 1,
		[ModuleType(DisplayText = "AuthCRAM5", ResourceKey = "AuthType_AuthCRAM5")]
		AuthCRAM5,
		[ModuleType(DisplayText = "AuthNTLM", ResourceKey = "AuthType_AuthNTLM")]
		AuthNTLM,
		[ModuleType(DisplayText = "AuthXOAUTH2", ResourceKey = "AuthType_AuthXOAUTH2")]
		AuthXOAUTH2
	}
	

	/// <summary>
	/// None to Low take 0 to 3 implicitly, and Warning's explicit 4 is the value it would get
	/// anyway. A member inserted before Low would push Low to 4, where it would share the value
	/// with Warning.
	/// </summary>
	[Serializable]
	public enum AuditSeverity
	{
		None,
		High,
		Medium,
		Low,
		Warning = 4
	}
	/// <summary>
	/// Values run from None = 0 to ApplicationService = 7.
	/// </summary>
	[Serializable]
	public enum AppServThreadType
	{
		None,
		ActiveDirectory,
		GuestPrint,
		EmailFlow,
		Konica,
		AirPrint,
		RefreshCall,
        ApplicationService

    }
	/// <summary>
	/// Values run from None = 0 to TimeOut = 4.
	/// </summary>
	[Serializable]
	public enum AppServAuditType
	{
		None,
		ServiceStart,
		ServiceStop,
        Failure,
        TimeOut

    }
	/// <summary>
	/// None is 0, Completed 1 and Failed 2.
	/// </summary>
	[Serializable]
	public enum BillingCalenderRunStatus
	{
		None,
        Completed,
        Failed
	}
	/// <summary>
	/// None is 0, then Accounting 1, Analytics 2 and ActivityExport 3.
	/// </summary>
	[Serializable]
	public enum BillingCalenderModuleType
	{
		None,
		Accounting,
		Analytics,
		ActivityExport

	}

	/// <summary>
	/// GUID is an alias of ID (2) and CUSTOM_VALUE is an alias of Text (1). So
	/// BillingItemValueType.GUID == BillingItemValueType.ID is true, and ToString on the value 2
	/// may return either name. Default = 5 follows ValidateForID = 4, and 0 has no name.
	/// </summary>
	[Serializable]
	public enum BillingItemValueType
	{
		Text = 1,
		ID = 2,
		Unlisted = 3,
		ValidateForID = 4,
		GUID = ID,
		CUSTOM_VALUE = Text,
		Default = 5
	}
	/// <summary>
	/// Values are implicit from 0 to 10. Invalid is 0, so it is the value of an unset field, and
	/// SuccessWithNoRecord is 10.
	/// </summary>
	[Serializable]
	public enum BackgroundProcessStatus
	{
		Invalid,
		ReadyToProcess,
		InProgress,
		Success,
		Failed,
		DownloadInProgress,
		DownloadSuccess,
		DownloadFailed,
		UserAborted,
        FailedNoRetry,
        SuccessWithNoRecord
    }

    /// <summary>
    /// None is 0, and the ten kinds that follow are numbered 1 to 10. The final six names are
    /// aliases: Export is 1, Import 3, ReportFile 6, EquipmentMeterRead 7, LogPurge 8 and
    /// DispatchLogHistoryPurge 10. The enum therefore holds 11 distinct values.
    /// </summary>
    [Serializable]
    public enum BackgroundProcessType
    {
        None,
        ActivityExport,
        Task,
        EquipmentImport,
        RemoteInstall,
        PreEquipmentImport,
        ReportGeneration,
        EquipmentMeterReads,
        LogGeneration,
        DataRecovery,
        DispathLogHistory,
        /// <summary>
        /// Aliases still set the base for implicit numbering. A member added without a value after
        /// DispatchLogHistoryPurge (10) would be 11, but one placed right after Export (1) would be
        /// 2 and would collide with Task.
        /// </summary>
        Export = ActivityExport,
        Import = EquipmentImport,
        ReportFile = ReportGeneration,
        EquipmentMeterRead = EquipmentMeterReads,
        LogPurge = LogGeneration,
        DispatchLogHistoryPurge = DispathLogHistory

    }

    /// <summary>
    /// Error is -1 and Unused is 0, so an unset field reads as Unused. Enum.GetValues orders values
    /// as unsigned numbers, so Error comes after AltDownloadFailed (3) in its result.
    /// </summary>
    [Serializable]
	public enum CacheUpdateStatus
	{
		NewCache = 1,
		NoUpdate = 2,
		Error = -1,
		Unused = 0,
		AltDownloadFailed = 3
	}

    /// <summary>
    /// Values run from 0 to 3, and each Description text matches its member name.
    /// </summary>
    [Serializable]
    public enum CallDirectionType
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Incoming")]
        Incoming = 1,
        [Description("Outgoing")]
        Outgoing = 2,
        [Description("Extension")]
        Extension =3

    }

    /// <summary>
    /// The member names end in Call, but the Description texts drop that word (Local, Long
    /// Distance, International). ToString and the Description therefore give different strings.
    /// </summary>
    [Serializable]
    public enum CallType
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Local")]
        LocalCall =1,
        [Description("Long Distance")]
        LongDistanceCall=2,
        [Description("International")]
        InternationalCall=3
    }

    /// <summary>
    /// Unknown = 0 has no attribute. Some ResourceKeys differ from the member names: Days uses
    /// SelectDays and TotalPages uses TotalNoPages. TotalNoPages is also the key used by
    /// AuditSourceColumns.TotalNoPages.
    /// </summary>
    [Serializable]
    public enum ConditionValueTypes
    {
        Unknown = 0,
        [ModuleType(DisplayText = "Hours", ResourceKey = "HH", ModuleType = ModuleType.Audit)]
        Hours = 1,
        [ModuleType(DisplayText = "Days", ResourceKey = "SelectDays", ModuleType = ModuleType.Audit)]
        Days = 2,
        [ModuleType(DisplayText = "Pages", ResourceKey = "Pages", ModuleType = ModuleType.Audit)]
        Pages = 3,
        [ModuleType(DisplayText = "Total No of Pages", ResourceKey = "TotalNoPages", ModuleType = ModuleType.Audit)]
        TotalPages = 4,
        [ModuleType(DisplayText = "Sqft", ResourceKey = "Sqft", ModuleType = ModuleType.Audit)]
        SqFt = 5,
        [ModuleType(DisplayText = "Records", ResourceKey = "Records", ModuleType = ModuleType.Audit)]
        Records = 6,
        [ModuleType(DisplayText = "Times", ResourceKey = "Times", ModuleType = ModuleType.Audit)]
        Times = 7
    }

    /// <summary>
    /// Explicit values run from 0 to 9. Every attribute is tagged ModuleType.Device, and its
    /// ResourceKey has the form FilterOperator_&lt;member name&gt;.
    /// </summary>
    [Serializable]
    public enum ConditionalOperator
    {
        [ModuleType(DisplayText = "None", ResourceKey = "FilterOperator_None", ModuleType = ModuleType.Device)]
        None = 0,
        [ModuleType(DisplayText = "Equals to", ResourceKey = "FilterOperator_Equals", ModuleType = ModuleType.Device)]
        Equals = 1,
        [ModuleType(DisplayText = "Starts with", ResourceKey = "FilterOperator_StartsWith", ModuleType = ModuleType.Device)]
        StartsWith = 2,
        [ModuleType(DisplayText = "Ends with", ResourceKey = "FilterOperator_EndsWith", ModuleType = ModuleType.Device)]
        EndsWith = 3,
        [ModuleType(DisplayText = "Contains", ResourceKey = "FilterOperator_Contains", ModuleType = ModuleType.Device)]
        Contains = 4,
        [ModuleType(DisplayText = "Does not contain", ResourceKey = "FilterOperator_NotContains", ModuleType = ModuleType.Device)]
        NotContains = 5,
        [ModuleType(DisplayText = "Greater than", ResourceKey = "FilterOperator_GreatThan", ModuleType = ModuleType.Device)]
        GreatThan = 6,
        [ModuleType(DisplayText = "Less than", ResourceKey = "FilterOperator_LessThan", ModuleType = ModuleType.Device)]
        LessThan = 7,
        [ModuleType(DisplayText = "Not equals to", ResourceKey = "FilterOperator_NotEquals", ModuleType = ModuleType.Device)]
        NotEquals = 8,
        [ModuleType(DisplayText = "Length more than", ResourceKey = "FilterOperator_LengthMoreThan", ModuleType = ModuleType.Device)]
        LengthMoreThan = 9,
    }




    /// <summary>
    /// Values run from None = 0 to PopUp = 4.
    /// </summary>
    [Serializable]
	public enum CallingController
	{
		None,
		DS,
		ServiceApi,
		Tracking,
        PopUp
    }

    /// <summary>
    /// None is 0, Customer 1 and Reseller 2.
    /// </summary>
    public enum AccountTypes {
        None,
        Customer,
        Reseller
    }

    /// <summary>
    /// Failed is 1, Update 2 and Added 3, so 0 has no name and an unset field matches none of them.
    /// </summary>
    [Serializable]
	public enum CommunicationResult
	{
		Failed = 1,
		Update,
		Added
	}

	/// <summary>
	/// Unknown is 0, and SubType1 to SubType3 are 1 to 3.
	/// </summary>
	[Serializable]
	public enum ConnectionSubType {
		Unknown=0,
		SubType1,
		SubType2,
		SubType3
	}

	/// <summary>
	/// None is an alias of Unknown, so both names stand for 0. Sql is 1, System 2 and LDAP 3.
	/// </summary>
	[Serializable]
	public enum ConnectorExecutionType
	{
		Unknown = 0,
		Sql = 1,
		System,
		LDAP,
		None = Unknown
	}

	/// <summary>
	/// Values run from Number = 1 to Status = 7.
	/// </summary>
	[Serializable]
	public enum BillingFieldChieldFieldcolumn
	{
		Number=1,
		Name,
		Active,
		Default,
		CreateDate,
		LastModifiedDate,
		Status
	}



	/// <summary>
	/// Values run from Number = 1 to Status = 14, in the same order as MasterBillingField. Each
	/// name has the same number in both enums, so a cast by value keeps the name: 9 is ManagerName
	/// in both.
	/// </summary>
	[Serializable]
	public enum BillingFieldMasterFieldcolumn
	{
        Number = 1,
        Name,
        ClientName,
        BillingCodeType,
        PriceCatalog,
        DepartmentID,
        Active,
        Description,
        ManagerName,
        AccountManagerName,
        ChargeType,
        CreateDate,
        LastModifiedDate,
        Status,

    }

    /// <summary>
    /// XmlEnum makes XmlSerializer write and read "1" to "4" instead of the member names. Each text
    /// equals its member's number, so renaming a member leaves the XML form unchanged.
    /// CustomWithoutMaster = 4 is the value it would take implicitly anyway.
    /// </summary>
    [Serializable]
	public enum BillingFieldSelectionType
	{
		[XmlEnum("1")]
		Text=1,
		[XmlEnum("2")]
		DropDown,
		[XmlEnum("3")]
		Droplist,
		[XmlEnum("4")]
		CustomWithoutMaster = 4
	}
	/// <summary>
	/// Create is 1 and Edit is 2.
	/// </summary>
	[Serializable]
	public enum BillingInfoActionMode
	{
		Create=1,
		Edit
	}
	/// <summary>
	/// Values run from None = 0 to PluginActivity = 6.
	/// </summary>
	[Serializable]
	public enum PushDataAction
	{
		None,
		BillingActivity,
		ReportActivity,
		WebClientEditActivity,
		ImportActivity,
		RuleActivity,
		PluginActivity
	}
	/// <summary>
	/// Default is 1 and ActivityEdit is 2.
	/// </summary>
	[Serializable]
	public enum BillingInfoViewMode
	{
		Default=1,
		ActivityEdit
	}

	/// <summary>
	/// GOOGLE is an alias of GoogleDrive, so both names stand for 2.
	/// </summary>
	[Serializable]
	public enum CloudProviderType
	{
		Unknown,
		OneDrive,
		GoogleDrive,
		DropBox,
		GOOGLE = GoogleDrive
	}

    /// <summary>
    /// Explicit values run from None = 0 to NotRegistered = 3.
    /// </summary>
    public enum CSRegistrationStatusOptions
    {
        None = 0,
        NotConnected = 1,
        Connected = 2,
        NotRegistered = 3,
    }

    /// <summary>
    /// The five members are numbered 0 to 4 in declaration order, with None first.
    /// </summary>
    [Serializable]
    public enum AccountSyncApiType {
        None, Deltek, Ajera, DeltekVantage, BQECore
    }
    /// <summary>
    /// OnlyActive is 1, Delta 2 and Regular 3.
    /// </summary>
    [Serializable]
	public enum CSSyncFetchDataType
	{
		OnlyActive = 1,
		Delta = 2,
        Regular = 3
    }

    /// <summary>
    /// Each member's XmlEnum text is its own number. TAB (3) and Tab (5) are separate members that
    /// differ only in case, with separate numbers and XML texts, as are CSV (2) and Comma (4).
    /// </summary>
    [Serializable]
    public enum ColumnDelimiterType
    {
        [XmlEnum("0")]
        [ModuleType(DisplayText = "None", ResourceKey = "None", ModuleType = ModuleType.Activities)]
        None = 0,
        [XmlEnum("1")]
        [ModuleType(DisplayText = "Custom", ResourceKey = "Custom", ModuleType = ModuleType.Activities)]
        Custom = 1,
        [XmlEnum("2")]
        [ModuleType(DisplayText = "CSV", ResourceKey = "CSV", ModuleType = ModuleType.Activities)]
        CSV = 2,
        [XmlEnum("3")]
        [ModuleType(DisplayText = "TAB", ResourceKey = "TAB", ModuleType = ModuleType.Activities)]
        TAB = 3,
        /// <summary>
        /// Comma and Tab carry an XmlEnum text but no ModuleType attribute.
        /// </summary>
        [XmlEnum("4")]
        Comma = 4,
        [XmlEnum("5")]
        Tab = 5,
    }
    /// <summary>
    /// None = 0 has no Description. Name is 1 and Number is 2, the reverse of BillingFieldSortType,
    /// so casting BillingFieldSortOptions.Name (1) to BillingFieldSortType gives Number.
    /// </summary>
    [Serializable]
	public enum BillingFieldSortOptions
	{
		None = 0,
		[Description("Name")]
		Name = 1,
		[Description("Number")]
		Number = 2
	}
	/// <summary>
	/// KEY is an alias of Number, so both names stand for 1; Name is 2.
	/// </summary>
	[Serializable]
	public enum BillingFieldSortType
	{
		Number = 1,
		Name = 2,
		KEY = Number
	}
	/// <summary>
	/// None is 0, Always 1, WhenFullInformationIsNotEntered 2 and NeverDisplayBillinPopup 3. The
	/// last two carry Description texts that differ from their names.
	/// </summary>
	[Serializable]
	public enum BillingPopUpOption
	{
		None,
		[Description("Always")]
		Always,
		[Description("When billing information is incomplete")]
		WhenFullInformationIsNotEntered,
		[Description("Track Silently")]
		NeverDisplayBillinPopup
	}
	/// <summary>
	/// None is 0, MainServer 1 and CentralServer 2.
	/// </summary>
	[Serializable]
	public enum AppHostingMode
	{
		None,
		MainServer,
		CentralServer
	}

	/// <summary>
	/// Values run from ApiIntegrator = 1 to ApplicationService = 7.
	/// </summary>
	[Serializable]
	public enum ApplicationModule
	{
		ApiIntegrator=1,
		DataScheduler,
		WebService,
		Auth,
		WebManager,
        Popup,
        ApplicationService
    }

	/// <summary>
	/// Direct is 0, so it is the value of an unset field, and MSMQ is 1.
	/// </summary>
	[Serializable]
	public enum ActivityQueueMode
	{
		Direct,
		MSMQ
	}

	/// <summary>
	/// Values run from Unknown = 0 to Update = 3.
	/// </summary>
	[Serializable]
	public enum ActivityMSMQType
	{
		Unknown,
		Tracking,
		DeviceBased,
		Update
	}

	/// <summary>
	/// Values are implicit from None = 0 to Diagnostic = 28. For example, ProjectPricing is 14 and
	/// UnassignedRemoteQueue is 27.
	/// </summary>
	[Serializable]
	public enum CommonSelectorCallerType
	{
		None,
		Plugins,
		Groups,
		Users,
		Rules,
		Media,
		ActivityType,
		DeviceGroup,
		UserGroup,
		ManagePrintQueue,
		UnassignedPrintQueue,
		PrintRetrieval,
		Maintenance,
		BillingSet,
		ProjectPricing,
		Tasks,
		RecoveryDevices,
		ManageNotificationUser,
		ManageNotificationTemplate,
		Servers,
		Locations,
		Manufacturers,
        RQMPermissionUser,
        RQMPermissionDepartment,
        RQMPZoneEquipmentQueues,
        RQMPAreas,
        RQMPermissionIPRange,
        UnassignedRemoteQueue,
        Diagnostic
    }

	/// <summary>
	/// None is 0 and has no attribute. Computer is 1 and User is 2. Their ResourceKeys end in the
	/// same digits as their values and are tagged ModuleType.RQM.
	/// </summary>
	public enum ADContainerType
	{
		None,
		[ModuleType(DisplayText = "Computer", ResourceKey = "RQM_ADContainerType1", ModuleType = ModuleType.RQM)]
		Computer=1,
        [ModuleType(DisplayText = "User", ResourceKey = "RQM_ADContainerType2", ModuleType = ModuleType.RQM)]
        User
	}

    /// <summary>
    /// None is 0, AD 1 and AzureAD 2.
    /// </summary>
    [Serializable]
    public enum ADType
    {
        None,
        AD,
        AzureAD
    }

    /// <summary>
    /// Values run from None = 0 to TobeDecided = 4.
    /// </summary>
    [Serializable]
    public enum ActivityProcessStatus
    {
        None,
        Ignore,
        Execute,
        Completed,
        TobeDecided
    }

    /// <summary>
    /// Each XmlEnum text equals its member's number. CleintPolling takes 2 implicitly, and
    /// XmlOnly's explicit 3 matches the value it would get anyway.
    /// </summary>
    [Serializable]
	public enum ActivityQueryMode
	{
		[XmlEnum("1")]
		Notify=1,
		[XmlEnum("2")]
		CleintPolling,
		[XmlEnum("3")]
		XmlOnly = 3
	}

	/// <summary>
	/// Each value equals the number of rows it names, so (int)ActivityPageisze.Fifty is 50. The
	/// value 0 has no name, so an unset field matches none of the sizes.
	/// </summary>
	[Serializable]
	public enum ActivityPageisze
	{
		Twenty=20,
		Fifty=50,
		Hundred=100,
		Twohundred=200,
		Fivehundred=500
	}

	/// <summary>
	/// Values run from None = 0 to MessageQueueStatus = 7.
	/// </summary>
	[Serializable]
	public enum AdminOperationType
	{
		None,
		IISRESET,
		DumpClear,
		BrowseUrl,
        ProcessDump,
        ApplyLogLevel,
        HealthAndStats,
        MessageQueueStatus
    }

	/// <summary>
	/// Values run from RunExecutable = 1 to RemoteUpdate = 8, and each Description text equals its
	/// member name.
	/// </summary>
	[Serializable]
	public enum RuleActionTask
	{
		[Description("RunExecutable")]
		RunExecutable = 1,
		[Description("PlugIn")]
		PlugIn,
		[Description("Email")]
		Email,
		[Description("PrintMail")]
		PrintMail,
		[Description("PrintServer")]
		PrintServer,
		[Description("PrintTiles")]
		PrintTiles,
		[Description("ExportActivity")]
		ExportActivity,
        [Description("RemoteUpdate")]
        RemoteUpdate
    }

	/// <summary>
	/// None is 1, not 0, so default(RuleEntityType) is unnamed and is not equal to None. Department
	/// is 2 and Equipment 3.
	/// </summary>
	[Serializable]
	public enum RuleEntityType
	{
		None = 1,
		Department,
		Equipment
	}

    /// <summary>
    /// SelectedDepartments is 1 and AllDepartments 2.
    /// </summary>
    public enum UserAccessType
    {
        SelectedDepartments = 1,
        AllDepartments
    }



	/// <summary>
	/// Values run from None = 0 to BillingSetValidate = 9.
	/// </summary>
	[Serializable]
	public enum RuleActivityParameter
	{
		None = 0,
		ActivityType,
		ActivityMode,
		Department,
		ActivityUser,
		Billing,
		Ignore,
		FailedHistory,
        BillingSetSelector,
        BillingSetValidate
    }

	/// <summary>
	/// TrackinModule is 1, DBTModule 2 and ImportModule 3.
	/// </summary>
	[Serializable]
	public enum ActivitySoureModuleType
	{
		TrackinModule=1,
		DBTModule,
        ImportModule
    }

    /// <summary>
    /// None is 0, Up 1 and Down 2.
    /// </summary>
    [Serializable]
    public enum UpDownMode
    {
        None = 0,
        Up,
        Down
    }

	/// <summary>
	/// Values run from None = 0 to Error = 3.
	/// </summary>
	public enum ValidationMessageType
	{
		None,
		Confirmation,
		Warning,
		Error
	}

	/// <summary>
	/// None is -1 and Item is 0, so an unset field reads as Item, not None.
	/// </summary>
	public enum DefaultControl
	{
		None = -1,
		Item = 0,
		Quantity = 1
	}

	/// <summary>
	/// Values run from None = 0 to Date = 3.
	/// </summary>
	[Serializable]
	public enum SortDataType
	{
		None,
		Text,
		Number,
		Date
	}

	/// <summary>
	/// Each XmlEnum text equals its member's number, from "0" for None to "3" for Custom.
	/// </summary>
	public enum StringDelimiterType
	{
		[XmlEnum("0")]
		None = 0,
		[XmlEnum("1")]
		CurlyBrace = 1,
		[XmlEnum("2")]
		CSV = 2,
		[XmlEnum("3")]
		Custom = 3
	}

	/// <summary>
	/// None is 0, Initiated 1, Processed 2 and FailedToProcess 3.
	/// </summary>
	public enum AirPrintWorkflowStatus
	{
		None,
		Initiated,
		Processed,
		FailedToProcess
	}

    /// <summary>
    /// Its only member is ActivityImport = 1, so 0 has no name.
    /// </summary>
    [Serializable]
    public enum ImportSqlType
    {
        [ModuleType(DisplayText = "Activity Import", ResourceKey = "ActivityImport", ModuleType = ModuleType.Activities)]
        ActivityImport = 1
    }

    /// <summary>
    /// Only ApplySetting = 1 is explicit, so the members are numbered 1 to 46 in declaration order.
    /// Dashboard is 7, ImportSQL 28 and Rule 46. Inserting a member shifts every later number by
    /// one.
    /// </summary>
    public enum TempType
    {
        ApplySetting = 1,
        AccountManagementMainViewFilter,
        AccountManagementFilter,
        AuditViewQueryString,
        BillingControlBarView,
        WorkFlowRunOccurrence,
        Dashboard,
        Identifications,
        ActivitySearch,
        BillingCalender,
        MasterBillingCalender,
        SettingPWTRun,
        SettingADRun,
        SettingEmailFlowRun,
        SettingSyncAccountRun,
        ReportProfile,
        reportTypeID,
        ShowDatausage,
        NotificationTemplate,
        JobField,
        Provider,
        Location,
        PriceCatalog,
        IntegrationFieldMapping,
        FileCleanerTask,
        SecretQuestion,
        Printsequenceprofile,
        ImportSQL,
        ProjectPricingFilter,
        Project,
        Client,
        DepartmentPricingFilter,
        DepartmentPricing,
        DepartmentBillingCode,
        Currency,
        CurrencyConverser,
        SettingEquipmentSyncRun,
        EquipmentSync,
        BillCycles,
        CostCenter,
        ProjectPricing,
        RuleAction,
        AppSetting,
        CommonSelector,
        RuleActivity,
        Rule
    }

    /// <summary>
    /// Each member carries both a Description and a Grip.Core.Entity.PropertyMetadata attribute,
    /// rather than the ModuleType attribute used elsewhere. Values run from None = 0 to Desc = 2.
    /// </summary>
    [Serializable]
    public enum SortOrder
	{
		[Description("None")]
		[Grip.Core.Entity.PropertyMetadata(DisplayText = "None", ResourceKey = "None", ModuleType = ModuleType.Activities)]
		None = 0,
		[Description("Asc")]
		[Grip.Core.Entity.PropertyMetadata(DisplayText = "Asc", ResourceKey = "Asc", ModuleType = ModuleType.Activities)]
		Asc = 1,
		[Description("Desc")]
		[Grip.Core.Entity.PropertyMetadata(DisplayText = "Desc", ResourceKey = "Desc", ModuleType = ModuleType.Activities)]
		Desc = 2
	}

	/// <summary>
	/// Normal is 0, so an unset field reads as Normal. The rest run up to NextHalfDown = 7, each
	/// with a Description text.
	/// </summary>
	[Serializable]
	public enum RoundingType
	{
		[Description("Normal Rounding")]
		Normal,
		[Description("Exact Rounding")]
		Exact,
		[Description("Alway Rounding Up")]
		AlwaysUp,
		[Description("Alway Rounding Down")]
		AlwaysDown,
		[Description("Up next Quarter base")]
		NextQuarterUp,
		[Description("Down next Quarter base")]
		NextQuarterDown,
		[Description("Up next Halfbase")]
		NextHalfUp,
		[Description("Down next Halfbase")]
		NextHalfDown
	}
	/// <summary>
	/// The names end in 1 and 2, but the values are 0 and 1: (int)Policy1 is 0 and (int)Policy2 is
	/// 1.
	/// </summary>
	[Serializable]
	public enum PrintingLimitsResetPolicy
	{
		[Description("Policy 1 = Reset limits when last limit(Copy, Print, Email) reached")]
		Policy1,
		[Description("Policy 2 = Reset all Printing Limits")]
		Policy2
	}
    /// <summary>
    /// Default is 0 and has the DisplayText Auto. Color is 1 and BW is 2.
    /// </summary>
    public enum CopyColorOption
	{
		[ModuleType(DisplayText = "Auto", ResourceKey = "Copy_Color_Default", ModuleType = ModuleType.CopyConfiguration)]
		Default = 0,
		[ModuleType(DisplayText = "Color", ResourceKey = "Copy_Color_Color", ModuleType = ModuleType.CopyConfiguration)]
		Color = 1,
		[ModuleType(DisplayText = "B&W", ResourceKey = "Copy_Color_BAndW", ModuleType = ModuleType.CopyConfiguration)]
		BW = 2
	}

	/// <summary>
	/// Auto is -1 and Default is 0 (DisplayText Same). An unset field therefore reads as Default,
	/// not Auto. Different is 1.
	/// </summary>
	public enum CopyMixedOriginals
	{
		[ModuleType(DisplayText = "Auto", ResourceKey = "Copy_MixedOriginal_Auto", ModuleType = ModuleType.CopyConfiguration)]
		Auto = -1,
		[ModuleType(DisplayText = "Same", ResourceKey = "Copy_MixedOriginal_Same", ModuleType = ModuleType.CopyConfiguration)]
		Default = 0,
		[ModuleType(DisplayText = "Different", ResourceKey = "Copy_MixedOriginal_Different", ModuleType = ModuleType.CopyConfiguration)]
		Different = 1
	}

	/// <summary>
	/// Default is 0 and has the DisplayText Auto. Protrait is 1 and Landscape is 2.
	/// </summary>
	public enum CopyOriginalOrientation
	{
		[ModuleType(DisplayText = "Auto", ResourceKey = "CopyOriginalOrientation_Default", ModuleType = ModuleType.CopyConfiguration)]
		Default = 0,
		[ModuleType(DisplayText = "Portrait", ResourceKey = "CopyOriginalOrientation_Protrait", ModuleType = ModuleType.CopyConfiguration)]
		Protrait = 1,
		[ModuleType(DisplayText = "Landscape", ResourceKey = "CopyOriginalOrientation_LandScape", ModuleType = ModuleType.CopyConfiguration)]
		Landscape = 2
	}
    /// <summary>
    /// Its only member is 1, so 0 has no name.
    /// </summary>
    public enum ConnectUpdateProfile
    {
        CONNECT_UPDATE_PROFILE = 1
    }
    /// <summary>
    /// Immediate is 0 and Periodic is 1.
    /// </summary>
    public enum DispatchingMode
	{
		Immediate,
		Periodic
	}
	/// <summary>
	/// Values run from None = 0 to AbacusDefault = 8.
	/// </summary>
	[Serializable]
	public enum PWTFieldTypes
	{
		None = 0,
		Default,
		DefaultBillingDatabase,
		DefaultNonBillingDatabase,
		ImportedDatabase,
		MappedField,
		Formula,
		FormattedExtract,
		AbacusDefault
	}
	/// <summary>
	/// None is 0, Ascending 1 and Descending 2.
	/// </summary>
	[Serializable]
	public enum ReportColumnSortOrder
	{
		None = 0,
		Ascending,
		Descending
	}
	/// <summary>
	/// None = 0 has no attribute. Body (1), Group (2) and Totals (3) set a DisplayText and
	/// ModuleType.Reports, but no ResourceKey.
	/// </summary>
	[Serializable]
	public enum ReportColumnType
	{
		None = 0,
		[ModuleType(DisplayText = "Body", ModuleType = ModuleType.Reports)]
		Body,
		[ModuleType(DisplayText = "Group", ModuleType = ModuleType.Reports)]
		Group,
		[ModuleType(DisplayText = "Totals", ModuleType = ModuleType.Reports)]
		Totals
	}
	
	/// <summary>
	/// None is 0 and Waiting is 2, so 1 has no name.
	/// </summary>
	[Serializable]
	public enum Processstatus
	{
		None=0,
		[Description("Waiting")]
		Waiting=2
	}
	/// <summary>
	/// Values run from None = 0 to MonthlyWeekDay = 5.
	/// </summary>
	[Serializable]
	public enum TaskSchedulerType
	{
		None = 0,
		OneTime,
		Daily,
		Weekly,
		Monthly,
		MonthlyWeekDay
	}

	/// <summary>
	/// Values are implicit from None = 0 to UpgradeRemoteDevice = 25. For example, PWT is 7,
	/// CloudSync 13 and DispatchService 19.
	/// </summary>
	[Serializable]
	public enum ScheduledTaskType
	{
		None = 0,
		Script,
		Backup,
		DiskCleanup,
		ActiveDirectory,
		Notification,
        ApiIntegration,
        PWT,
        FileCleaner,
		DownloadSKUFiles,
		DownloadManifest,
		DownloadPPDFiles,
		CurrencyConversion,
		CloudSync,
        LicenceManagement,
        AccountSync,
        AutoArchive,
        ImportInventory,
        ProcessActivity,
        DispatchService,
        FaultActivitySync,
        ProcessOrphanActivities,
        AzureAdactivity,
        RemoteUpdate,
        RemoteUnInstallAgent,
        UpgradeRemoteDevice
    }
    /// <summary>
    /// Unknown is 0, and the nine time-zone abbreviations follow as 1 to 9, ending with UTC = 9.
    /// </summary>
    [Serializable]
    public enum TimeStampType
    {
        Unknown = 0,
        CDT,
        CST,
        EDT,
        EST,
        MDT,
        MST,
        PDT,
        PST,
        UTC
    }
    /// <summary>
    /// None is 0 and has no attribute. Email is 1.
    /// </summary>
    [Serializable]
	public enum NotificationHistoryType
	{
		None,
		[ModuleType(DisplayText = "Email", ResourceKey = "email", ModuleType = ModuleType.Settings)]
		Email
	}

	/// <summary>
	/// Each member carries both a ModuleType attribute and a Description with the same text. Values
	/// run from Default = 0 to ScanToEmail = 5.
	/// </summary>
	[Serializable]
	public enum CardNavigationModeType
	{
		[ModuleType(DisplayText = "Default", ResourceKey = "EQ_Default", ModuleType = ModuleType.Device)]
		[Description("Default")]
		Default,
        [ModuleType(DisplayText = "Bill at Desk", ResourceKey = "EQ_BillAtDesk", ModuleType = ModuleType.Device)]
        [Description("Bill at Desk")]
        BillAtDesk,
        [ModuleType(DisplayText = "Billing", ResourceKey = "EQ_Billing", ModuleType = ModuleType.Device)]
        [Description("Billing")]
        Billing,
        [ModuleType(DisplayText = "Print Retrieval", ResourceKey = "EQ_PrintRetrieval", ModuleType = ModuleType.Device)]
        [Description("Print Retrieval")]
        PrintRetrieval,
        [ModuleType(DisplayText = "Bill to Preset", ResourceKey = "EQ_BillToPreset", ModuleType = ModuleType.Device)]
        [Description("Bill to Preset")]
        BillToPreset,
        [ModuleType(DisplayText = "Scan to email", ResourceKey = "EQ_ScanToEmail", ModuleType = ModuleType.Device)]
        [Description("Scan to email")]
        ScanToEmail,
    }

    /// <summary>
    /// Values run from None = 0 to PIN = 2, each tagged ModuleType.Device.
    /// </summary>
    [Serializable]
	public enum AuthenticateMode
	{
		[ModuleType(DisplayText = "None", ResourceKey = "AuthenticateMode_None", ModuleType = ModuleType.Device)]
		None=0,
		[ModuleType(DisplayText = "User", ResourceKey = "AuthenticateMode_User", ModuleType = ModuleType.Device)]
		User,
		[ModuleType(DisplayText = "PIN", ResourceKey = "AuthenticateMode_PIN", ModuleType = ModuleType.Device)]
		PIN
	}

    /// <summary>
    /// Values run from None = 0 to OmniKeyCardReader = 3, each with a Description text.
    /// </summary>
    [Serializable]
    public enum CardReaderype
    {
        [Description("None")]
        None,
        [Description("RFID Card Reader")]
        RFIDCardReader,
        [Description("HP Card Reader")]
        HPCardReader,
        [Description("OmniKey For Konica Minolta")]
        OmniKeyCardReader
    }
	/// <summary>
	/// The roles are single bits stored in a long, from bit 53 to bit 57. Administrator is 2^53,
	/// which is 9,007,199,254,740,992. AbacusWebPermissions uses only bits 0 to 28, so role and
	/// permission bits never overlap when held in one long. The enum has no [Flags] attribute, so
	/// ToString on a combination of roles prints a number.
	/// </summary>
	[Serializable]
	public enum AbacusRoleNumber:long
	{
		None = 0,
		Administrator = 1L << 53,
		ProjectManager = 1L << 54,
		AccountManager = 1L << 55,
		General = 1L << 56,
		Guest = 1L << 57
	}
	/// <summary>
	/// Each base permission is one bit from 0 to 28, and permissions combine with |. For example,
	/// UsersReadOnly | UsersAddModify is 512 + 1024 = 1536. A value grants a permission when (value
	/// &amp; bit) == bit, which HasFlag also tests. Bits 29 to 63 have no names here.
	/// </summary>
	[Serializable]
	[Flags]
	public enum AbacusWebPermissions:long
	{
		None = 0,
		ActivityDepartmentwise = 1L << 0,
		ActivtyUserView = 1L << 1,
		ActivityUserUnbilledOnly = 1L << 2,
		AllActivityOfThisUser = 1L << 3,
		ActivityDelete = 1L << 4,
		ActivityMasterAdmin = 1L << 5,
		BillingInfoReadOnly = 1L << 6,
		BillingInfoModify = 1L << 7,
		BillingInfoDelete = 1L << 8,
		UsersReadOnly = 1L << 9,
		UsersAddModify = 1L << 10,
		UserDelete = 1L << 11,
		EquipmentRelatedReadOnly = 1L << 12,
		EquipmentRelatedModify = 1L << 13,
		EquipmentRelatedDelete = 1L << 14,
		ConfigurationReadOnly = 1L << 15,
		ConfigurationModify = 1L << 16,
		ConfigurationDelete = 1L << 17,
		ReportProfileReadOnly = 1L << 18,
		ReportProfileModify = 1L << 19,
		ReportProfileDelete = 1L << 20,
		ActivityReview = 1L << 21,
		ActivitySpecialPermission = 1L << 22,
		ViewDepartmentActivities = 1L << 23,
		ViewAllActivitiesAllUser = 1L << 24,
		GroupReadOnly = 1L << 25,
		GroupAddModify = 1L << 26,
		GroupDelete = 1L << 27,
		GuestPrint = 1L << 28,
		/// <summary>
		/// The names that roles and users give the same bits.
		/// </summary>
		Activity_W_R_Departmentwise = ActivityDepartmentwise,
		/// <summary>
		/// Each alias shares its target's bit, so granting either name grants both. For example,
		/// Users_Create and DeleteUsers are both UserDelete, 1L &lt;&lt; 11 = 2048. ToString may
		/// print any one of the names that share a bit.
		/// </summary>
		ManageDepartmentwiseActivities = ActivityDepartmentwise,
		Activity_R = ActivtyUserView,
		ReviewSelfActivities = ActivtyUserView,
		AllActivityOfThatUser = AllActivityOfThisUser,
		Activity_R_AllActivityOfThatUser = AllActivityOfThisUser,
		ManageSelfActivities = AllActivityOfThisUser,
		Activity_W_R = ActivityDelete,
		DeleteActivity = ActivityDelete,
		Activity_W_R_MasterAdmin = ActivityMasterAdmin,
		MasterAdmin = ActivityMasterAdmin,
		Billing = BillingInfoReadOnly,
		ManageBillToDivision = BillingInfoReadOnly,
		Settings_W_R = BillingInfoModify,
		ManageClient = BillingInfoModify,
		Groups_ViewDepartment = BillingInfoDelete,
		ManageDepartment = BillingInfoDelete,
		Users_View = UsersReadOnly,
		ViewUsers = UsersReadOnly,
		UserModify = UsersAddModify,
		Users_Modify = UsersAddModify,
		ManageUsers = UsersAddModify,
		Users_Create = UserDelete,
		DeleteUsers = UserDelete,
		UHS_View = EquipmentRelatedReadOnly,
		ManageMedia = EquipmentRelatedReadOnly,
		Equipment_W_R = EquipmentRelatedModify,
		ManageMasterDepartmentLevelEquipment = EquipmentRelatedModify,
		ConfigurationMenu = ConfigurationReadOnly,
		ViewPlugins = ConfigurationReadOnly,
		Configuration_Modify = ConfigurationModify,
		ModifyPlugins = ConfigurationModify,
		Configuration_View_List = ConfigurationDelete,
		DeletePlugins = ConfigurationDelete,
		ReportProfile_R = ReportProfileReadOnly,
		ViewReportProfile = ReportProfileReadOnly,
		ReportProfile_W_R = ReportProfileModify,
		ModifyReportProfile = ReportProfileModify,
		Administration_W_R_ReviewActivity = ActivityReview,
		ReviewActivities = ActivityReview,
		Activity_R_SpecialPermission = ActivitySpecialPermission,
		SpecialActivityPermission = ActivitySpecialPermission,
		Activity_R_ViewActivitiesofDepartments = ViewDepartmentActivities,
		Activity_R_ViewAllActivitiesAllUsers = ViewAllActivitiesAllUser,
		Groups_Menuview = GroupReadOnly,
		ViewGroups = GroupReadOnly,
		GroupModify = GroupAddModify,
		Groups_Modify = GroupAddModify,
		ManageGroups = GroupAddModify,
		Groups_Create = GroupDelete,
		DeleteGroups = GroupDelete,
		Administration_W_GuestPrint = GuestPrint
	}
	/// <summary>
	/// GET is 1 and POST is 2, so 0 has no name.
	/// </summary>
	public enum DalvoZaHttpMethod
	{
		GET = 1,
		POST
	}
	/// <summary>
	/// None is 0, RuleEditor 1 and CommandEditor 2.
	/// </summary>
	[Serializable]
	public enum LocalJobEditorOptions {
		None = 0,
		RuleEditor,
		CommandEditor
	}
	/// <summary>
	/// Only None sets a ResourceKey. ActiveDirectory (1) and AzureAD (2) set just a DisplayText and
	/// ModuleType.Settings.
	/// </summary>
	[Serializable]
	public enum LdapType
	{
		[ModuleType(DisplayText = "None", ResourceKey = "None", ModuleType = ModuleType.Settings)]
		None = 0,
		[ModuleType(DisplayText = "ActiveDirectory", ModuleType = ModuleType.Settings)]
		ActiveDirectory = 1,
		[ModuleType(DisplayText = "AzureAD", ModuleType = ModuleType.Settings)]
		AzureAD = 2
	}
	/// <summary>
	/// None = 0 has no attribute. Activity is 1 and is the only member with a non-empty
	/// DisplayText; the rest set an empty DisplayText and only a ResourceKey. User is tagged
	/// ModuleType.Billing, while the other members are tagged ModuleType.Audit.
	/// </summary>
	[Serializable]
	public enum ListObjects
	{
		None = 0,
		[ModuleType(DisplayText = "Activity", ResourceKey = "Activity_Activity", ModuleType = ModuleType.Audit)]
		Activity = 1,
		[ModuleType(DisplayText = "", ResourceKey = "Equipment", ModuleType = ModuleType.Audit)]
		Equipment = 2,
		[ModuleType(DisplayText = "", ResourceKey = "User", ModuleType = ModuleType.Billing)]
		User = 3,
		[ModuleType(DisplayText = "", ResourceKey = "Group", ModuleType = ModuleType.Audit)]
		Group = 4,
		[ModuleType(DisplayText = "", ResourceKey = "DocType", ModuleType = ModuleType.Audit)]
		DocType = 5,
		[ModuleType(DisplayText = "", ResourceKey = "Jobe", ModuleType = ModuleType.Audit)]
		Jobe = 6,
		[ModuleType(DisplayText = "", ResourceKey = "UnassignedDoc", ModuleType = ModuleType.Audit)]
		UnassignedDoc = 7,
		[ModuleType(DisplayText = "", ResourceKey = "UpDate", ModuleType = ModuleType.Audit)]
		UpDate = 8,
		[ModuleType(DisplayText = "", ResourceKey = "DownDate", ModuleType = ModuleType.Audit)]
		DownDate = 9
	}

	/// <summary>
	/// Values run from LoginNoUserPW = 1 to MellaTia = 6.
	/// </summary>
	[Serializable]
	public enum SysAuthType
	{
		LoginNoUserPW = 1,
		LoginUserNamePW,
        AD,
		AzureAD,
        DalvoZa,
        MellaTia
	}
	/// <summary>
	/// Export is 1, Import 2 and Sync 3.
	/// </summary>
	[Serializable]
	public enum IntegrationMode
	{
		Export = 1,
		Import,
		Sync
	}
    /// <summary>
    /// Values run from 1 to 9, and TimeDifference is pinned at 11, so 10 has no name. Every member
    /// except None is tagged ModuleType.Audit.
    /// </summary>
    public enum AuditSourceColumns
    {
        None = 0,
        [ModuleType(DisplayText = "No activities", ResourceKey = "NoActivities", ModuleType = ModuleType.Audit)]
        NoActivities = 1,
        [ModuleType(DisplayText = "Total no of pages", ResourceKey = "TotalNoPages", ModuleType = ModuleType.Audit)]
        TotalNoPages = 2,
        [ModuleType(DisplayText = "Total color pages", ResourceKey = "TotalColorPages", ModuleType = ModuleType.Audit)]
        TotalColorPages = 3,
        [ModuleType(DisplayText = "Total area", ResourceKey = "TotalArea", ModuleType = ModuleType.Audit)]
        TotalArea = 4,
        [ModuleType(DisplayText = "Task failed", ResourceKey = "TaskFailed", ModuleType = ModuleType.Audit)]
        TaskFailed = 5,
        [ModuleType(DisplayText = "Application service failed", ResourceKey = "ApplicationServiceFailed", ModuleType = ModuleType.Audit)]
        ApplicationServiceFailed = 6,
        [ModuleType(DisplayText = "Activities in dispatch queue", ResourceKey="ActivitiesInDispatchQueue", ModuleType = ModuleType.Audit)]
        ActivitiesInDispatchQueue = 7,
        [ModuleType(DisplayText = "No project assigned", ResourceKey = "NoProjectAssigned", ModuleType = ModuleType.Audit)]
        NoProjectAssigned = 8,
        [ModuleType(DisplayText = "Unmapped activities", ResourceKey = "UnMappedActivities", ModuleType = ModuleType.Audit)]
        UnMappedActivities = 9,
        [ModuleType(DisplayText = "Time difference", ResourceKey = "TimeDifference", ModuleType = ModuleType.Audit)]
        TimeDifference = 11
    }

    //POPUP Specific Enums
    [Serializable]
    public enum DialogWindowStatus
    {
        /// <summary>
        /// Open is 1 and Close is 2.
        /// </summary>
        Open = 1,
        Close
    }
    /// <summary>
    /// Values run from None = 0 to Equipment = 4.
    /// </summary>
    [Serializable]
    public enum ExportDataType
    {
        None = 0,
        Media,
        Department,
        Activity,
        Equipment
    }

    /// <summary>
    /// Values run from None = 0 to WhenJobStatusMessageCritical = 3.
    /// </summary>
    [Serializable]
    public enum EmailSendOption {
        None,
        WhenJobStatusCompleted,
        WhenJobStatusMessageError,
        WhenJobStatusMessageCritical
    }

    /// <summary>
    /// SortBy column Enum
    /// </summary>
    [Serializable]
    public enum SortByColumn
    {
        /// <summary>
        /// Values are implicit from None = 0 to BLastModifiedBy = 14.
        /// </summary>
        None = 0,
        BName,
        BDate,
        BActivityBillDate,
        BActivityBillCreatedBy,
        BAccountingBillDate,
        BAccountingBillCreatedBy,
        BAccountingInProgress,
        BAnalysisBillDate,
        BAnalysisBillCreatedBy,
        BAnalysisInProgress,
        BCreateDate,
        BCreatedBy,
        BLastModified,
        BLastModifiedBy
    }

    /// <summary>
    /// Values are implicit from None = 0 to DeviceDetails = 13. For example, StopSpooler is 4 and
    /// SyncDevices is 12.
    /// </summary>
    [Serializable]
    public enum AbacusTrackOperationRequestType
    {
        None,
        Cleanup,
        UpgradeTracking,
        RestartTracking,
        StopSpooler,
        StartSpooler,
        RestartSpooler,
        StartMonitor,
        StopMonitor,
        RestartMonitor,
        Delete,
        AddDevice,
        SyncDevices,
        DeviceDetails
    }

    /// <summary>
    /// Enum for JSONServices type from AbacusTrackProvider
    /// </summary>
    [Serializable]
    public enum JSONServicesType
    {
        /// <summary>
        /// None is 0, AbacusTrackProviderService 1 and TrackingService 2.
        /// </summary>
        None,
        AbacusTrackProviderService,
        TrackingService
    }

    /// <summary>
    /// Values run from None = 0 to LogFileUpload = 7.
    /// </summary>
    [Serializable]
    public enum MasterServerAction
    {
        None,
        DeviceSettings,
        ProBillingInfo,
        ProCache,
        Patch,
        RegisterDevice,
        ProvServerDetails,
        LogFileUpload
    }

    /// <summary>
    /// Values run from None = 0 to Dashboard_RQM_ReleaseActivities = 6.
    /// </summary>
    [Serializable]
    public enum DashboardWidget
    {
        None,
        Dashboard_DevicesOverview,
        Dashboard_LowInks,
        Dashboard_LowMedias,
        Dashboard_MarkerAlert,
        Dashboard_FailedActivity,
        Dashboard_RQM_ReleaseActivities
    }

    #region BillingCode
    //part of BillingCode Entity


    [Serializable]
	public enum FieldStatus
	{
		/// <summary>
		/// None is 0, ReadyToDelete 1, NotReadyToDelete 2 and Used 3.
		/// </summary>
		None = 0,
		ReadyToDelete =1,
		NotReadyToDelete,
		Used
		
	}
	/// <summary>
	/// Hourly is 1 and LaborOnly is 2, so 0 has no name.
	/// </summary>
	[Serializable]
	public enum FieldChargeType
	{
		Hourly = 1,
		LaborOnly
	}
	/// <summary>
	/// Values run from None = 0 to Status = 14, matching BillingFieldMasterFieldcolumn name for
	/// name and number for number. This enum adds None = 0, which the other lacks.
	/// </summary>
	[Serializable]
	public enum MasterBillingField
	{
		None = 0,
		Number = 1,
		Name,
		ClientName,
		BillingCodeType,
		PriceCatalog,
		DepartmentID,
		Active,
		Description,
		ManagerName,
		AccountManagerName,
		ChargeType,
		CreateDate,
		LastModifiedDate,
		Status

	}
	/// <summary>
	/// None is 0, EntityName 1, EquipmentID 2 and EntityNumber 3.
	/// </summary>
	[Serializable]
	public enum HourlyChargerType
	{
		None=0,
		EntityName = 1,
		EquipmentID,
		EntityNumber

	}
	#endregion

    /// <summary>
    /// Values are implicit from None = 0 to ActionDate = 38. Width here is 25, while
    /// Activitycolumn.Width is 17, so a cast between these two column enums does not keep names
    /// beyond FieldValueID_6.
    /// </summary>
    [Serializable]
    public enum ProjectPricingDataGrid
    {
        None = 0,
        FieldValueID_1,
        FieldValueID_2,
        FieldValueID_3,
        FieldValueID_4,
        FieldValueID_5,
        FieldValueID_6,
        JobNumber,
        JobName,
        UserName,
        DepartmentName,
        DeviceName,
        AlternateName,
        RetailPrice,
        UnitCost,
        /// <summary>
        /// The digits in these names do not match the values: ATTRIBUTE_EXTRACT16 is 15 and
        /// ATTRIBUTE_EXTRACT17 is 16.
        /// </summary>
        ATTRIBUTE_EXTRACT16,
        ATTRIBUTE_EXTRACT17,
        ActivityBillType,
        Quantity,
        OriginalImage,
        StartPage,
        EndPage,
        ActionUser,
        ActivitySource,
        Audits,
        Width,
        Length,
        PageWidth,
        PageLength,
        TotalVolume,
        BwPrintVolume,
        ColorPrintVolume,
        FinalTotalVolume,
        ActivityCost,
        CreateDate,
        PrintFrom,
        ModifiedDate,
        ActivityStatus,
        ActionDate
    }


}
