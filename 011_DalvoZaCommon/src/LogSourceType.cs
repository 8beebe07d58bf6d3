using System.Xml.Serialization;
namespace DalvoZa.Common {
    public enum LogSourceType {
        /// <summary>
        /// Zero is the default when no source type is set.
        /// </summary>
        Unknown = 0,
        /// <summary>
    /// MS-ACCESS Database
    /// </summary>
        [ModuleType(ModuleType = ModuleType.Tasks, DisplayText = "MS Access", ResourceKey = "MSAccess")]
        [XmlEnum(Name = "1")]
        MSAccess = 1,
        /// <summary>
    /// MSSQL Database
    /// </summary>
        [ModuleType(ModuleType = ModuleType.Tasks, DisplayText = "MS SQL Server", ResourceKey = "SQLServer")]
        [XmlEnum(Name = "2")]
        SQLServer = 2,
        /// <summary>
    /// Oracle Database
    /// </summary>
        [ModuleType(ModuleType = ModuleType.Tasks, DisplayText = "Oracle", ResourceKey = "Oracle")]
        [XmlEnum(Name = "3")]
        Oracle = 3,
        /// <summary>
    /// FoxPro Database
    /// </summary>
        Foxpro = 4,
        /// <summary>
    /// Excel
    /// </summary>
        [ModuleType(ModuleType = ModuleType.Tasks, DisplayText = "Excel", ResourceKey = "Excel")]
        [XmlEnum(Name = "8")]
        XLS = 8,
        /// <summary>
    /// CSV
    /// </summary>
        [ModuleType(ModuleType = ModuleType.Tasks, DisplayText = "Log, csv, txt", ResourceKey = "PlainText")]
        [XmlEnum(Name = "9")]
        CSV = 9,
        /// <summary>
    /// CSV with log extension
    /// </summary>
        [XmlEnum(Name = "10")]
        CSVLOG = 10,
        /// <summary>
    /// Excel 2007+
    /// </summary>
        [XmlEnum(Name = "11")]
        XLSX = 11,
        /// <summary>
    /// LDAP
    /// </summary>
        [XmlEnum(Name = "12")]
        LDAP = 12,
        /// <summary>
    /// XML
    /// </summary>
        [XmlEnum(Name = "13")]
        XML = 13,
        /// <summary>
    /// MS ACCESS 2003 - MDB database
    /// </summary>
        [XmlEnum(Name = "14")]
        MSAccessMDB =14,
        /// <summary>
    /// MS ACCESS 2003 ACCDB database
    /// </summary>
        [XmlEnum(Name = "15")]
        MSAccessACCDB = 15,
        /// <summary>
    /// API calls 
    /// </summary>
        [XmlEnum(Name = "16")]
        WebApi = 16,

        /// <summary>
        /// XML name matches the numeric value like the other members.
        /// </summary>
        [XmlEnum(Name = "17")]
        UserDSN = 17,
        None = Unknown
    }
}
