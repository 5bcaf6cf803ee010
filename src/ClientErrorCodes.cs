/*
 * Defines one integer result-code enumeration whose values are split into bands by sign and size.
 * Failure groups are negative and success, status and warning codes are zero or positive. Each
 * group starts at a round base value and rises by one per member, so a number alone shows which
 * group it belongs to. The file holds only these values and no logic.
 */
namespace SEP
{
    #region ErrorCodes
    /// <summary>
    /// The enum has no access modifier, so it is internal to its assembly, and it names no base
    /// type, so its values are int. Several names share 0, and .NET does not fix which of them
    /// Enum.ToString or Enum.GetName returns for such a value. An int cast to this type keeps its
    /// value even when no member has it.
    /// </summary>
    enum ClientErrorCodes
    {
        /// <summary>
        /// The general failure group starts at -100000 and rises by one per member, with no gaps,
        /// up to SM_FAILED_UNKNOWN at -99878, giving 123 values. For example, SM_FAILED_HANDSHAKE
        /// is the fifth entry, so it is -100000 + 4 = -99996.
        /// </summary>
        SM_FAILED = -100000,
        SM_FAILED_CONFIGURATION_NOT_ACCESSABLE = -99999,
        SM_FAILED_NOT_CONFIGURED = -99998,
        SM_FAILED_CANT_INITIALIZE_WIN_SOCKETS = -99997,
        SM_FAILED_HANDSHAKE = -99996,
        SM_FAILED_NO_SSL_MANAGER = -99995,
        SM_FAILED_CONNECTION = -99994,
        SM_FAILED_XML_DOCUMENT_CREATION = -99993,
        SM_FAILED_XML_DOCUMENT_PARSING = -99992,
        SM_FAILED_XML_DOCUMENT_INVALID_STRUCTURE = -99991,
        SM_FAILED_RECIEVE_ERROR = -99990,
        SM_FAILED_INVALID_LOGIN = -99989,
        SM_FAILED_TO_CONNECT = -99988,
        SM_FAILED_CANCELED_BY_USER = -99987,
        SM_FAILED_MAX_LOGIN_ATTEMPTS_REACHED = -99986,
        SM_FAILED_NOT_ACCESSABLE = -99985,
        SM_FAILED_DATABASE_NOT_INITED = -99984,
        SM_FAILED_INVALID_RESPONSE_CODE = -99983,
        SM_FAILED_INVALID_SEQUENCE = -99982,
        SM_FAILED_MY_ACCOUNTS_NOT_ACCESSABLE = -99981,
        SM_FAILED_SETTINGS_NOT_APPLIED_DUE_TO_SERVER_CHANGES = -99980,
        SM_FAILED_CONNECTION_SERVER_NOT_REACHABLE = -99979,
        SM_FAILED_CONNECTION_TEMPORARY_LOCKED = -99978,
        SM_FAILED_SERVER_ERROR_CODE = -99977,
        SM_FAILED_NO_DESTINATION_BUFFER_PTR = -99976,
        SM_FAILED_DESTINATION_BUFFER_PTR_NOT_INITIALIZED = -99975,
        SM_FAILED_COMMUNICATION_FAILED = -99974,
        SM_FAILED_NO_CONNECTION = -99973,
        SM_FAILED_INVALID_URL = -99972,
        SM_FAILED_UNSECURE_CONNECTION_NOT_HTTPS = -99971,
        SM_FAILED_LICENSE_REQUIRED_FOR_AUTHENTICATION_ERROR = -99970,
        SM_FAILED_TO_CREATE_XML_COM_OBJECT = -99969,
        SM_FAILED_TO_PARSE_XML = -99968,
        SM_FAILED_NONCE_NOT_RETRIEVED_FROM_SERVER = -99967,
        SM_FAILED_LICENSE_NOT_ACTIVE = -99966,
        SM_FAILED_LOG_REFUSED = -99965,
        SM_FAILED_RESPONSE_CODE_MISSING = -99964,
        SM_FAILED_TO_REGISTER = -99963,
        SM_FAILED_LICENSEKEY_MISSING = -99962,
        SM_FAILED_LICENSEKEY_COMPANY_MISSING = -99961,
        SM_FAILED_LICENSE_ACCOUNT_NOT_SPECIFIED = -99960,
        SM_FAILED_SERVER_DID_NOT_ACCEPT_AUTHENTICATION_HASH = -99959,
        SM_FAILED_NOT_CONNECTED = -99958,
        SM_FAILED_SERVER_ERROR = -99957,
        SM_FAILED_SERVER_DID_NOT_PROVIDE_COMPLETE_SET_OF_DATA = -99956,
        SM_FAILED_SERVER_RETURNED_INVALID_LICENSE = -99955,
        SM_FAILED_SERVER_REQUESTS_MORE_INFO_REQUIRED = -99954,
        SM_FAILED_SEM_SERVER_NOT_POLICY_DATABASE = -99953,
        SM_FAILED_SEM_SERVER_SSL_CONNECTION_CLOSED = -99952,
        SM_FAILED_SEM_SERVER_SSL_READ_ERROR = -99951,
        SM_FAILED_UNDEFINED = -99950,
        SM_FAILED_NOT_PROCESSED = -99949,
        SM_FAILED_NULL_VALUE_DETECTED = -99948,
        SM_FAILED_TYPE_UNDEFINED = -99947,
        SM_FAILED_VALUE_CONVERSION = -99946,
        SM_FAILED_INVALID_PROTOCOL = -99945,
        SM_FAILED_SERVICE_NOT_LICENSED = -99944,
        SM_FAILED_SERVICE_NOT_INSTALLED = -99943,
        SM_FAILED_UNKNOWN_SERVICE = -99942,
        SM_FAILED_MISSING_DEPENDENCY = -99941,
        SM_FAILED_ACCESS_DENIED = -99940,
        SM_FAILED_TO_AUTHENTICATE = -99939,
        SM_FAILED_WHILE_PROCESSING_INSTALLER_LICENSE_DATA = -99938,
        SM_FAILED_WHILE_PROCESSING_INSTALLER_DATA = -99937,
        SM_FAILED_INVALID_TARGETS = -99936,
        SM_FAILED_INVALID_FILE_STRUCTURE = -99935,
        SM_FAILED_NEED_UPDATE_INVALID_VERSION = -99934,
        SM_FAILED_CONTENT_MISSING = -99933,
        SM_FAILED_UNABLE_TO_DELETE_FILE = -99932,
        SM_FAILED_ACCESS_DENIED_TIMELOCK = -99931,
        SM_FAILED_RESOURCE_NOT_FOUND = -99930,
        SM_FAILED_CANNOT_WRITE_TO_REGISTRY = -99929,
        SM_FAILED_NOT_IMPLEMENTED = -99928,
        SM_FAILED_UNABLE_TO_CREATE_STD_EXE = -99927,
        SM_FAILED_NO_ENTRIES = -99926,
        SM_FAILED_PWD_POLICY_MINCHARS = -99925,
        SM_FAILED_PWD_POLICY_UCASE = -99924,
        SM_FAILED_PWD_POLICY_LCASE = -99923,
        SM_FAILED_PWD_POLICY_DIGITS = -99922,
        SM_FAILED_PWD_POLICY_SPECIAL = -99921,

