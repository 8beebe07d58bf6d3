/*
 * Holds the settings for one data-import connection as plain auto-properties with no behavior of
 * their own: path, credentials, server address and port, domain, database and source type, and
 * delimiter and header options.
 */
using System;

namespace DalvoZa.Common
{
    /// <summary>Object represents the database connection basic details</summary>
    public class DBUtilityConnectionEntity
    {
        [Trim]
        public string ConnectionPath { get; set; }

        public bool IsHttpsEnabled { get; set; }

        [Trim]
        public string LoginID { get; set; }

        /// <summary>Key for Database Password.</summary>
        [Trim]
        public string LoginPassword { get; set; }

        [Trim]
        public string IPAddress { get; set; }

        [Trim]
        public string Port { get; set; }

        [Trim]
        public string Domain { get; set; }

        [Trim]
        public string UploadUsersToDevice { get; set; }

        [Trim]
        public string LogDumpPath { get; set; }

        [Trim]
        public string DBServerType { get; set; }

        /// <summary>Key for Database Name.</summary>
        [Trim]
        public string DBName { get; set; }

        [Trim]
        public string ImportSourceType { get; set; }

        [Trim]
        public string DBConnType { get; set; }

        [Trim]
        public string DelimiterType { get; set; }

        [Trim]
        public string CustomDelimiter { get; set; }

        [Trim]
        public string ColumnHeader { get; set; }

        /// <summary>
        /// Data and the five properties after it are typed object and carry no [Trim] attribute, so
        /// any value, null included, is stored as given.
        /// </summary>
        public object Data { get; set; }

        public object LastExecutionReference { get; set; }

        public object JobTypeFilter { get; set; }

        public object FileName { get; set; }

        public object PullSQLStatement { get; set; }

        public object DeviceName { get; set; }        
    }
}
