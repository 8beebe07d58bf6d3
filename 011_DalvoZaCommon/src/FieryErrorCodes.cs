using System;

namespace DalvoZa.Common
{
    /// <summary>
    /// Error codes returned by a Fiery Server.
    /// </summary>
    public enum FieryErrorCodes
    {
        ///<summary>
        /// Normal completion.
        ///</summary>
        HARMONY_RESULT_OK = 0,

        ///<summary>
        /// A function parameter has an invalid value.
        ///</summary>
        HARMONY_RESULT_BAD_PARAM = -1,

        ///<summary>
        /// An identification/password combination did not grant access.
        ///</summary>
        HARMONY_RESULT_ACCESS_DENIED = -2,

        ///<summary>
        /// An internal Fiery network problem occurred.
        ///</summary>
        HARMONY_RESULT_SYSTEM_ERROR = -3,

        ///<summary>
        /// A specified file did not exist.
        ///</summary>
        HARMONY_RESULT_FILE_NOT_FOUND = -5,

        ///<summary>
        /// Fiery Server was too busy to process the request.
        ///</summary>
        HARMONY_RESULT_BUSY = -6,

        ///<summary>
        /// A requested network host could not be located.
        ///</summary>
        HARMONY_RESULT_HOST_NOT_FOUND = -7,

        ///<summary>
        /// A requested network host was not accessible.
        ///</summary>
        HARMONY_RESULT_HOST_UNREACHABLE = -8,

        ///<summary>
        /// A network connection to Fiery Server could not be established.
        ///</summary>
        FIERY_CONNECTION_FAILED = -9,

        ///<summary>
        /// There was a failure in communication with Fiery Server.
        ///</summary>
        HARMONY_RESULT_PROTOCOL_ERROR = -10,

        ///<summary>
        /// Fiery Server was unable to process the operation as requested.
        ///</summary>
        HARMONY_RESULT_GENERAL_FAILURE = -11,

        ///<summary>
        /// The handle passed to Fiery Server refers to a non-existent item.
        ///</summary>
        HARMONY_RESULT_INVALID_HANDLE = -12,

        ///<summary>
        /// The logical page was not found on the Fiery Server.
        ///</summary>
        HARMONY_RESULT_LP_NOT_FOUND = -13,

        ///<summary>
        /// The logical page already existed on the Fiery Server.
        ///</summary>
        HARMONY_RESULT_LP_EXISTS = -14,

        ///<summary>
        /// The attribset is not tied to any device on the Fiery Server.
        ///</summary>
        HARMONY_RESULT_ITEM_NOT_FOUND = -15,

        ///<summary>
        /// The device number was not in the correct range.
        ///</summary>
        HARMONY_RESULT_BAD_DEVICE_INDEX = -16,

        ///<summary>
        /// Refers to attempting to lookup a scope such as "fiery" or "workgroup" (tools are only "fiery")
        ///</summary>
        HARMONY_RESULT_NO_SUCH_SCOPE = -17,

        ///<summary>
        /// No such key found on Fiery Server.
        ///</summary>
        HARMONY_RESULT_KEY_NOT_FOUND = -18,

        ///<summary>
        /// No such value found on the Fiery Server.
        ///</summary>
        HARMONY_RESULT_VALUE_NOT_FOUND = -19,

        ///<summary>
        /// Returned by Public DeviceGetParams() and DeviceSetParams() when the specified attributes are invalid
        ///</summary>
        HARMONY_RESULT_MALFORMED_ATTRIBUTES = -20,

        ///<summary>
        /// Returned by Public ConfigGetString() and ConfigGetString() when the specified scope is incompatible with the key
        ///</summary>
        HARMONY_RESULT_INVALID_SCOPE = -21,

        ///<summary>
        /// Returned by Public ConfigSetString() and ConfigSetString() when the value doesn't meet constraints.
        ///</summary>
        HARMONY_RESULT_CONSTRAINTS_VIOLATED = -22,

        ///<summary>
        /// Locked file for atomic access, can be retried.
        ///</summary>
        HARMONY_RESULT_FILE_LOCKED = -23,

        ///<summary>
        /// Out of memory on the Fiery Server.
        ///</summary>
        HARMONY_RESULT_OUT_OF_MEMORY = -24,

        ///<summary>
        /// Cannot access file because local path is unreachable.
        ///</summary>
        HARMONY_RESULT_CANNOT_ACCESS_LOCAL_PATH = -25,