        /// <summary>
        /// The blank line does not break the numbering: this entry takes -99920, one above
        /// SM_FAILED_PWD_POLICY_SPECIAL at -99921.
        /// </summary>
        SM_FAILED_FILE_EXISTED = -99920,
        SM_FAILED_UNKNOWN_PROTECTION_METHOD = -99919,

        SM_FAILED_NO_CONTEXT = -99918,
        SM_FAILED_NO_SECURITY_MANAGER = -99917,
        SM_FAILED_FILE_EXCEPTION = -99916,
        SM_FAILED_CANNOT_CONNECT_TO_CORE = -99915,
        SM_FAILED_MISSING_PARAMETER = -99914,
        SM_FAILED_ARCHIVE_NOT_FOUND = -99913,
        SM_FAILED_PATH_NOT_FOUND = -99912,
        SM_FAILED_NOT_FOUND = -99911,
        SM_FAILED_NOT_LICENSED = -99910,
        SM_FAILED_SKIPPED_BY_USER = -99909,
        SM_FAILED_KEY_NOT_FOUND = -99908,
        SM_FAILED_DYNAMIC_KEY_NOT_FOUND = -99907,
        SM_FAILED_NO_DYNAMIC_KEYS_EXISTING = -99906,
        SM_FAILED_NO_MATCH = -99905,
        SM_FAILED_CANNOT_REACH_SECURITY_LIST = -99904,
        SM_FAILED_MAX_SIZE_SEMX_TRIAL_VERSION_REACHED = -99903,
        SM_FAILED_MAX_PASS_LENGTH_SEMX_TRIAL_VERSION_REACHED = -99902,
        SM_FAILED_NO_RECIPIENTS = -99901,
        SM_FAILED_WHILE_CREATING_ATTACHMENTS = -99900,
        SM_FAILED_WHILE_FOLDING_ARCHIVE = -99899,
        SM_FAILED_UNSUPPORTED_TYPE = -99898,
        SM_FAILED_NO_SECURITY_GROUPS_SELECTED = -99897,
        SM_FAILED_BUSY = -99896,
        SM_FAILED_UNKNOWN_SECURED_FILE_TYPE_NOT_SEMF = -99895,
        SM_FAILED_SECURED_FILE_TYPE_NOT_ALLOWED_FOLDER_WITHIN_SEMF = -99894,
        SM_FAILED_UNKNOWN_ORIGINAL_EXE_TYPE = -99893,
        SM_FAILED_SOURCE_NOT_FOUND = -99892,
        SM_FAILED_INVALID_SOURCE_PATH = -99891,
        SM_FAILED_UNKNOWN_DB = -99890,
        SM_FAILED_UNKNOWN_DESTINATION = -99889,
        SM_FAILED_USB_DEVICE_NOT_CONNECTED = -99888,
        SM_FAILED_CANNOT_READ_FROM_DB = -99887,
        SM_FAILED_CANNOT_COPY_FILE = -99886,
        SM_FAILED_CANNOT_CREATE_DIR = -99885,
        SM_FAILED_EXCEPTION_WHILE_BACKING_UP_FILES = -99884,
        SM_FAILED_EXCEPTION_WHILE_CLEARING_USB_CONTENT = -99883,
        SM_FAILED_EXCEPTION_WHILE_MOVING_FILE = -99882,
        SM_FAILED_EXCEPTION_WHILE_COPYING_FILE = -99881,
        SM_FAILED_NOT_ENOUGH_DISK_SPACE = -99880,
        SM_FAILED_TO_CREATE_FILE = -99879,
        /// <summary>
        /// This is the last general failure. A new one would take -99877, well below the password
        /// group's base of -50000. Reusing a listed value would silently make two names equal.
        /// </summary>
        SM_FAILED_UNKNOWN = -99878,

