/*
 * Runs a SQL text against an OLE DB source whose connection string is given at construction, and
 * returns its column names with a one-row preview, a table, or a data set holding the source
 * schema. Each of the three query methods builds an OleDbDataAdapter from _strSQL and
 * _strConnectionString, calls Fill, then calls FillSchema with _strTableView as the source table
 * name. On failure each one logs the stored settings with password values masked.
 * GetSourceColumnList then returns false, while GetDataTable and GetDataSet rethrow. GetDataTable
 * and GetDataSet replace _strSQL with any non-empty query they receive, so later calls reuse the
 * last query. CheckDatabaseAvailability is separate: it opens a connection built from the registry
 * connection string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using DalvoZa.LogManagement;

namespace DalvoZa.Common
{
    public class DBUtilityAccessor
    {
        #region Declarations

        /// <summary>
        /// Only this string reaches OleDbDataAdapter, so it must already contain the provider, the
        /// source and any credentials.
        /// </summary>
        private string _strConnectionString = string.Empty;
        /// <summary>
        /// The login and password fields are not merged into the connection; they are read only to
        /// build the failure log line.
        /// </summary>
        private string _strLogin            = string.Empty;
        private string _strPasswd           = string.Empty;
        /// <summary>
        /// GetDataTable and GetDataSet replace this whenever they get a non-empty query, which also
        /// changes what GetSourceColumnList runs afterwards.
        /// </summary>
        private string _strSQL              = string.Empty;
        private string _strTableView        = string.Empty;

        #endregion

        #region Constructor
        public DBUtilityAccessor(string strConnectionString, string strLogin, string strPasswd, string strSQL, string strTableView)
        {
            _strConnectionString    = strConnectionString;
            _strLogin               = strLogin;
            _strPasswd              = strPasswd;
            _strSQL                 = strSQL;
            _strTableView           = strTableView;
        }

        #endregion                                

        #region Methods
        /// <summary>
        /// Fills saSourceField with the result's column names in result order, and saPreviewData
        /// with the matching values from the first row. Returns true on success. Both lists must be
        /// non-null, because Clear runs before the try block. Example: columns Id and Name with
        /// rows (7, Ann) and (8, Bob) give [Id, Name] and [7, Ann].
        /// </summary>
        public bool GetSourceColumnList(ref List<string> saSourceField, ref List<string> saPreviewData)
        {

            bool        blnIsSuccessFlag    = false;
            DataTable dtbl                  = null;
            OleDbDataAdapter         odaDataAdapter      = null;
            OleDbCommandBuilder      ocbCommandBuilder   = null;
            DataSet setLogExtract               = null;

            // Nothing is added until Fill and FillSchema have both succeeded, so a false return
            // leaves both lists empty.
            saSourceField.Clear();
            saPreviewData.Clear();
            string strConnectionString          = string.Empty;

            try
            {
                odaDataAdapter                  = new OleDbDataAdapter(_strSQL, _strConnectionString);
                ocbCommandBuilder               = new OleDbCommandBuilder(odaDataAdapter);

                if(odaDataAdapter != null)
                {
                    dtbl    = new DataTable();
                    setLogExtract  = new DataSet("Logs");

                    // Fill loads every row, but only the first row is read below.
                    odaDataAdapter.Fill(dtbl);                    
                    odaDataAdapter.FillSchema(setLogExtract, SchemaType.Source, _strTableView);

                    foreach(DataColumn dc in dtbl.Columns) 
                    {
                        saSourceField.Add(dc.ColumnName);
                        // With zero rows saPreviewData stays empty while saSourceField still holds
                        // every column name, so the two lists then differ in length. A DBNull cell
                        // becomes an empty string through ToString.
                        if (dtbl.Rows.Count>0)
                        {
                            saPreviewData.Add(dtbl.Rows[0][dc].ToString());                            
                        }
                        
                    }
                }

                blnIsSuccessFlag = true;

            }
            catch(Exception ex)
            {
                if (!string.IsNullOrEmpty(_strConnectionString))
                {
                    // Masks every Password= or Pwd= value in any letter case, keeping the key as
                    // written. For example, Server=db1;Pwd=abc; becomes Server=db1;Pwd=****;.
                    strConnectionString = Regex.Replace(_strConnectionString, @"(Password|Pwd)\s*=[^;]*", "$1=****", RegexOptions.IgnoreCase);
                }

                string strMessage = string.Empty;
                if (!string.IsNullOrEmpty(_strLogin))
                {
                    strMessage = _strLogin;

                }
                string strBarCode = string.Empty;
                // The log records only whether a password was set, as ****; an empty password logs
                // as empty.
                if (!string.IsNullOrEmpty(_strPasswd))
                {
                    strBarCode = "****";

                }
                string strUpdSQL = string.Empty;
                if (!string.IsNullOrEmpty(_strSQL))
                {
                    strUpdSQL = _strSQL;

                }
                string strTableView = string.Empty;
                if (!string.IsNullOrEmpty(_strTableView))
                {
                    strTableView = _strTableView;
                }

                string strLogMessage = string.Format("*** E: DBDataAccessor GetSourceColumnList - strConnPath ={0}, strLogin={1}, strPasswd={2}, strSQL={3}, strTempTableView={4}***", strConnectionString, strMessage, strBarCode, strUpdSQL,strTableView);
                // The exception stops here after logging, so callers see only the false result.
                LogHelper.LogException(ex,strLogMessage);
                blnIsSuccessFlag = false;
            }
            finally
            {
                if (dtbl != null)
                {
                    dtbl.Dispose();
                }
               
                if (setLogExtract != null)
                {
                    setLogExtract.Dispose();
                }

                if (odaDataAdapter != null)
                {
                    odaDataAdapter.Dispose();
                }


                if (ocbCommandBuilder != null)
                {
                    ocbCommandBuilder.Dispose();
                }
            }
            return blnIsSuccessFlag;
        }
        /// <summary>
        /// Runs strQuery, or the stored _strSQL when strQuery is null or empty, and loads the rows
        /// into a new DataTable. Failures are logged with masked credentials and then rethrown.
        /// </summary>
        public DataTable GetDataTable(string strQuery)
        {
            DataTable dtbl                                  = null;
            OleDbDataAdapter         odaDataAdapter      = null;          
            OleDbCommandBuilder      ocbCommandBuilder   = null;
            DataSet setLogExtract               = null;
            string strConnectionString          = string.Empty;
           
            try
            {
                if (!string.IsNullOrEmpty(strQuery))
                {
                    // Storing the query in the field lets the catch block log the statement that
                    // actually failed. It also becomes the default for later calls on this
                    // instance.
                    _strSQL = strQuery;
                }
                odaDataAdapter                  = new OleDbDataAdapter(_strSQL, _strConnectionString);
                ocbCommandBuilder               = new OleDbCommandBuilder(odaDataAdapter);


                if(odaDataAdapter != null)
                {
                    dtbl                        = new DataTable();
                    setLogExtract               = new DataSet("Logs");

                    odaDataAdapter.Fill(dtbl);
                    odaDataAdapter.FillSchema(setLogExtract, SchemaType.Source, _strTableView);
                }

            }


            catch(Exception ex)
            {
                if (!string.IsNullOrEmpty(_strConnectionString))
                {
                    strConnectionString = Regex.Replace(_strConnectionString, @"(Password|Pwd)\s*=[^;]*", "$1=****", RegexOptions.IgnoreCase);
                }

                string strMessage = string.Empty;
                if (!string.IsNullOrEmpty(_strLogin))
                {
                    strMessage = _strLogin;

                }
                string strBarCode = string.Empty;
                if (!string.IsNullOrEmpty(_strPasswd))
                {
                    strBarCode = "****";

                }
                string strUpdSQL = string.Empty;
                if (!string.IsNullOrEmpty(_strSQL))
                {
                    strUpdSQL = _strSQL;

                }
                string strTableView = string.Empty;
                if (!string.IsNullOrEmpty(_strTableView))
                {
                    strTableView = _strTableView;
                }

                string strLogMessage = string.Format("*** E: DBDataAccessor GetDataTable - strConnPath ={0}, strLogin={1}, strPasswd={2}, strSQL={3}, strTempTableView={4}***", strConnectionString, strMessage, strBarCode, strUpdSQL, strTableView);

                LogHelper.LogException(ex, strLogMessage);
                dtbl = null;
                throw;
            }
            finally
            {
                if (dtbl != null)
                {
                    dtbl.Dispose();
                }
                if (setLogExtract != null)
                {
                    setLogExtract.Dispose();
                }

                if (odaDataAdapter != null)
                {
                    odaDataAdapter.Dispose();
                }


                if (ocbCommandBuilder != null)
                {
                    ocbCommandBuilder.Dispose();
                }
            }
            return dtbl;
        }
        /// <summary>
        /// Uses the same query choice and error handling as GetDataTable. It returns the Logs
        /// DataSet, into which FillSchema adds the source schema under the _strTableView name.
        /// </summary>
        public DataSet GetDataSet(string strQuery)
        {
            DataSet setLogExtract = null;          
            string strConnectionString = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(strQuery))
                {
                    _strSQL = strQuery;
                }
                OleDbDataAdapter odaDataAdapter = new OleDbDataAdapter(_strSQL, _strConnectionString);
                OleDbCommandBuilder ocbCommandBuilder = new OleDbCommandBuilder(odaDataAdapter);


                if (odaDataAdapter != null)
                {
                    // The rows from Fill go into this local table, which is not part of the
                    // returned DataSet.
                    DataTable dtbl = new DataTable();
                    setLogExtract = new DataSet("Logs");

                    odaDataAdapter.Fill(dtbl);
                    odaDataAdapter.FillSchema(setLogExtract, SchemaType.Source, _strTableView);
                }

            }


            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(_strConnectionString))
                {
                    strConnectionString = Regex.Replace(_strConnectionString, @"(Password|Pwd)\s*=[^;]*", "$1=****", RegexOptions.IgnoreCase);
                }

                string strMessage = string.Empty;
                if (!string.IsNullOrEmpty(_strLogin))
                {
                    strMessage = _strLogin;

                }
                string strBarCode = string.Empty;
                if (!string.IsNullOrEmpty(_strPasswd))
                {
                    strBarCode = "****";

                }
                string strUpdSQL = string.Empty;
                if (!string.IsNullOrEmpty(_strSQL))
                {
                    strUpdSQL = _strSQL;

                }
                string strTableView = string.Empty;
                if (!string.IsNullOrEmpty(_strTableView))
                {
                    strTableView = _strTableView;
                }

                string strLogMessage = string.Format("*** E: DBDataAccessor GetDataSet - strConnPath ={0}, strLogin={1}, strPasswd={2}, strSQL={3}, strTempTableView={4}***", strConnectionString, strMessage, strBarCode, strUpdSQL, strTableView);

                LogHelper.LogException(ex, strLogMessage);
                setLogExtract = null;
                // A bare throw rethrows the original exception with its stack trace after logging.
                throw;
            }
            return setLogExtract;
        }

        /// <summary>
        /// Utility method to check respective database provider is available in the system for querying or not.
        /// </summary>
        /// <param name="dbDataProvider">The invariant name of the database provider</param>
        public static bool CheckDatabaseAvailability(string dbDataProvider)
        {
            // dbDataProvider is an invariant provider name registered with DbProviderFactories.
            // GetFactory throws when that name is not registered, and like every failure here the
            // exception reaches the caller.
            bool blnIsDatabaseAvailable = false;
            try
            {
                /* check DB for log extract */
                DbProviderFactory objDbProviderFactory = DbProviderFactories.GetFactory(dbDataProvider);

                IDbConnection objConnection = objDbProviderFactory.CreateConnection();
                // The connection string comes from RegistrySettingsReader, not from any instance's
                // fields, so dbDataProvider must name a provider that can parse that string.
                objConnection.ConnectionString = RegistrySettingsReader.GetDBConnectionString();
                objConnection.Open();
                // Returns true only when the connection reached the Open state; a failed open
                // throws instead of returning false.
                if (objConnection.State == ConnectionState.Open) blnIsDatabaseAvailable = true;
                objConnection.Close();
                objConnection.Dispose();
            }
            catch 
            {
                throw;
            }

            return blnIsDatabaseAvailable;
        }
        #endregion

    }
}