        ///<summary>
        /// Cannot access file because remote path specified is unreachable/invalid.
        ///</summary>
        HARMONY_RESULT_CANNOT_FIND_REMOTE_MEDIA_PATH = -26,

        /* Locale-related errors */

        ///<summary>
        /// One of the parameters was invalid.
        ///</summary>
        HARMONY_RESULT_LOCL_PARMERR = -30,

        ///<summary>
        /// No memory was available on the Fiery Server.
        ///</summary>
        HARMONY_RESULT_LOCL_NOMEMERR = -31,

        ///<summary>
        /// The handle to an earlier locale_lookup request was invalid.
        ///</summary>
        HARMONY_RESULT_LOCL_INVALID_HANDLE = -32,

        ///<summary>
        /// A string key was specified which wasn't recognized by Fiery Server.
        ///</summary>
        HARMONY_RESULT_LOCL_UNKNOWN_KEY = -33,

        ///<summary>
        /// The specified locale was not recognized by Fiery Server.
        ///</summary>
        HARMONY_RESULT_LOCL_INVALID_LOCALE = -34,

        ///<summary>
        /// The specified encoding is not known.
        ///</summary>
        HARMONY_RESULT_LOCL_INVALID_ENCODING = -35,

        ///<summary>
        /// An internal locale error occurred.
        ///</summary>
        HARMONY_RESULT_LOCL_INTERNAL_ERROR = -36,

        /// <summary>
        /// Locale failure for a request the server does not support; like the other locale codes it
        /// sits in the -30 to -37 block.
        /// </summary>
        HARMONY_RESULT_LOCL_UNSUPPORTED = -37,

        /* Print-job processing errors */

        ///<summary>
        ///Some internal routine returns this; probably not an end-user error.
        ///</summary>
        HARMONY_RESULT_OFFSET_OUT_OF_RANGE = -38,

        ///<summary>
        /// The limit= parameter is invalid in a to-server job.
        ///</summary>
        HARMONY_RESULT_BAD_LIMIT = -39,

        ///<summary>
        /// Filing the same value returned a unnecessary action.
        ///</summary>
        HARMONY_RESULT_ACTION_UNNECESSARY = -40,

        ///<summary>
        /// The parameter must not have a null value, empty string is OK.
        ///</summary>
        HARMONY_RESULT_PARAMETER_MAY_NOT_BE_NULL = -41,

        ///<summary>
        /// No default value available for the requested attribute.
        ///</summary>
        HARMONY_RESULT_NO_DEFAULT = -42,

        ///<summary>
        /// No constraints declared for the requested attribute.
        ///</summary>
        HARMONY_RESULT_NO_CONSTRAINTS = -43,

        ///<summary>
        /// One or more arrays are not the same size.
        ///</summary>
        HARMONY_RESULT_BAD_ARRAY_SIZE = -44,

        ///<summary>
        /// Not a valid or active print job. 
        ///</summary>
        HARMONY_RESULT_JOB_NOT_FOUND = -50,

        ///<summary>
        /// A file path was made up, or referred to a non-existent area.
        ///</summary>
        HARMONY_RESULT_BAD_PATH = -51,

        ///<summary>
        /// The specified archive file doesn't exist.
        ///</summary>
        HARMONY_RESULT_ARCHIVE_NOT_FOUND = -52,

        ///<summary>
        /// The storage device was full.
        ///</summary>
        HARMONY_RESULT_DISK_FULL = -53,

        ///<summary>
        /// Search lp-set origins of Tab, failure means that the Tab already exists in the same output tray.
        ///</summary>
        HARMONY_RESULT_TAB_EXISTS = -54,

        /* Process, Print, and Function related errors */

        /// No host results to return.
        HARMONY_RESULT_NO_RETURN = -60,
        /// Cannot reuse a nbticket.
        HARMONY_RESULT_CANNOT_REUSE_NBTICKET = -61,

        /* SNMP errors */

        ///<summary>
        /// SNMP operation error.
        ///</summary>
        HARMONY_RESULT_SNMP_PDU_ERROR = -70,

        ///<summary>
        /// SNMP message is too big.
        ///</summary>
        HARMONY_RESULT_SNMP_TOO_BIG = -71,

