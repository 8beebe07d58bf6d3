using System;
namespace DalvoZa.Common {
    /// <summary>
    /// An Enum defines the base options of Left navigation menus for settings screens
    /// </summary>
    [Serializable()]
    public enum LeftSettingsMenu {
        /// <summary>
        /// Default value
        /// </summary>
        None = 0,
        /// <summary>
        /// User option in left navigation menu is selected
        /// </summary>
        Users,
        /// <summary>
        /// Group option in left navigation menu is selected        
        /// </summary>
        Groups,
        /// <summary>
        /// Departments option in left navigation menu is selected        
        /// </summary>
        Departments,
        /// <summary>
        /// CentralServerSync option in left navigation menu is selected        
        /// </summary>
        CentralServerSync,
        /// <summary>
        /// Media option in left navigation menu is selected        
        /// </summary>
        Media,
        /// <summary>
        /// PageSize option in left navigation menu is selected        
        /// </summary>
        PageSize,
        /// <summary>
        /// RemoteServers option in left navigation menu is selected        
        /// </summary>
        RemoteServers,
        /// <summary>
        /// BillingCodes option in left navigation menu is selected        
        /// </summary>
        BillingCodes,
        /// <summary>
        /// PopupSettings option in left navigation menu is selected        
        /// </summary>
        PopupSettings,
        /// <summary>
        /// Notes option in left navigation menu is selected        
        /// </summary>
        Notes,
        /// <summary>
        /// Members from here take implicit values by position, so inserting or reordering any entry
        /// above renumbers every later menu item.
        /// </summary>
        PrintingLimits,
        DefaultOptions,
        Rules,
        Plugins,
        GlobalAlias,
        AccessPolicies,
        Clients,
        PhoneTracking,
        Pricing,
        ManualActivity,
        AppExtensions,
        OfficeExtensions,
        ConnectionOptions,
        Equipments,
        EquipmentGroups,
        PrintRetrieval,
        PrintValidation,
        CentralServerRegisterDetails,
        CurrentAccountDetails,
        Locations,
        RemoteInstall,
        ManageLicense,
        ScanConfiguration,
        BillingCalendar,
        ProductCode,
        BillingSet,
        ProjectPricing,
        InstallEquipment,
        InstallWorkStation,
        BillingFields,
        SNMPSettings,
        Roles,
        Logs,
        Diagnostics,
        /// <summary>
        /// New entries belong at the end to keep existing values unchanged.
        /// </summary>
        PopupEUN,
        /// <summary>
        /// Global phases option in left navigation menu is selected  
        /// </summary>
        GlobalPhase,
        /// <summary>
        /// Remote Queue management option is selected
        /// </summary>
        RemoteQueueManagement,
        /// <summary>
        /// driver settings option is selected
        /// </summary>
        Drivers,
        /// <summary>
        /// Equipment queues option is selected
        /// </summary>
        EquipmentQueues,
        /// <summary>
        /// Area option is selected
        /// </summary>
        Area,
        /// <summary>
        /// Get queues option is selected
        /// </summary>
        DeployQueues,
        /// <summary>
        /// CopyConfiguration option is selected
        /// </summary>
        CopySettings
    }
}