        /// <summary>
        /// The password group runs from -50000 to -49982, which is 19 values. The password entry
        /// and status codes further down are positive, from 25000, so the sign alone separates this
        /// group's failures from those states.
        /// </summary>
        SM_PASSWORD_SERVICE_ERROR = -50000,
        SM_PASSWORD_LOGON_SYSTEM_ERROR = -49999,
        SM_PASSWORD_STATUS_MEMORY_STORAGE_ERROR = -49998,
        SM_PASSWORD_STATUS_INVALID_OLD_PASSWORD = -49997,
        SM_PASSWORD_STATUS_NO_MASTER_CREATED = -49996,
        SM_PASSWORD_STATUS_NO_MASTER_EDITION = -49995,
        SM_PASSWORD_STATUS_NO_PRIVATE_PASSWORD_EDITION = -49994,
        SM_PASSWORD_STATUS_PRIVATE_PASSWORD_NOT_ACCESSABLE = -49993,
        SM_PASSWORD_STATUS_MASTER_PASSWORD_NOT_ACCESSABLE = -49992,
        SM_PASSWORD_STATUS_FAILED_TO_STORE_PRIVATE_PASSWORD = -49991,
        SM_PASSWORD_STATUS_FAILED_TO_STORE_MASTER_PASSWORD = -49990,
        SM_PASSWORD_STATUS_FAILED_PRIVATE_PASSWORD_MISSING = -49989,
        SM_PASSWORD_INVALID_ENTRY = -49988,
        SM_PASSWORD_TO_MANY_RETRIES = -49987,
        SM_PASSWORD_BLOCKED = -49986,
        SM_PASSWORD_ENTRY_CANCELED = -49985,
        SM_PASSWORD_FAILED_OLD_PASSWORD_NOT_FOUND = -49984,
        SM_PASSWORD_STATUS_FAILED_MASTER_PASSWORD_MISSING = -49983,
        SM_PASSWORD_STATUS_ACCESS_DENIED = -49982,