        ///<summary>
        /// SNMP No such OID exists.
        ///</summary>
        HARMONY_RESULT_SNMP_NO_SUCH_NAME = -72,

        ///<summary>
        /// SNMP Bad OID value.
        ///</summary>
        HARMONY_RESULT_SNMP_BAD_VALUE = -73,

        ///<summary>
        /// SNMP Can't set a read-only OID.
        ///</summary>
        HARMONY_RESULT_SNMP_READ_ONLY = -74,

        ///<summary>
        /// SNMP General failure.
        ///</summary>
        HARMONY_RESULT_SNMP_GENERAL_ERROR = -75,

        ///<summary>
        /// Local and remote interface definitions don't match.
        ///</summary>
        HARMONY_RESULT_LIBRARIES_NOT_COMPATIBLE = -98,

        ///<summary>
        /// Called function is not compatible with the interface revision currently on Fiery Server.
        ///</summary>
        HARMONY_RESULT_FUNCTION_NOT_COMPATIBLE = -99,

        ///<summary>
        /// Called function is not available in the current version of Fiery Server software.
        ///</summary>
        HARMONY_RESULT_FUNCTION_NOT_AVAILABLE = -100,

        /// Command was still running in the background, but not complete yet.
        HARMONY_RESULT_PENDING = -101,
        /// The command timed out.
        HARMONY_RESULT_TIMEOUT = -102,
        /// A user cancel call to a command was executed.
        HARMONY_RESULT_CANCELED = -103,
        /// Filed in Dispatch Pro, no Harmony Function Code..
        HARMONY_RESULT_ACTION_NOT_SUPPORTED = -104,
        /// Local Authentication function is unavailable.
        HARMONY_RESULT_AUTH_NOT_AVAILABLE = -105,

        /* Address Book errors */

        ///<summary>
        /// Could not open database.
        ///</summary>
        HARMONY_RESULT_ADDRESS_DATABASE_OPEN_ERROR = -110,

        ///<summary>
        /// Could not write to database.
        ///</summary>
        HARMONY_RESULT_ADDRESS_DATABASE_WRITE_ERROR = -111,

        ///<summary>
        /// Address Book Server not responding, possibly down.
        ///</summary>
        HARMONY_RESULT_ADDRESS_SERVICE_ERROR = -112,

        ///<summary>
        /// Duplicate entry already exists in address book.
        ///</summary>
        HARMONY_RESULT_ADDRESS_DUPLICATE_ENTRY = -113,

        ///<summary>
        /// Address book database is full.
        ///</summary>
        HARMONY_RESULT_ADDRESS_DATABASE_FULL = -114,

        /// <summary>
        /// Value -115 is skipped, so the address-book codes here are not contiguous; fill no gap
        /// without a matching server code.
        /// </summary>
        HARMONY_RESULT_ADDRESS_MAXENTRIES_ERROR = -116,

        ///<summary>
        /// Address not present in the book.
        ///</summary>
        HARMONY_RESULT_ADDRESS_NOT_PRESENT = -117,

        /// <summary>
        /// SFTP address-book failures use their own block from -120 to -123, separate from the
        /// general address-book codes above.
        /// </summary>
        HARMONY_RESULT_SFTP_ADDRBOOK_ERROR = -120,
        /// <summary>
        /// SFTP address entry lookup failed; compared by value against the server result, so the
        /// number must not change.
        /// </summary>
        HARMONY_RESULT_SFTP_ADDR_NOT_FOUND = -121,
        /// <summary>
        /// SFTP address book has no room for another entry.
        /// </summary>
        HARMONY_RESULT_SFTP_ADDRBOOK_FULL = -122,
        /// <summary>
        /// SFTP address book already holds the same entry.
        /// </summary>
        HARMONY_RESULT_SFTP_ADDRBOOK_DUPLICATE = -123,

        /// <summary>
        /// The second address-book block runs from -130 to -134; a value between -117 and -130 that
        /// is not listed casts to an unnamed enum value.
        /// </summary>
        HARMONY_RESULT_ADDRESS_BADADDR = -130,
        /// <summary>
        /// General address-book failure not covered by a more specific code.
        /// </summary>
        HARMONY_RESULT_ADDRESS_GENERAL_ERROR = -131,
        /// <summary>
        /// Adding an address-book entry failed.
        /// </summary>
        HARMONY_RESULT_ADDRESS_ADD_ERROR = -132,
        /// <summary>
        /// Deleting an address-book entry failed.
        /// </summary>
        HARMONY_RESULT_ADDRESS_DELETE_ERROR = -133,
        /// <summary>
        /// Internal address-book failure on the server side.
        /// </summary>
        HARMONY_RESULT_ADDRESS_INTERNAL_ERROR = -134,

