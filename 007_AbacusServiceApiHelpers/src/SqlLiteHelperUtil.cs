/*
 * Runs SQLite commands against one local database file, opening a new connection for each call.
 * Each execute call holds a single static lock for its whole duration, so statements from
 * different threads of the process run one at a time. The Instance property creates the singleton
 * on first use: it builds the connection string from GetDBFilePath and has DBStructure create the
 * database when the file is missing or fails validation. Each public Execute method takes a flat
 * name/value parameter array, which createParameters turns into provider parameters, and hands the
 * open command or reader to a delegate that produces the result. ClearDB archives the current file
 * under a tick-stamped name and creates an empty database at the original path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DalvoZa.LogManagement;
using System.Data.SQLite;
using DalvoZa.Common;

namespace Abacus.ServiceApi.Helpers
{
    class SqlLiteHelperUtil
    {
        /// <summary>
        /// Serialises singleton creation, the file swap in ClearDB and every Execute call, so
        /// ClearDB cannot rename the file while another thread of this process is running a command
        /// on it.
        /// </summary>
        private static readonly object padlock = new Object();
        /// <summary>
        /// Set once by Instance right after construction and used to create connections, commands
        /// and parameters.
        /// </summary>
        private DbProviderFactory _factory;
        /// <summary>
        /// ClearDB keeps this string unchanged; it still names the path where the replacement file
        /// is created, so later commands open the new file.
        /// </summary>
        private String _connectionString;

        private static SqlLiteHelperUtil _instance;
        /// <summary>
        /// Creates the database and the singleton on first access. If CreateDB fails, the exception
        /// leaves _instance null, so the next access tries again.
        /// </summary>
        public static SqlLiteHelperUtil Instance
        {
            get
            {
                lock (padlock)
                {
                    if (_instance == null)
                    {
                        var dbFilePath = GetDBFilePath();
                        var connectionString = CreateSQLiteConnectionString(dbFilePath, null);

                        // A missing file, or one that DBStructure.ValidateDB rejects, is passed to
                        // CreateDB; an existing file that validates is used as it is.
                        if (!File.Exists(dbFilePath) || !DBStructure.ValidateDB(connectionString))
                        {
                            if (!DBStructure.CreateDB(connectionString))
                            {
                                throw new Exception("System.Data.Sqllite Unable to create database.");
                            }
                            LogHelper.LogInformation("Sqllite DB created Successfully");
                        }

                        _instance = new SqlLiteHelperUtil();
                        _instance._factory = new System.Data.SQLite.SQLiteFactory();
                        _instance._connectionString = connectionString;
                    }
                }

                return _instance;
            }
        }
        /// <summary>
        /// Returns true after the swap and false when no database file exists, in which case
        /// nothing changes. Renaming instead of deleting keeps the old data as
        /// AbacusDumpEx_&lt;ticks&gt;.db next to the new file.
        /// </summary>
        public bool ClearDB()
        {
            try
            {
                var dbCreated = false;
                lock (padlock)
                {
                    string dumpDbPath = GetDBFilePath();
                    string dumpDbDir = Path.GetDirectoryName(dumpDbPath);

                    if (File.Exists(dumpDbPath))
                    {
                        // The archive name carries the current tick count, so clears at different
                        // times do not overwrite earlier archives.
                        string dbbInstance = Path.Combine(dumpDbDir, string.Format("AbacusDumpEx_{0}.db", System.DateTime.Now.Ticks));
                        File.Move(dumpDbPath, dbbInstance);
                        dbCreated = DBStructure.CreateDB(CreateSQLiteConnectionString(dumpDbPath, null));
                        if (!dbCreated)
                        {
                            throw new Exception("System.Data.Sqllite Unable to create database after clear.");
                        }
                        LogHelper.LogInformation("Sqllite new DB created Successfully after clear.");
                    }
                    return dbCreated;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region Execute DataReader
        /// <summary>
        /// Maps each row with objectDeserializer and returns the list. No rows gives an empty list
        /// rather than null, because the null that safeDeserializeObjects reports for no rows is
        /// replaced here. The deserializer must read everything it needs before it returns, because
        /// the reader is closed straight afterwards.
        /// </summary>
        public IReadOnlyList<T> ExecuteQueryNProcessDataReader<T>(Func<IDataReader, T> objectDeserializer, String statementOrSP,
            CommandType commandType, params Object[] parameters)
        {
            IReadOnlyList<T> collectionResult = null;
            lock (padlock)
            {
                executeQueryNProcessDataReader
                (
                    x => { collectionResult = safeDeserializeObjects(x, objectDeserializer); },
                    statementOrSP,
                    commandType,
                    parameters
                );

                if (collectionResult == null) return new List<T>();
            }

            return collectionResult;
        }
        #endregion

        /// <summary>
        /// Returns true only when the statement affected at least one row, so an UPDATE or DELETE
        /// that matches nothing yields false without an error.
        /// </summary>
        public bool ExecuteNonQuery(String statementOrSP, CommandType commandType, params Object[] parameters)
        {
            lock (padlock)
            {
                var isSuccessful = false;
                executeNonQuery(statementOrSP, commandType,
                                x =>
                                {
                                    isSuccessful = x.ExecuteNonQuery() > 0;
                                },
                                parameters);
                return isSuccessful;
            }
        }
        /// <summary>
        /// Returns the provider's ExecuteScalar result: the first column of the first row.
        /// </summary>
        public Object ExecuteScalar(String statementOrSP, CommandType commandType, params Object[] parameters)
        {
            lock (padlock)
            {
                Object result = null;
                executeNonQuery(statementOrSP, commandType, x => { result = x.ExecuteScalar(); }, parameters);
                return result;
            }
        }

        /// <summary>
        /// Loads every result set into DataTables but returns only the first one, or null when none
        /// was loaded.
        /// </summary>
        public DataTable ExecuteQueryNGetDataTable(String statementOrSP, CommandType commandType, params Object[] parameters)
        {
            IReadOnlyList<DataTable> collectionResult = null;
            lock (padlock)
            {
                executeQueryNProcessDataReader
                (
                    x => { collectionResult = deserializeDataTables(x); },
                    statementOrSP,
                    commandType,
                    parameters
                );
                if (collectionResult != null && collectionResult.Count > 0)
                    return collectionResult[0];
            }

            return null;
        }

        /// <summary>
        /// Returns a DataSet, comprised of DataTables.
        /// </summary>
        /// <param name="tableNames">Name of the tables(from database) to be returned
        /// with in DataSet</param>
        /// <returns>A DataSet, containing the supplied tables in the same sequence.
        /// First table is DataSet.Tables[0] and so on.
        /// </returns>
        public DataSet ExecuteQueryNGetDataSet(String statementOrSP, CommandType commandType, String[] tableNames, params Object[] parameters)
        {
            DataSet ds = null;
            lock (padlock)
            {
                executeQueryNProcessDataReader
                (
                    x => { ds = deserializeDataSet(x, tableNames); },
                    statementOrSP,
                    commandType,
                    parameters
                );
            }

            return ds;
        }

        /// <summary>
        /// Builds a readable form of a command for diagnostics: the statement followed by the
        /// parameter values, each quoted and separated by commas. For values 3 and null this gives
        /// "stmt '3','NULL'"; a DBNull value prints as '' because its ToString is empty.
        /// </summary>
        public string GetSqlCommand(String statementOrSPName, CommandType commandType, params DbParameter[] sqlParams)
        {

            string sqlParamsString = "";
            if (sqlParams != null)
            {
                int i = 0;
                foreach (DbParameter dbp in sqlParams)
                {

                    string comma = ((i++) > 0 ? "," : "");
                    sqlParamsString += string.Format("{0}'{1}'", comma, dbp.Value == null ? "NULL" : dbp.Value.ToString());

                }
            }

            return string.Format("{0} {1}", statementOrSPName, sqlParamsString);
        }

        /// <summary>
        /// Places the database in a DumpFiles subfolder of the folder returned by
        /// RegistrySettingsReader.GetTempFolderPath(). The subfolder is created here if absent, so
        /// callers can open or create the file at once.
        /// </summary>
        public static string GetDBFilePath()
        {
            string directory = Path.Combine(RegistrySettingsReader.GetTempFolderPath(), "DumpFiles");
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            return Path.Combine(directory, "AbacusDumpEx.db");
        }

        /// <summary>
        /// The password is set only when it is non-null; both callers in this class pass null.
        /// </summary>
        private static string CreateSQLiteConnectionString(string sqlitePath, string password)
        {
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();
            builder.DataSource = sqlitePath;

            if (password != null)
            {
                builder.Password = password;
            }

            // Other parameters according to http://www.mono-project.com/docs/database-access/providers/sqlite/
            builder.PageSize = 4096;
            // Applies to files created through this connection string, which covers every file
            // Instance and ClearDB create.
            builder.UseUTF16Encoding = true;
            // With BinaryGUID false, System.Data.SQLite stores Guid values as text rather than as
            // 16-byte blobs.
            builder.BinaryGUID = false;
            // Sets how long the provider waits on a locked database before it reports the database
            // as busy.
            builder.BusyTimeout = 3000;

            return builder.ConnectionString;
        }

        #region Private Methods
        /// <summary>
        /// Opens a new connection for each command; the calling method owns it and disposes it. A
        /// DbException from Open is rethrown.
        /// </summary>
        private DbConnection createConnection()
        {
            DbConnection conn = null;
            try
            {
                conn = _factory.CreateConnection();
                conn.ConnectionString = _connectionString;
                conn.Open();
            }
            catch (DbException dbe)
            {
                string.Format("Database Server {0}", (conn.Database != null ? conn.Database : ""));
                throw dbe;
            }

            return conn;
        }
        private static DbParameter[] createParameters(Func<DbParameter> dbParamCreator, params Object[] parameterNValues)
        {
            if (parameterNValues == null || parameterNValues.Length == 0) return null;

            var dbParams = new List<DbParameter>();
            for (int i = 0; i < parameterNValues.Length; i += 2)
            {
                String parameterName = parameterNValues[i].ToString();
                var strVal = parameterNValues[i + 1] as String;
                // An empty string is stored as null, and the caller's array is changed in place.
                // So a pair {"@Data", ""} binds NULL, and the caller's array holds null
                // afterwards.
                if (strVal != null && string.IsNullOrEmpty(strVal))
                {
                    parameterNValues[i + 1] = null;
                }

                // Null values become DBNull.Value so that the provider binds them as SQL NULL.
                var parameterValue = parameterNValues[i + 1] ?? DBNull.Value;
                var dbParam = dbParamCreator();

                dbParam.ParameterName = parameterName;
                dbParam.Value = parameterValue;

                dbParams.Add(dbParam);
            }

            return dbParams.ToArray();
        }
        /// <summary>
        /// Executes the statement as a reader and passes the open reader to objectDeserializer; all
        /// results must be captured inside that delegate.
        /// </summary>
        private void executeQueryNProcessDataReader
        (
            Action<IDataReader> objectDeserializer,
            String statementOrSP,
            CommandType commandType,
            params Object[] parameters
        )
        {
            DbConnection conn = null;
            DbCommand cmd = null;
            IDataReader reader = null;
            DbParameter[] dbParams = null;
            try
            {
                using (conn = createConnection())
                {
                    using (cmd = _factory.CreateCommand())
                    {
                        cmd.CommandText = statementOrSP;
                        cmd.CommandType = commandType;
                        cmd.Connection = conn;
                        // Zero removes the command timeout, so a long statement keeps waiting
                        // instead of timing out.
                        cmd.CommandTimeout = 0;

                        dbParams = createParameters(() => _factory.CreateParameter(), parameters);
                        if (dbParams != null) cmd.Parameters.AddRange(dbParams);

                        using (var dbDataReader = cmd.ExecuteReader())
                        {
                            // Keeping the reader in the outer variable lets the finally block
                            // close it if the deserializer throws; it is reset to null once its
                            // using block has disposed it.
                            reader = dbDataReader;
                            objectDeserializer(reader);
                            reader.Close();
                        }

                        reader = null;
                    }
                    cmd = null;

                    conn.Close();
                }

            }
            catch (DbException dberr)
            {
                var sqlExecuted = GetSqlCommand(statementOrSP, commandType, dbParams);
                throw dberr;
            }
            finally
            {
                // The reader and the command reach this block still set only when an exception
                // left their using blocks early; on success they were set to null after disposal.
                if (reader != null)
                {
                    if (!reader.IsClosed) reader.Close();
                    reader.Dispose();
                }

                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (conn != null)
                {
                    conn.Dispose();
                }
            }
        }
        /// <summary>
        /// Uses the same connection and parameter set-up as the reader path, but passes the open
        /// command itself to commandExecutor, which chooses how to execute it and captures the
        /// result.
        /// </summary>
        private void executeNonQuery(String statementOrSP, CommandType commandType, Action<DbCommand> commandExecutor,
          params Object[] parameters)
        {
            DbConnection conn = null;
            DbCommand cmd = null;
            IDataReader reader = null;
            DbParameter[] dbParams = null;
            try
            {

                using (conn = createConnection())
                {
                    using (cmd = _factory.CreateCommand())
                    {
                        cmd.CommandText = statementOrSP;
                        cmd.CommandType = commandType;
                        cmd.Connection = conn;
                        cmd.CommandTimeout = 0;

                        dbParams = createParameters(() => _factory.CreateParameter(), parameters);
                        if (dbParams != null) cmd.Parameters.AddRange(dbParams);

                        commandExecutor(cmd);
                    }
                    cmd = null;

                    conn.Close();
                    // Setting conn to null here does not stop the using block from disposing the
                    // connection, because using keeps its own reference; it only skips the extra
                    // Dispose in finally.
                    conn = null;
                }

            }
            catch (DbException dberr)
            {
                var sqlExecuted = GetSqlCommand(statementOrSP, commandType, dbParams);
                throw dberr;
            }
            finally
            {
                if (reader != null)
                {
                    if (!reader.IsClosed) reader.Close();
                    reader.Dispose();
                }

                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (conn != null)
                {
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Calls parseSingleObject once per row and drops null results. It returns null instead of
        /// an empty list when nothing was kept; ExecuteQueryNProcessDataReader turns that null into
        /// an empty list.
        /// </summary>
        private static IReadOnlyList<T> safeDeserializeObjects<T>(IDataReader reader, Func<IDataReader, T> parseSingleObject)
        {
            var result = new List<T>();
            try
            {
                while (reader.Read())
                {
                    T obj = parseSingleObject(reader);
                    if (obj != null) result.Add(obj);
                }

                return result.Count > 0 ? result : null;
            }
            catch (Exception exp)
            {
                Trace.TraceError("Failed to deserialize {0}th object of type:{1}! Error Message:{2}",
                    result.Count - 1, typeof(T).FullName, exp.Message);
                throw exp;
            }

        }
        /// <summary>
        /// Loads one DataTable per result set and stops when the reader is closed or NextResult
        /// reports no further set. Returns null when no table was added.
        /// </summary>
        private static IReadOnlyList<DataTable> deserializeDataTables(IDataReader reader)
        {
            var result = new List<DataTable>();
            try
            {
                do
                {
                    var dt = new DataTable();
                    dt.Load(reader);
                    result.Add(dt);

                } while (!reader.IsClosed && reader.NextResult());
            }
            catch (Exception exp)
            {
                Trace.TraceError("Failed to deserialize {0}th DataTable object! Error Message:{1}",
                    result.Count - 1, exp.Message);
                throw exp;
            }

            return result.Count <= 0 ? null : result;
        }
        /// <summary>
        /// tables supplies the result-set names in order, and DataSet.Load uses them as the table
        /// names. A null or empty array throws ArgumentNullException before anything is read.
        /// </summary>
        private static DataSet deserializeDataSet(IDataReader reader, String[] tables)
        {
            if (tables == null || tables.Length == 0)
            {
                Trace.TraceError("DBUtil.deserializeDataSet(): The caller MUST pass valid table names to deserialize DataSet!");
                throw new ArgumentNullException("tables", "The caller MUST pass valid table names to deserialize DataSet!");
            }

            try
            {
                var ds = new DataSet();
                ds.Load(reader, LoadOption.OverwriteChanges, tables);

                return ds;
            }
            catch (Exception exp)
            {
                Trace.TraceError("Failed to deserialize DataSet object! Error Message:{0}",
                    exp.Message);
                throw exp;
            }
        }
        #endregion
    }
}