        /// <summary>
        /// This group has its base at -40000, and five more members count up to -39995.
        /// </summary>
        SM_FC_FAILED = -40000,
        SM_FC_FAILED_UNSUPPORTED_VERSION = -39999,
        SM_FC_FAILED_INVALID_HEADER = -39998,
        SM_FC_FAILED_MISSING_ENTRYPOINT = -39997,
        SM_FC_FAILED_INVALID_ARCHIVE = -39996,
        SM_FC_FAILED_UNKNOWN_ARCHIVE_TYPE = -39995,

        /// <summary>
        /// The database group has two bases: the fatal code sits alone at -20000, and SMDB_ERROR at
        /// -10000 is followed by members rising from -9999 to -9985. SMDB_TIMEOUT and SMDB_NO_TAGS
        /// lack the ERROR prefix but are still negative and numbered in this run.
        /// </summary>
        SMDB_ERROR_FATAL = -20000,
        SMDB_ERROR = -10000,
        SMDB_ERROR_UNKNOWN_TAG = -9999,
        SMDB_ERROR_DB_CANNOT_CREATE = -9998,
        SMDB_ERROR_DB_DOES_NOT_EXIST = -9997,
        SMDB_ERROR_DB_NO_PATH = -9996,
        SMDB_ERROR_MEMORYALLOC_RETREIVETAGSDB = -9995,
        SMDB_ERROR_UNKNOWN_CHILD_DEPTH = -9994,
        SMDB_ERROR_FAILED_TO_ENCRYPT = -9993,
        SMDB_ERROR_FAILED_TO_DECRYPT = -9992,
        SMDB_ERROR_FAILED_ACCESS_DENIED = -9991,
        SMDB_ERROR_FAILED_NO_CALLBACK_DEFINED = -9990,
        SMDB_ERROR_INVALID_TOKEN = -9989,
        SMDB_ERROR_FAILED_TO_SET_KEYS = -9988,
        SMDB_TIMEOUT = -9987,
        SMDB_NO_TAGS = -9986,
        SMDB_ERROR_CANNOT_ADD_NEW_COLUMNS_TO_TABLE = -9985,

        /// <summary>
        /// The tag failure group runs from -9000 up to -8996, leaving -8995 through -1 unused
        /// before zero.
        /// </summary>
        SM_TAG_FAILED = -9000,
        SM_TAG_FAILED_TO_DECRYPT = -8999,
        SM_TAG_FAILED_TO_ENCRYPT = -8998,
        SM_TAG_FAILED_TO_DECOMPRESS = -8997,
        SM_TAG_FAILED_TO_COMPRESS = -8996,

        /// <summary>
        /// Five names, one per group, all equal 0. They compare equal to each other and to a zeroed
        /// int, so a test such as code == SM_SUCCESS also matches SMDB_SUCCESS, SM_TAG_SUCCESS and
        /// SM_PASSWORD_VALID_KEY_ENTRY.
        /// </summary>
        SM_SUCCESS = 0,
        SMDB_SUCCESS = 0,
        SM_FC_SUCCESS = 0,
        SM_PASSWORD_VALID_KEY_ENTRY = 0,
        SM_TAG_SUCCESS = 0,
        