        /* Scan remote controls */

        ///<summary>
        /// Scan destination type is not supported.
        ///</summary>
        HARMONY_RESULT_SCAN_DEST_NOT_SUPPORTED = -200,

        ///<summary>
        /// Scan destination failed, e.g. bad host name, missing directory etc.
        ///</summary>
        HARMONY_RESULT_SCAN_DEST_FAILED = -201,

        ///<summary>
        /// Disk partition is full when setting up a scan job.
        ///</summary>
        HARMONY_RESULT_SCAN_DISK_PARTITION_FULL = -202,

        ///<summary>
        /// Scanner is idle.
        ///</summary>
        HARMONY_RESULT_SCAN_IDLE = -203,

        ///<summary>
        /// Scanner lock acquisition failed.
        ///</summary>
        HARMONY_RESULT_SCAN_INIT_LOCKED = -204,

        /* PrintMe errors */

        /// No id_PrintMe instance is open or active.
        HARMONY_RESULT_PRINTME_NOT_CONNECTED = -300,
        /// Too many DocIDs already outstanding for this session.
        HARMONY_RESULT_PRINTME_SPAM_LIMIT = -301,
        /// The DocID given is not valid for this user.
        HARMONY_RESULT_PRINTME_DOCID_INVALID = -302,
        /// The DocID given has expired and those files were deleted.
        HARMONY_RESULT_PRINTME_DOCID_EXPIRED = -303,
        /// One of the PrinterIDs (0xffff8000 or above) is denied.
        HARMONY_RESULT_PRINTME_PRINTER_DENIED = -304,
        /// The number of requested copies is denied.
        HARMONY_RESULT_PRINTME_COPIES_DENIED = -305,

        ///<summary>
        /// Path to library was not found using the registry.
        ///</summary>
        HARMONY_RESULT_CTP_PATH_NOT_FOUND = -500,

        // Corporate Directory

        ///<summary>
        /// Corp. Dir. LDAP initialization error.
        ///</summary>
        HARMONY_RESULT_CORP_LDAP_INIT_ERROR = -600,

        ///<summary>
        /// Corp. Dir. LDAP bind error.
        ///</summary>
        HARMONY_RESULT_CORP_LDAP_BIND_ERROR = -601,

        ///<summary>
        /// Corp. Dir. encryption error.
        ///</summary>
        HARMONY_RESULT_CORP_ENCRYPTION_ERROR = -602,

        ///<summary>
        /// Corp. Dir. LDAP search error.
        ///</summary>
        HARMONY_RESULT_CORP_LDAP_SEARCH_ERROR = -603,

        ///<summary>
        /// Corp. Dir. Error.
        ///</summary>
        HARMONY_RESULT_CORP_ERROR = -604,

        ///<summary>
        /// Corp. Dir. internal error.
        ///</summary>
        HARMONY_RESULT_CORP_INTERNAL_ERROR = -605,

        ///<summary>
        /// Corp. Dir. host lookup error.
        ///</summary>
        HARMONY_RESULT_CORP_CANNOT_RESOLVE_HOST = -606,

        ///<summary>
        /// Corp. Dir. clock skew error.
        ///</summary>
        HARMONY_RESULT_CORP_CLOCK_SKEW_ERROR = -607,

