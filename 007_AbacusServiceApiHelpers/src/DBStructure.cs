/*
 * Sets up and checks a local SQLite database for dumped data. CreateDB builds the dump tables plus
 * TR_VersionInfo and records the assembly version, and ValidateDB treats the presence of
 * TR_VersionInfo as proof that setup ran. Each public method opens its own connection from the
 * given connection string, so the two share no state. Both log and swallow any exception and
 * report failure only through a false return.
 */
using System.Data.Common;
using System.Data.SQLite;
using System;
using System.Reflection;
using DalvoZa.LogManagement;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary>
    /// Service APi Helper class for ABSTARTUP
    /// </summary>
    public class DBStructure
    {
        private static readonly DbProviderFactory factory = new SQLiteFactory();

        /// <summary> Validates the DB structure with specific connection string </summary>
        /// <param name="connectionString">Database connection string</param>
        /// <returns></returns>
        public static bool ValidateDB(string connectionString)
        {
            // Stays false unless the lookup finds the table, so any failure before that point,
            // including a connection that cannot open, yields false.
            bool res = false;
            try
            {
                using (SQLiteConnection cnn = new SQLiteConnection(connectionString))
                {
                    cnn.Open();

                    // sqlite_master lists the schema objects; filtering on type and name gives a
                    // row only when TR_VersionInfo exists, whatever its contents and whether or
                    // not the dump tables exist.
                    using (SQLiteCommand cmd = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table' AND name='TR_VersionInfo';", cnn))
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows) res = true;
                        reader.Close();
                    }

                    cnn.Close();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so callers cannot tell a database that
                // failed to open from one that simply lacks the table.
                LogHelper.LogException(ex, "DBStructure: SQL lite validate DB failed.");
            }

            return res;
        }

        /// <summary> Creates the DB with specific table structure </summary>
        /// <param name="connectionString">Database connection string</param>
        /// <returns></returns>
        public static bool CreateDB(string connectionString)
        {
            string command = "";
                try
            {
                LogHelper.LogInformation("DBStructure:CreateDB : Creating SQL Lite dump DB: {0}", connectionString);

                //Get the API version from the assembly version as both db version and app version are using same.
                Version apiVersion = Assembly.GetExecutingAssembly().GetName().Version;
                string version = apiVersion.ToString();

                using (SQLiteConnection cnn = new SQLiteConnection(connectionString))
                {
                    cnn.Open();
                    // Statements run one after another without a transaction, so a failure partway
                    // leaves the tables already created in place, and "if not exists" lets a rerun
                    // skip tables that are present.
                    command = "CREATE TABLE if not exists TR_DumpActivity(ActivityId GUID,ActivityReference VARCHAR(100),ActivityData TEXT,ActivityDate DATETIME,Type INT)";
                    ExecuteCmd(cnn, command);
                    command = "CREATE TABLE if not exists TR_DumpDocumentControl(Id GUID,Data TEXT,CreateDate DATETIME)";
                    ExecuteCmd(cnn, command);
                    command = "CREATE TABLE if not exists TR_DumpDocumentControlPostProcess(Id GUID,Data TEXT,CreateDate DATETIME)";
                    ExecuteCmd(cnn, command);
                    command = "CREATE TABLE if not exists TR_DumpJobstore(JobstoreId GUID,JobstoreData TEXT,CreateDate DATETIME)";
                    ExecuteCmd(cnn, command);
                    command = "CREATE TABLE if not exists TR_DumpScanHistory(ScanHistoryId GUID,ScanHistoryData TEXT,CreateDate DATETIME)";
                    ExecuteCmd(cnn, command);
                    command = "CREATE TABLE if not exists TR_DumpScanToDesk(ScanToDeskId GUID,ScanToDeskData TEXT,CreateDate DATETIME)";
                    ExecuteCmd(cnn, command);
                    command = "CREATE TABLE if not exists TR_DumpMellatiaUser(MellatiaUserId GUID,MellatiaUserData TEXT,CreateDate DATETIME)";
                    ExecuteCmd(cnn, command);
                    command = "CREATE TABLE if not exists TR_DumpUser(UserId GUID,UserData TEXT,CreateDate DATETIME)";
                    ExecuteCmd(cnn, command);
                    // TR_VersionInfo is created after all dump tables, so when CreateDB builds the
                    // file itself, ValidateDB only succeeds once every earlier CREATE statement
                    // has run.
                    command = "CREATE TABLE if not exists TR_VersionInfo(DBVersion TEXT,AppVersion TEXT)";
                    ExecuteCmd(cnn, command);
                    // Nothing clears or updates existing rows, so each successful call appends
                    // another version row.
                    command = "INSERT INTO TR_VersionInfo(DBVersion,AppVersion) VALUES(@dbVersion, @appVersion)";
                    using (SQLiteCommand insertCmd = new SQLiteCommand(command, cnn))
                    {
                        insertCmd.Parameters.AddWithValue("@dbVersion", version);
                        insertCmd.Parameters.AddWithValue("@appVersion", version);
                        insertCmd.ExecuteNonQuery();
                    }
                    cnn.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "DBStructure: SQL lite CreateDB failed.");
                return false;
            }
        }

        /// <summary> Executes the command </summary>
        /// <param name="con">Connection object</param>
        /// <param name="commandText">command that needs to be executed</param>
        private static void ExecuteCmd(SQLiteConnection con, string commandText)
        {
            // Runs a statement that returns no rows on the caller's already open connection and
            // leaves that connection open for the next statement.
            using (SQLiteCommand cmd = new SQLiteCommand(con))
            {
                cmd.CommandText = commandText;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary> Executed the select command and returns the result </summary>
        /// <param name="con">Connection object</param>
        /// <param name="commandText">command that needs to be executed</param>
        /// <returns>returns the command resule </returns>
        private static string SelectCmd(SQLiteConnection con, string commandText)
        {
            // Returns the first column of the first row as text; a query with no rows makes
            // ExecuteScalar return null, and the ToString call then throws.
            using (SQLiteCommand cmd = new SQLiteCommand(con))
            {
                cmd.CommandText = commandText;
                return cmd.ExecuteScalar().ToString();
            }
        }
    }
}
