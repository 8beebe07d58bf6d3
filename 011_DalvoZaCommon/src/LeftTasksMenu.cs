namespace DalvoZa.Common
{
    /// <summary>
    /// An enum defines the left navigation menu options' in tasks screen
    /// </summary>
    public enum LeftTasksMenu
    {
        /// <summary>
        /// Default value
        /// </summary>
        None = 0,
        /// <summary>
        /// Data import left menu option is selected
        /// </summary>
        DataImport,
        /// <summary>
        /// Data export left menu option is selected
        /// </summary>
        DataExport,
        /// <summary>
        /// IPlot left menu option is selected
        /// </summary>
        Iplot,
        /// <summary>
        /// Xerox JBA left menu option is selected
        /// </summary>
        XeroxJBA,
        /// <summary>
        /// Canon left menu option is selected
        /// </summary>
        Canon,
        /// <summary>
        /// HP left menu option is selected
        /// </summary>
        HP,
        /// <summary>
        /// Toshiba left menu option is selected
        /// </summary>
        Toshiba,
        /// <summary>
        /// Konica left menu option is selected
        /// </summary>
        Konica,
        /// <summary>
        /// Fuji left menu option is selected
        /// </summary>
        XeroxFuji,
        /// <summary>
        /// MetaPrint left menu option is selected
        /// </summary>
        MetaPrint,
        /// <summary>
        /// AccountCenter left menu option is selected
        /// </summary>
        AccountCenter,
        /// <summary>
        /// Fiery left menu option is selected
        /// </summary>
        Fiery,
        /// <summary>
        /// ActiveDirectory left menu option is selected
        /// </summary>
        ActiveDirectory,
        /// <summary>
        /// KIP left menu option is selected
        /// </summary>
        KIP,
        /// <summary>
        /// ScheduleReport left menu option is selected
        /// </summary>
        ScheduleReport,
        /// <summary>
        /// Maintenance left menu option is selected
        /// </summary>
        Maintenance,
        /// <summary>
        /// AnalyticsTask left menu option is selected
        /// </summary>
        AnalyticsTask,
        /// <summary>
        /// Accounting left menu option is selected
        /// </summary>
        Accounting,
        /// <summary>
        /// RelayImport left menu option is selected
        /// </summary>
        RelayImport,
        /// <summary>
        /// Dataaudit left menu option is selected
        /// </summary>
        DataAudit,
        /// <summary>
        /// ManageTask left menu option is selected
        /// </summary>
        ManageTask,

    }
}