        ///<summary>
        ///Errors (600-799) Pegged to the corresponding LDAP functions defined - see LDAP.H in the SDK.
        ///</summary>
        HARMONY_RESULT_CORP_LDAP_OPERATIONS_ERROR = -621,
        /// <summary>
        /// The LDAP block keeps gaps, for example -633 is followed by -636, so values map one to
        /// one to server results and must not be renumbered.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_PROTOCOL_ERROR = -622,
        /// <summary>
        /// LDAP search exceeded its time limit.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_TIMELIMIT_EXCEEDED = -623,
        /// <summary>
        /// LDAP search exceeded its size limit.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_SIZELIMIT_EXCEEDED = -624,
        /// <summary>
        /// LDAP compare result; despite the error range it reports an outcome of a compare, not a
        /// failure.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_COMPARE_FALSE = -625,
        /// <summary>
        /// LDAP compare result reporting a match.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_COMPARE_TRUE = -626,
        /// <summary>
        /// Requested LDAP authentication method is not supported.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_AUTH_METHOD_NOT_SUPPORTED = -627,
        HARMONY_RESULT_CORP_LDAP_STRONG_AUTH_REQUIRED = -628,
        /// <summary>
        /// LDAP returned partial results only.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_PARTIAL_RESULTS = -629,
        /// <summary>
        /// LDAP returned a referral instead of a result.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_REFERRAL = -630,
        HARMONY_RESULT_CORP_LDAP_ADMIN_LIMIT_EXCEEDED = -631,
        HARMONY_RESULT_CORP_LDAP_UNAVAILABLE_CRIT_EXTENSION = -632,
        HARMONY_RESULT_CORP_LDAP_CONFIDENTIALITY_REQUIRED = -633,
        /// <summary>
        /// Requested LDAP attribute is not present on the entry.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_NO_SUCH_ATTRIBUTE = -636,
        HARMONY_RESULT_CORP_LDAP_UNDEFINED_TYPE = -637,
        HARMONY_RESULT_CORP_LDAP_INAPPROPRIATE_MATCHING = -638,
        HARMONY_RESULT_CORP_LDAP_CONSTRAINT_VIOLATION = -639,
        HARMONY_RESULT_CORP_LDAP_ATTRIBUTE_OR_VALUE_EXISTS = -640,
        HARMONY_RESULT_CORP_LDAP_INVALID_SYNTAX = -641,
        /// <summary>
        /// Requested LDAP object does not exist.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_NO_SUCH_OBJECT = -652,
        HARMONY_RESULT_CORP_LDAP_ALIAS_PROBLEM = -653,
        HARMONY_RESULT_CORP_LDAP_INVALID_DN_SYNTAX = -654,
        HARMONY_RESULT_CORP_LDAP_IS_LEAF = -655,
        HARMONY_RESULT_CORP_LDAP_ALIAS_DEREF_PROBLEM = -656,
        /// <summary>
        /// Value jumps from -656 to -668 here; the authentication codes start after this gap.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_INAPPROPRIATE_AUTH = -668,
        /// <summary>
        /// LDAP bind was rejected for the given credentials.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_INVALID_CREDENTIALS = -669,
        /// <summary>
        /// Bound account lacks rights for the LDAP operation.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_INSUFFICIENT_RIGHTS = -670,
        /// <summary>
        /// LDAP server reported itself busy; callers may treat it like the general busy result.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_BUSY = -671,
        HARMONY_RESULT_CORP_LDAP_UNAVAILABLE = -672,
        HARMONY_RESULT_CORP_LDAP_UNWILLING_TO_PERFORM = -673,
        HARMONY_RESULT_CORP_LDAP_LOOP_DETECT = -674,
        /// <summary>
        /// Value jumps from -674 to -684; the naming and object-class codes start after this gap.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_NAMING_VIOLATION = -684,
        HARMONY_RESULT_CORP_LDAP_OBJECT_CLASS_VIOLATION = -685,
        HARMONY_RESULT_CORP_LDAP_NOT_ALLOWED_ON_NONLEAF = -686,
        HARMONY_RESULT_CORP_LDAP_NOT_ALLOWED_ON_RDN = -687,
        HARMONY_RESULT_CORP_LDAP_ALREADY_EXISTS = -688,
        HARMONY_RESULT_CORP_LDAP_NO_OBJECT_CLASS_MODS = -689,
        HARMONY_RESULT_CORP_LDAP_RESULTS_TOO_LARGE = -690,
        HARMONY_RESULT_CORP_LDAP_AFFECTS_MULTIPLE_DSAS = -691,
        /// <summary>
        /// Value jumps from -691 to -700; from here on the codes describe client-side LDAP
        /// failures.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_OTHER = -700,
        /// <summary>
        /// LDAP server could not be reached.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_SERVER_DOWN = -701,
        HARMONY_RESULT_CORP_LDAP_LOCAL_ERROR = -702,
        HARMONY_RESULT_CORP_LDAP_ENCODING_ERROR = -703,
        HARMONY_RESULT_CORP_LDAP_DECODING_ERROR = -704,
        /// <summary>
        /// LDAP operation timed out.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_TIMEOUT = -705,
        HARMONY_RESULT_CORP_LDAP_AUTH_UNKNOWN = -706,
        HARMONY_RESULT_CORP_LDAP_FILTER_ERROR = -707,
        HARMONY_RESULT_CORP_LDAP_USER_CANCELLED = -708,
        HARMONY_RESULT_CORP_LDAP_PARAM_ERROR = -709,
        HARMONY_RESULT_CORP_LDAP_NO_MEMORY = -710,
        /// <summary>
        /// Connection to the LDAP server failed.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_CONNECT_ERROR = -711,
        HARMONY_RESULT_CORP_LDAP_NOT_SUPPORTED = -712,
        HARMONY_RESULT_CORP_LDAP_NO_RESULTS_RETURNED = -713,
        HARMONY_RESULT_CORP_LDAP_CONTROL_NOT_FOUND = -714,
        /// <summary>
        /// More LDAP results remain; a result, not necessarily a failure.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_MORE_RESULTS_TO_RETURN = -715,
        HARMONY_RESULT_CORP_LDAP_CLIENT_LOOP = -716,
        /// <summary>
        /// Last LDAP code; the MFP block starts at -800, leaving -718 to -799 unnamed.
        /// </summary>
        HARMONY_RESULT_CORP_LDAP_REFERRAL_LIMIT_EXCEEDED = -717,

