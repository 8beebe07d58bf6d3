/*
 * Models a connector definition in XML. A connector root carries version and type attributes, a
 * sourceinfo element with preprocess steps, one source and execution commands, and a
 * processinginfo element with defaults, service types, filters and extra settings. XmlSerializer
 * fills only the raw string, bool and list members; each enum, Guid or bool view built from a
 * string is marked XmlIgnore and is derived from its string partner when read. Most of these views
 * parse once and cache the result in a private field, so Enum.Parse errors surface on the first
 * read rather than during deserialization.
 */
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity
{
    [Serializable]
    [XmlRoot("connector")]
    public class TaskCommunicatorEntity
    {
        /// <summary>
        /// Cache for ConnectorType. It is filled from ConnectorTypeValue on a read only while it
        /// still equals None.
        /// </summary>
        private InputSources connectorType;

        [Trim]
        [XmlAttribute("version")]
        public string Version
        {
            get;
            set;
        }

        /// <summary>
        /// ConnectorType reads this type attribute through AsInt(0) and ConvertToEnum, not through
        /// Enum.Parse as the other enum views in this file do.
        /// </summary>
        [Trim]
        [XmlAttribute("type")]
        public string ConnectorTypeValue
        {
            get;
            set;
        }

        [XmlElement("sourceinfo", typeof(TaskConnectorSourceEntity))]
        public TaskConnectorSourceEntity TaskConnectorSource
        {
            get;
            set;
        }

        [XmlElement("processinginfo", typeof(TaskConnectorProcessDetailEntity))]
        public TaskConnectorProcessDetailEntity TaskConnectorProcessDetail
        {
            get;
            set;
        }

        [XmlIgnore]
        public InputSources ConnectorType
        {
            get
            {
                // Once a value other than None is cached or assigned, later changes to
                // ConnectorTypeValue are no longer seen. A None result is parsed again on the next
                // read.
                if (this.connectorType == InputSources.None && !string.IsNullOrEmpty(this.ConnectorTypeValue))
                {
                    this.connectorType = this.ConnectorTypeValue.AsInt(0).ConvertToEnum<InputSources>();
                }
                return this.connectorType;
            }
            set
            {
                this.connectorType = value;
            }
        }

        public TaskCommunicatorEntity()
        {
        }
    }

    /// <summary>
    /// Content of the sourceinfo element: preprocess steps inside a preprocesslist wrapper, a
    /// single source element, and command entries inside an execution wrapper. A wrapper that is
    /// absent leaves its list null.
    /// </summary>
    [Serializable]
    public class TaskConnectorSourceEntity
    {
        [XmlArray("preprocesslist")]
        [XmlArrayItem("preprocess", typeof(TaskConnectorPreProcessEntity))]
        public List<TaskConnectorPreProcessEntity> PreProcesses
        {
            get;
            set;
        }

        [XmlElement("source", typeof(TaskConnectorSourceDetailEntity))]
        public TaskConnectorSourceDetailEntity SourceDetail
        {
            get;
            set;
        }

        [XmlArray("execution")]
        [XmlArrayItem("command", typeof(TaskConnectorExecutionCommandEntity))]
        public List<TaskConnectorExecutionCommandEntity> ExecutionCommands
        {
            get;
            set;
        }

        public TaskConnectorSourceEntity()
        {
        }
    }

    /// <summary>
    /// One preprocess step: a protocol name with domain, user name, password and path attributes,
    /// all kept as strings.
    /// </summary>
    [Serializable]
    public class TaskConnectorPreProcessEntity
    {
        private Protocol protocol;

        [Trim]
        [XmlAttribute("type")]
        public string ProtocolType
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("domain")]
        public string Domain
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("username")]
        public string UserName
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("password")]
        public string Password
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("path")]
        public string Path
        {
            get;
            set;
        }

        [XmlIgnore]
        public Protocol Protocol
        {
            get
            {
                // Enum.Parse is case-sensitive and throws ArgumentException for a name that is not
                // in Protocol, so a bad type attribute fails only when Protocol is first read. It
                // also accepts a numeric string and casts it as is.
                if (this.protocol == Protocol.None && !string.IsNullOrEmpty(this.ProtocolType))
                {
                    this.protocol = (Protocol)Enum.Parse(typeof(Protocol), this.ProtocolType);
                }
                return this.protocol;
            }
            set
            {
                this.protocol = value;
            }
        }

        public TaskConnectorPreProcessEntity()
        {
        }
    }

    /// <summary>
    /// Content of the source element: connection and credential attributes, API and database naming
    /// options, grant type, client and token strings, and a nested additionalinfo element. Members
    /// marked XmlIgnore are never read from or written to XML, so they hold only what code assigns.
    /// </summary>
    [Serializable]
    public class TaskConnectorSourceDetailEntity
    {
        private Protocol protocol;

        /// <summary>
        /// Both flags start false, so a missing iswakeupcallrequired or isadauthentication
        /// attribute leaves the matching property false.
        /// </summary>
        private bool wakeupCallRequired = false;

        private bool adAuthentication = false;

        [Trim]
        [XmlAttribute("domain")]
        public string Domain
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("username")]
        public string UserName
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("password")]
        public string Password
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("dsnusername")]
        public string DSNUserName
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("dsnpassword")]
        public string DSNPassword
        {
            get;
            set;
        }

        [XmlAttribute("usessl")]
        public bool UseSSL
        {
            get;
            set;
        }

        /// <summary>
        /// Port stays the string exactly as read; nothing in this class converts it to a number.
        /// </summary>
        [Trim]
        [XmlAttribute("port")]
        public string Port
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("url")]
        public string URL
        {
            get;
            set;
        }

        /// <summary>
        /// Not serialized, so it is never filled from the url attribute and keeps only what code
        /// assigns.
        /// </summary>
        [XmlIgnore]
        public string OrginalURL
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("protocol")]
        public string ProtocolType
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("apitype")]
        public string ApiType
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("apidbname")]
        public string ApiDbName
        {
            get;
            set;
        }

        [XmlAttribute("usecustomtablename")]
        public bool UseCustomTableName
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("staticdbname")]
        public string StaticDbName
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("customdbname")]
        public string CustomDbName
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("datasourcename")]
        public string DataSourceName
        {
            get;
            set;
        }

        [XmlElement("additionalinfo", typeof(AdditionalInfo))]
        public AdditionalInfo AdditionalInfo
        {
            get;
            set;
        }

        /// <summary>
        /// HttpMethod, RequestData and Headers are XmlIgnore, so on a deserialized instance they
        /// stay null until code sets them.
        /// </summary>
        [Trim]
        [XmlIgnore]
        public string HttpMethod
        {
            get;
            set;
        }

        [XmlIgnore]
        public byte[] RequestData
        {
            get;
            set;
        }

        [XmlIgnore]
        public Dictionary<string, string> Headers
        {
            get;
            set;
        }

        [XmlIgnore]
        public Protocol Protocol
        {
            get
            {
                // Uses the same once-only parse as the preprocess Protocol: case-sensitive,
                // throwing on unknown names, and reading ProtocolType only while the cache is
                // None.
                if (this.protocol == Protocol.None && !string.IsNullOrEmpty(this.ProtocolType))
                {
                    this.protocol = (Protocol)Enum.Parse(typeof(Protocol), this.ProtocolType);
                }
                return this.protocol;
            }
            set
            {
                this.protocol = value;
            }
        }

        [XmlAttribute("iswakeupcallrequired")]
        public bool IsWakeupCallRequired
        {
            get
            {
                return this.wakeupCallRequired;
            }
            set
            {
                this.wakeupCallRequired = value;
            }
        }

        [XmlAttribute("isadauthentication")]
        public bool IsAdAuthentication
        {
            get
            {
                return this.adAuthentication;
            }
            set
            {
                this.adAuthentication = value;
            }
        }

        [XmlAttribute("pushtabfiletocentralserver")]
        public bool PushTabFileToCentralServer
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("tabfilename")]
        public string TabFileName { get; set; }
        [Trim]
        [XmlAttribute("granttype")]
        public string GrantType
        {
            get;
            set;
        }
        [Trim]
        [XmlAttribute("integrated")]
        public string IntegratedType
        {
            get;
            set;
        }
        [Trim]
        [XmlAttribute("clientid")]
        public string ClientId
        {
            get;
            set;
        }
        [Trim]
        [XmlAttribute("clientsecret")]
        public string ClientSecret
        {
            get;
            set;
        }
        [Trim]
        [XmlAttribute("baseurl")]
        public string BaseUrl
        {
            get;
            set;
        }
        [Trim]
        [XmlAttribute("adtype")]
        public string AdType
        {
            get;
            set;
        } 
        [Trim]
        [XmlAttribute("accesstoken")]
        public string AccessToken
        {
            get;
            set;
        }
        [Trim]
        [XmlAttribute("refreshtoken")]
        public string RefreshToken
        {
            get;
            set;
        }
        public TaskConnectorSourceDetailEntity()
        {
        }
    }

    /// <summary>
    /// One command element under execution: the type attribute names a ConnectorExecutionType, with
    /// a value string and an argument string beside it.
    /// </summary>
    [Serializable]
    public class TaskConnectorExecutionCommandEntity
    {
        [Trim]
        [XmlAttribute("type")]
        public string CommandTypeValue
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("value")]
        public string CommandValue
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("args")]
        public string Arguments
        {
            get;
            set;
        }

        [XmlIgnore]
        public ConnectorExecutionType CommandType
        {
            get
            {
                // Nothing is cached and there is no setter. Each read parses CommandTypeValue
                // again, returns None for null or empty text, and throws ArgumentException for an
                // unknown name.
                var commandType = ConnectorExecutionType.None;
                if (!string.IsNullOrEmpty(this.CommandTypeValue))
                {
                    commandType = (ConnectorExecutionType)Enum.Parse(typeof(ConnectorExecutionType), this.CommandTypeValue);
                }
                return commandType;
            }
        }

        public TaskConnectorExecutionCommandEntity()
        {
        }
    }


    /// <summary>
    /// Settings from the source's additionalinfo element: column and row delimiters, a column
    /// specifier, a header flag, a source name and type, a job server type and a log dump switch.
    /// The Formatted properties turn stored delimiter names into the characters to emit.
    /// </summary>
    [Serializable]
    public class AdditionalInfo
    {
        private LogSourceType sourceType;

        /// <summary>
        /// Holds the last parsed or assigned JobServerType. Unlike the other caches, a read
        /// overwrites it whenever JobServerTypeValue is non-empty.
        /// </summary>
        private ServerTypeOptions jobServerType;

        [Trim]
        [XmlAttribute("coldelimiter")]
        public string ColDelimiter
        {
            get;
            set;
        }

        [XmlIgnore]
        public string ColDelimiterFormattedImport
        {
            get
            {
                // Returns the same constant on every read and does not look at ColDelimiter.
                return "CSVDelimited";
            }
        }

        [XmlIgnore]
        public string ColDelimiterFormattedExport
        {
            get
            {
                // Matches the enum member names exactly and case-sensitively. Comma gives a comma
                // and Tab gives a tab character; any other text, such as a semicolon, is returned
                // unchanged, and null stays null.
                string colDelimiter = this.ColDelimiter;
                if (this.ColDelimiter == ColumnDelimiterType.Comma.ToString())
                {
                    colDelimiter = ",";
                }
                else if (this.ColDelimiter == ColumnDelimiterType.Tab.ToString())
                {
                    colDelimiter = "\t";
                }
                return colDelimiter;
            }
        }

        [Trim]
        [XmlAttribute("colspecifier")]
        public string ColSpecifier
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("rowdelimiter")]
        public string RowDelimiter
        {
            get;
            set;
        }

        [XmlIgnore]
        public string RowDelimiterFormattedExport
        {
            get
            {
                // Uses the ColumnDelimiterType names in the same way as the column version. Comma
                // or Tab becomes the matching character, and anything else, such as a newline
                // string, passes through unchanged.
                string rowDelimiter = this.RowDelimiter;
                if (this.RowDelimiter == ColumnDelimiterType.Comma.ToString())
                {
                    rowDelimiter = ",";
                }
                else if (this.RowDelimiter == ColumnDelimiterType.Tab.ToString())
                {
                    rowDelimiter = "\t";
                }
                return rowDelimiter;
            }
        }

        [XmlAttribute("firstrowhasheaders")]
        public bool FirstRowHasHeaders
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("sourcename")]
        public string SourceName
        {
            get;
            set;
        }

        /// <summary>
        /// Not serialized; it is set only by code and never from the sourcename attribute.
        /// </summary>
        [XmlIgnore]
        public string OriginalSourceName
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("sourcetype")]
        public string SourceTypeValue
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("jobservertype")]
        public string JobServerTypeValue
        {
            get;
            set;
        }

        [XmlAttribute("enablelogdump")]
        public bool EnableLogDump
        {
            get;
            set;
        }

        /// <summary>
        /// Marked XmlIgnore, so unlike enablelogdump it is not read from XML and stays null until
        /// assigned.
        /// </summary>
        [Trim]
        [XmlIgnore]
        public string LogDumpPath
        {
            get;
            set;
        }

        [XmlIgnore]
        public LogSourceType SourceType
        {
            get
            {
                // Parses SourceTypeValue only while the cache is None. After a result or setter
                // value other than None, later changes to the string are not seen.
                if (this.sourceType == LogSourceType.None && !string.IsNullOrEmpty(this.SourceTypeValue))
                {
                    this.sourceType = (LogSourceType)Enum.Parse(typeof(LogSourceType), this.SourceTypeValue);
                }
                return this.sourceType;
            }
            set
            {
                this.sourceType = value;
            }
        }

        [XmlIgnore]
        public ServerTypeOptions JobServerType
        {
            get
            {
                // There is no sentinel check, so every read with a non-empty JobServerTypeValue
                // parses again and overwrites the field. If the string names one member and the
                // setter assigns another, the next read returns the string's member; a setter
                // value survives only while the string is null or empty.
                if (!string.IsNullOrEmpty(this.JobServerTypeValue))
                {
                    this.jobServerType = (ServerTypeOptions)Enum.Parse(typeof(ServerTypeOptions), this.JobServerTypeValue);
                }
                return this.jobServerType;
            }
            set
            {
                this.jobServerType = value;
            }
        }

        public AdditionalInfo()
        {
        }
    }

    /// <summary>
    /// Content of processinginfo: defaults and service types, each in its own wrapper list, a
    /// filters element, and a processing additionalinfo element of a separate type from the source
    /// one.
    /// </summary>
    [Serializable]
    public class TaskConnectorProcessDetailEntity
    {
        [XmlArray("defaults")]
        [XmlArrayItem("default", typeof(TaskConnectorProcessDefaultEntity))]
        public List<TaskConnectorProcessDefaultEntity> ProcessDefaults
        {
            get;
            set;
        }

        [XmlArray("servicetypelist")]
        [XmlArrayItem("servicetype", typeof(TaskConnectorProcessServiceTypeEntity))]
        public List<TaskConnectorProcessServiceTypeEntity> ProcessServiceTypes
        {
            get;
            set;
        }

        [XmlElement("filters", typeof(TaskConnectorProcessFiltersEntity))]
        public TaskConnectorProcessFiltersEntity ProcessFilters
        {
            get;
            set;
        }

        [XmlElement("additionalinfo", typeof(TaskConnectorProcessAdditionalInfoEntity))]
        public TaskConnectorProcessAdditionalInfoEntity ProcessAdditionalInfo
        {
            get;
            set;
        }

        public TaskConnectorProcessDetailEntity()
        {
        }
    }

    /// <summary>
    /// One key, value and type triple from the defaults list. The key and type strings are also
    /// exposed as DefaultKeys and DefaultTypes enum values.
    /// </summary>
    [Serializable]
    public class TaskConnectorProcessDefaultEntity
    {
        private DefaultTypes defaultType;

        private DefaultKeys defaultKey;

        [Trim]
        [XmlAttribute("key")]
        public string DefaultKeyValue
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("value")]
        public string DefaultValue
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("type")]
        public string DefaultTypeValue
        {
            get;
            set;
        }

        [XmlIgnore]
        public DefaultTypes DefaultType
        {
            get
            {
                // Each enum view here parses only while its cache is None. It throws
                // ArgumentException if the attribute text is neither a member name nor a number.
                if (this.defaultType == DefaultTypes.None && !string.IsNullOrEmpty(this.DefaultTypeValue))
                {
                    this.defaultType = (DefaultTypes)Enum.Parse(typeof(DefaultTypes), this.DefaultTypeValue);
                }
                return this.defaultType;
            }
            set
            {
                this.defaultType = value;
            }
        }

        [XmlIgnore]
        public DefaultKeys DefaultKey
        {
            get
            {
                if (this.defaultKey == DefaultKeys.None && !string.IsNullOrEmpty(this.DefaultKeyValue))
                {
                    this.defaultKey = (DefaultKeys)Enum.Parse(typeof(DefaultKeys), this.DefaultKeyValue);
                }
                return this.defaultKey;
            }
            set
            {
                this.defaultKey = value;
            }
        }

        public TaskConnectorProcessDefaultEntity()
        {
        }
    }

    /// <summary>
    /// One servicetype entry. The key and value are attributes, but the user string is a child
    /// element because it uses XmlElement.
    /// </summary>
    [Serializable]
    public class TaskConnectorProcessServiceTypeEntity
    {
        private ServiceType serviceType;

        [Trim]
        [XmlAttribute("key")]
        public string ServiceTypeKey
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("value")]
        public string ServiceTypeValue
        {
            get;
            set;
        }

        [Trim]
        [XmlElement("user")]
        public string ServiceTypeUser
        {
            get;
            set;
        }

        [XmlIgnore]
        public ServiceType ServiceType
        {
            get
            {
                // Only ServiceTypeValue is parsed into the enum; ServiceTypeKey stays a plain
                // string.
                if (this.serviceType == ServiceType.None && !string.IsNullOrEmpty(this.ServiceTypeValue))
                {
                    this.serviceType = (ServiceType)Enum.Parse(typeof(ServiceType), this.ServiceTypeValue);
                }
                return this.serviceType;
            }
            set
            {
                this.serviceType = value;
            }
        }

        public TaskConnectorProcessServiceTypeEntity()
        {
        }
    }

    /// <summary>
    /// Content of the filters element: general key/value filters, a media filter, a page size
    /// filter and call number filters. The two lists sit in generalfilters and callnumberfilters
    /// wrappers whose children are both named filter.
    /// </summary>
    [Serializable]
    public class TaskConnectorProcessFiltersEntity
    {
        [XmlArray("generalfilters")]
        [XmlArrayItem("filter", typeof(TaskConnectorGeneralFilterEntity))]
        public List<TaskConnectorGeneralFilterEntity> GeneralFilters { get; set; }
        /// <summary>
        /// Returns the value of the first general filter whose key matches, or null if none does.
        /// With the default AbacusProcessor, the filter's own type is not checked at all; any other
        /// type requires both key and type to match. Reading each filter's key and type triggers
        /// their lazy parsing, so a bad attribute throws here, and a null GeneralFilters list makes
        /// Where throw ArgumentNullException.
        /// </summary>
        public string GetGeneralFilterValueByKey(ProcessFilterKey processFilterKey, ProcessFilterType processFilterType = ProcessFilterType.AbacusProcessor)
        {
            if (processFilterType == ProcessFilterType.AbacusProcessor)
            {
                return this.GeneralFilters.Where(p => p.GeneralFilterKey == processFilterKey).Select(x => x.GeneralFilterValue).FirstOrDefault();
            }
            else
            {
                return this.GeneralFilters.Where(p => p.GeneralFilterKey == processFilterKey && p.GeneralFilterType == processFilterType).Select(x => x.GeneralFilterValue).FirstOrDefault();
            }
        }

        [XmlElement("mediafilter", typeof(TaskConnectorMediaFilterEntity))]
        public TaskConnectorMediaFilterEntity MediaFilter
        {
            get;
            set;
        }

        [XmlElement("pagesizefilter", typeof(TaskConnectorPageSizeFilterEntity))]
        public TaskConnectorPageSizeFilterEntity PageSizeFilter
        {
            get;
            set;
        }

        [XmlArray("callnumberfilters")]
        [XmlArrayItem("filter", typeof(TaskConnectorCallNumberFilterEntity))]
        public List<TaskConnectorCallNumberFilterEntity> CallNumberFilters
        {
            get;
            set;
        }

        public TaskConnectorProcessFiltersEntity()
        {
        }
    }

    [Serializable]
    public class TaskConnectorGeneralFilterEntity
    {
        private ProcessFilterType generalFilterType;

        private ProcessFilterKey generalFilterKey;

        [Trim]
        [XmlAttribute("key")]
        public string GeneralFilterKeyValue
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("value")]
        public string GeneralFilterValue
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("type")]
        public string GeneralFilterTypeValue
        {
            get;
            set;
        }

        [XmlIgnore]
        public ProcessFilterType GeneralFilterType
        {
            get
            {
                // AbacusProcessor serves as the not-yet-parsed marker, so the type attribute is
                // parsed only while the field holds that value. Setting AbacusProcessor through
                // the setter therefore does not stop a later parse of a non-empty
                // GeneralFilterTypeValue.
                if (this.generalFilterType == ProcessFilterType.AbacusProcessor && !string.IsNullOrEmpty(this.GeneralFilterTypeValue))
                {
                    this.generalFilterType = (ProcessFilterType)Enum.Parse(typeof(ProcessFilterType), this.GeneralFilterTypeValue);
                }
                return this.generalFilterType;
            }
            set
            {
                this.generalFilterType = value;
            }
        }

        [XmlIgnore]
        public ProcessFilterKey GeneralFilterKey
        {
            get
            {
                // The key is parsed only while the cache is None, in the same way as DefaultKey.
                if (this.generalFilterKey == ProcessFilterKey.None && !string.IsNullOrEmpty(this.GeneralFilterKeyValue))
                {
                    this.generalFilterKey = (ProcessFilterKey)Enum.Parse(typeof(ProcessFilterKey), this.GeneralFilterKeyValue);
                }
                return this.generalFilterKey;
            }
            set
            {
                this.generalFilterKey = value;
            }
        }
        public TaskConnectorGeneralFilterEntity()
        {
        }
    }

    /// <summary>
    /// Call number filter for one location: an enable flag and a location id kept as raw strings,
    /// plus local, long and international child elements that share one filter type.
    /// </summary>
    [Serializable]
    public class TaskConnectorCallNumberFilterEntity
    {
        private bool enabled;

        [Trim]
        [XmlAttribute("enable")]
        public string EnableValue
        {
            get;
            set;
        }

        /// <summary>
        /// Starts as Guid.Empty and keeps the last parsed or assigned id whenever LocationIDValue
        /// cannot be parsed.
        /// </summary>
        private Guid locationID = Guid.Empty;

        [Trim]
        [XmlAttribute("locationid")]
        public string LocationIDValue
        {
            get;
            set;
        }

        [XmlElement("local", typeof(TaskConnectorCallFilterEntity))]
        public TaskConnectorCallFilterEntity LocalCallValue
        {
            get;
            set;
        }

        [XmlElement("long", typeof(TaskConnectorCallFilterEntity))]
        public TaskConnectorCallFilterEntity LongDistanceCallValue
        {
            get;
            set;
        }

        [XmlElement("international", typeof(TaskConnectorCallFilterEntity))]
        public TaskConnectorCallFilterEntity InternationalCallValue
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool Enabled
        {
            get
            {
                // Evaluated again on each read while EnableValue is non-empty, using the AsBool
                // extension with false as its argument. A null or empty string returns the last
                // value stored in the field instead.
                if (!string.IsNullOrEmpty(this.EnableValue))
                {
                    this.enabled = this.EnableValue.AsBool(false);
                }
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }

        [XmlIgnore]
        public Guid LocationID
        {
            get
            {
                Guid locationID;
                // Guid.TryParse returns false for null or malformed text, which leaves the field
                // as it is. A valid string replaces the field on every read and so takes priority
                // over the setter; with a null string and nothing assigned, the result is
                // Guid.Empty.
                if (Guid.TryParse(this.LocationIDValue, out locationID))
                {
                    this.locationID = locationID;
                }

                return this.locationID;
            }
            set
            {
                this.locationID = value;
            }
        }

        public TaskConnectorCallNumberFilterEntity()
        {
        }
    }

    /// <summary>
    /// Settings for one call category: an enable flag and a tracking mode as raw strings, plus an
    /// optional billing element that names a field and a value.
    /// </summary>
    [Serializable]
    public class TaskConnectorCallFilterEntity
    {
        private bool enabled;

        [XmlAttribute("enable")]
        public string EnableValue
        {
            get;
            set;
        }

        private TrackingMode filterTrackingMode;

        [XmlAttribute("mode")]
        public string TrackingModeValue
        {
            get;
            set;
        }

        [XmlElement("billing", typeof(TaskConnectorCallFilterBillingEntity))]
        public TaskConnectorCallFilterBillingEntity BillingValue
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool Enabled
        {
            get
            {
                if (!string.IsNullOrEmpty(this.EnableValue))
                {
                    // bool.Parse accepts only true or false in any case, ignoring surrounding
                    // whitespace, and throws FormatException otherwise, unlike the AsBool call in
                    // the call number filter. It parses again on each read while the string is
                    // non-empty.
                    this.enabled = bool.Parse(this.EnableValue);
                }
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }

        [XmlIgnore]
        public TrackingMode FilterTrackingMode
        {
            get
            {
                // AllCalls acts as the unparsed marker, so the mode string is parsed only while
                // the field equals AllCalls. Once another mode is cached or assigned,
                // TrackingModeValue is no longer read.
                if (this.filterTrackingMode == TrackingMode.AllCalls && !string.IsNullOrEmpty(this.TrackingModeValue))
                {
                    this.filterTrackingMode = (TrackingMode)Enum.Parse(typeof(TrackingMode), this.TrackingModeValue);
                }
                return this.filterTrackingMode;
            }
            set
            {
                this.filterTrackingMode = value;
            }
        }

        public TaskConnectorCallFilterEntity()
        {
        }
    }

    /// <summary>
    /// Billing target for a call filter: the fieldid and value attributes are kept as strings and
    /// exposed as Guids.
    /// </summary>
    [Serializable]
    public class TaskConnectorCallFilterBillingEntity
    {
        /// <summary>
        /// Both Guid fields start empty. Each keeps that value, or a setter value, whenever the
        /// matching string is missing or not a valid Guid.
        /// </summary>
        private Guid fieldID = Guid.Empty;

        private Guid valueID = Guid.Empty;

        [XmlAttribute("fieldid")]
        public string FieldIDValue
        {
            get;
            set;
        }

        [XmlAttribute("value")]
        public string ValueIDValue
        {
            get;
            set;
        }

        [XmlIgnore]
        public Guid FieldID
        {
            get
            {
                Guid fieldId;
                // Parses FieldIDValue on every read. A valid string always overrides the field,
                // including a value given through the setter.
                if (Guid.TryParse(this.FieldIDValue, out fieldId))
                {
                    this.fieldID = fieldId;
                }
                return this.fieldID;
            }
            set
            {
                this.fieldID = value;
            }
        }

        [XmlIgnore]
        public Guid ValueID
        {
            get
            {
                Guid valueId;
                // Follows the same rule as FieldID: the value attribute wins when it parses, and
                // otherwise the stored Guid is returned.
                if (Guid.TryParse(this.ValueIDValue, out valueId))
                {
                    this.valueID = valueId;
                }
                return this.valueID;
            }
            set
            {
                this.valueID = value;
            }
        }

        public TaskConnectorCallFilterBillingEntity()
        {
        }
    }
}