        /// <summary>
        /// General success codes count from 1 to 21 with no gaps. A test for exactly 0 rejects them
        /// even though their names read as success, while a test for a non-negative value accepts
        /// them.
        /// </summary>
        SM_SUCCESS_INHERIT_POLICY = 1,
        SM_SUCCESS_SEM_SERVER_SSL_ALREADY_INITED = 2,
        SM_SUCCESS_VALUE_DONT_EXIST = 3,
        SM_SUCCESS_NO_CHANGES = 4,
        SM_SUCCESS_REGISTRATION_FOR_INTERNAL_ONLY = 5,
        SM_SUCCESS_CONNECTED = 6,
        SM_SUCCESS_REGISTERED_UPDATED_LICENSE = 7,
        SM_SUCCESS_LICENSE_ACTIVE = 8,
        SM_SUCCESS_LOG_SENT_SUCCESSFULLY = 9,
        SM_SUCCESS_SERVER_ACCEPTED_AUTHENTICATION_HASH = 10,
        SM_SUCCESS_LICENSED = 11,
        /// <summary>
        /// SM_SUCCESS_NOT_IMPLEMENTED (12) and SM_FAILED_NOT_IMPLEMENTED (-99928) are different
        /// values; the sign, not the shared suffix, places each on the success or failure side.
        /// </summary>
        SM_SUCCESS_NOT_IMPLEMENTED = 12,
        SM_SUCCESS_NOT_DEFINED = 13,
        SM_SUCCESS_NEW_DATABASE_CREATED = 14,
        SM_SUCCESS_DATABASE_EXISTED = 15,
        SM_SUCCESS_ALREADY_DEFINED = 16,
        SM_SUCCESS_NOT_LOADED_IS_IDENTICAL = 17,
        SM_SUCCESS_DID_NOT_EXIST_ON_SERVER = 18,
        SM_SUCCESS_ALREADY_INITED = 19,
        SM_SUCCESS_FOLDER_OPENED = 20,
        SM_SUCCESS_DATABASE_EXISTED_DATABASE_UPDATED = 21,

        /// <summary>
        /// Tag success codes run from 10000 to 10005, far from the tag failure band near -9000.
        /// </summary>
        SM_TAG_SUCCESS_ALREADY_DECRYPTED = 10000,
        SM_TAG_SUCCESS_ALREADY_ENCRYPTED = 10001,
        SM_TAG_SUCCESS_ALREADY_COMPRESSED = 10002,
        SM_TAG_SUCCESS_ALREADY_DECOMPRESSED = 10003,
        SM_TAG_SUCCESS_NO_VALUE = 10004,
        SM_TAG_SUCCESS_DELETED = 10005,

        /// <summary>
        /// Password entry and status codes run from 25000 to 25010 without gaps. They are positive
        /// even where the name, as with SM_PASSWORD_STATUS_NO_INSTALLER_DATA, describes something
        /// absent, so a test for a non-negative value passes them too.
        /// </summary>
        SM_PASSWORD_PRIVATE_KEY_ENTRY = 25000,
        SM_PASSWORD_MASTER_KEY_ENTRY = 25001,
        SM_PASSWORD_STATUS_NO_INSTALLER_DATA = 25002,
        SM_PASSWORD_STORED_KEYS_ENTRY = 25003,
        SM_PASSWORD_STATUS_PRIVATE_PASSWORD_EXISTS = 25004,
        SM_PASSWORD_STATUS_PRIVATE_PASSWORD_ADDED = 25005,
        SM_PASSWORD_STATUS_MASTER_PASSWORD_EXISTS = 25006,
        SM_PASSWORD_STATUS_MASTER_CHANGED_BY_SEM_SERVER = 25007,
        SM_PASSWORD_STATUS_MASTER_PASSWORD_CHANGED_BY_INSTALLER = 25008,
        SM_PASSWORD_STATUS_REOPENED = 25009,
        SM_PASSWORD_STATUS_MASTER_PASSWORD_ADDED = 25010,

        /// <summary>
        /// Database success codes run from 30000 to 30002, apart from SMDB_SUCCESS at 0.
        /// </summary>
        SMDB_SUCCESS_IGNORED = 30000,
        SMDB_SUCCESS_DB_EXIST = 30001,
        SMDB_SUCCESS_DB_NEW = 30002,


        /// <summary>
        /// The warning band starts at 100000, above every other positive value, the highest being
        /// 30002. A test of value &gt;= 100000 therefore picks out exactly these three members.
        /// </summary>
        SM_WARNING = 100000,
        SM_WARNING_SEM_SERVER_NOT_CONNECTED = 100001,
        SM_WARNING_INVALID_TARGETS_EXISTS = 100002,

    }

    #endregion
}