        /* MFP errors */

        ///<summary>
        /// MFP XML is invalid.
        ///</summary>
        HARMONY_RESULT_MFP_XML_INVALID = -800,

        ///<summary>
        /// MFP XML parsing failed.
        ///</summary>
        HARMONY_RESULT_MFP_XML_PARSE_FAILED = -801,

        ///<summary>
        /// MFP Attribute set failed.
        ///</summary>
        HARMONY_RESULT_MFP_ATTR_SET_FAILED = -802,

        ///<summary>
        /// MFP Job request failed.
        ///</summary>
        HARMONY_RESULT_MFP_INITIATE_FAILED = -803,

        ///<summary>
        /// MFP Pause print failed.
        ///</summary>
        HARMONY_RESULT_MFP_PAUSE_PRINT_FAILED = -804,

        ///<summary>
        /// MFP Resume print failed.
        ///</summary>
        HARMONY_RESULT_MFP_RESUME_PRINT_FAILED = -805,

        ///<summary>
        /// MFP Pause copy failed.
        ///</summary>
        HARMONY_RESULT_MFP_PAUSE_COPY_FAILED = -806,

        ///<summary>
        /// MFP Resume copy failed.
        ///</summary>
        HARMONY_RESULT_MFP_RESUME_COPY_FAILED = -807,

        ///<summary>
        /// MFP End job failed.
        ///</summary>
        HARMONY_RESULT_MFP_END_JOB_FAILED = -808,

        ///<summary>
        /// MFP Cancel copy failed.
        ///</summary>
        HARMONY_RESULT_MFP_CANCEL_COPY_FAILED = -809,

        ///<summary>
        /// MFP Invalid configure setting.
        ///</summary>
        HARMONY_RESULT_MFP_INVALID_SETTING_NAME = -810,

        ///<summary>
        /// MFP Diags verification failed.
        ///</summary>
        HARMONY_RESULT_MFP_DIAGS_FAILED = -811,

        // Printer Server

        ///<summary>
        /// Printer Server - Can't access IPX frame interface.
        ///</summary>
        HARMONY_RESULT_PSERVER_NO_IPX_FRAMES = -900,

        ///<summary>
        /// Printer Server - Can't access IPX frame type.
        ///</summary>
        HARMONY_RESULT_PSERVER_BIND_FRAMES_FAILED = -901,

        ///<summary>
        /// Printer Server - Can't load the required support libraries.
        ///</summary>
        HARMONY_RESULT_PSERVER_LOAD_LIBS_FAILED = -902,

        ///<summary>
        /// Printer Server - Account restricted.
        ///</summary>
        HARMONY_RESULT_PSERVER_AUTH_ACCOUNT_RESTRICTED = -903,

        ///<summary>
        /// Printer Server - Account disabled.
        ///</summary>
        HARMONY_RESULT_PSERVER_AUTH_ACCOUNT_DISABLED = -904,

        ///<summary>
        /// Printer Server - Password expired.
        ///</summary>
        HARMONY_RESULT_PSERVER_AUTH_PASSWORD_EXPIRED = -905,

        ///<summary>
        /// Printer Server - No password match.
        ///</summary>
        HARMONY_RESULT_PSERVER_AUTH_BAD_PASSWORD = -906,

        ///<summary>
        /// Printer Server - Account has expired.
        ///</summary>
        HARMONY_RESULT_PSERVER_AUTH_ACCOUNT_EXPIRED = -907,

        ///<summary>
        /// Printer Server - General auth failure, not any of the above.
        ///</summary>
        HARMONY_RESULT_PSERVER_AUTH_FAILED = -908,

        ///<summary>
        /// Printer Server - Auth server can't find the account object.
        ///</summary>
        HARMONY_RESULT_PSERVER_AUTH_NO_SUCH_OBJECT = -909,

        ///<summary>
        /// Printer Server - Can't identify that file server by IPX NW name.
        ///</summary>
        HARMONY_RESULT_PSERVER_UNKNOWN_FILE_SERVER = -910,

        ///<summary>
        /// Printer Server - Invalid printer-server type specification.
        ///</summary>
        HARMONY_RESULT_PSERVER_INVALID_CONNECTION_TYPE = -911,

        ///<summary>
        /// Printer Server - Can't attach to that tree.
        ///</summary>
        HARMONY_RESULT_PSERVER_INVALID_TREE = -912,

        ///<summary>
        /// Printer Server - Printer not found.
        ///</summary>
        HARMONY_RESULT_PSERVER_NO_SUCH_OBJECT = -909,

        ///<summary>
        /// Printer Server - Not logged-on to required file server.
        ///</summary>
        HARMONY_RESULT_PSERVER_NOT_LOGGED_IN = -914,

        /* Local Authentication errors */

        ///<summary>
        /// Item already exists in locally authenticated member database.
        ///</summary>
        HARMONY_RESULT_AUTH_ITEM_EXISTS = -1000,

        ///<summary>
        /// Locally authenticated member doesn't exist.
        ///</summary>
        FIERY_INVALID_USERNAME_OR_PASSWORD = -1001,

        ///<summary>
        /// Invalid authentication locally authenticated member type.
        ///</summary>
        HARMONY_RESULT_AUTH_INVALID_TYPE = -1002,

        ///<summary>
        /// Negotiated locally authenticated member authentication is not supported.
        ///</summary>
        HARMONY_RESULT_AUTH_USER_AUTH_NOT_SUPPORTED = -1003,

        /* Certificate Management errors */
        ///<summary>
        /// Certificate ID does not exist.
        ///</summary>
        HARMONY_RESULT_CERT_INVALID_ID = -1101,

        ///<summary>
        /// Invalid use for Certificate (see kCERT_USE_XXX).
        ///</summary>
        HARMONY_RESULT_CERT_INVALID_USAGE = -1102,

        ///<summary>
        /// Invalid scope for Certificate (see kCERT_USE_XXX).
        ///</summary>
        HARMONY_RESULT_CERT_INVALID_SCOPE = -1103,

        ///<summary>
        /// Can not access certificate.
        ///</summary>
        HARMONY_RESULT_CERT_INVALID_CERTIFICATE = -1104,

        ///<summary>
        /// Can not access private key.
        ///</summary>
        HARMONY_RESULT_CERT_INVALID_PRIVKEY = -1105,

        /// Certificate currently in use
        HARMONY_RESULT_CERT_IN_USE = -1106,

        /* PCAT Server errors */

        ///<summary> 
        /// PCAT unspecified error.
        /// </summary> 
        HARMONY_RESULT_PCAT_ERROR = -1200,
        ///<summary>
        /// PCAT engine error.
        /// </summary>
        HARMONY_RESULT_PCAT_ENG_ERROR = -1201,
        ///<summary>
        /// PCAT timeout to enter password.
        /// </summary> 
        HARMONY_RESULT_PCAT_TIMEOUT = -1202,
        ///<summary> 
        /// PCAT invalid engine ID.
        /// </summary> 
        HARMONY_RESULT_PCAT_EID_ERROR = -1203,
        ///<summary> 
        /// PCAT invalid engine name.
        /// </summary> 
        HARMONY_RESULT_PCAT_ENAME_ERR = -1204,
    }
}
