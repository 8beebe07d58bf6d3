/*
 * Supports import sources in three ways: building a connection string per source type, reading
 * Active Directory entries into a DataTable, and writing or removing a Schema.ini and its temp
 * folder for delimited text files. GetOLEDBConnectionString splits the given path into folder and
 * file name and uses the parts differently per source type. LDAPGetDataTable gets a DirectoryEntry
 * from GetLDAPConnection and searches it with the caller's filter or a default one. Each search
 * result becomes one row, with a column created whenever a new property name appears.
 * ConstructSchema and DeleteTempFolder both act on the folder that holds the given file path.
 */
using System;
using System.DirectoryServices;
using System.Data;
using System.IO;
using DalvoZa.LogManagement;

namespace DalvoZa.Common
{
    public static class DSCommonUtilities
    {
        #region OLEDB CommonUtilities
        /// <summary>Generates the import data source connection string.</summary>
        /// <param name="logSourceType">Importing data source type</param>
        /// <param name="fileFolderPath">File or folder path according to selected source type</param>
        /// <param name="userName">User name value, if it is valid one</param>
        /// <param name="password">Password value, if it is valid one</param>
        /// <param name="isColumnHeaderAvailable">Boolean variable to store the header availability in file</param>
        /// <param name="colDelimiter">Delimiter in the file</param>
        /// <returns>Relevant OLEDB Connection string</returns>
        public static string GetOLEDBConnectionString(LogSourceType logSourceType, string fileFolderPath, string userName, string password, bool isColumnHeaderAvailable, string colDelimiter)
        {
            string folderName = null;
            string fileName = null;

            // For UserDSN the whole value is a DSN name or a file path, so it is not split and
            // folderName and fileName stay null.
            if (logSourceType == LogSourceType.UserDSN)
            {
                //No need - Direct path Selected
            }
            else
            {
                // For SQLServer the value has the form server\database. SRV01\Payroll gives
                // folderName SRV01, used as Data Source, and fileName Payroll, used as Initial
                // Catalog. Oracle uses only the part after the last separator.
                folderName = Path.GetDirectoryName(fileFolderPath);
                fileName = Path.GetFileName(fileFolderPath);
            }

            string connectionString = string.Empty;
            string hdr = isColumnHeaderAvailable ? "Yes" : "No";

            switch (logSourceType)
            {
                case LogSourceType.MSAccessMDB:
                case LogSourceType.MSAccessACCDB:
                    // Adding a trailing backslash does not change what Path.Combine returns, so
                    // Data Source is the original folder plus file name.
                    if (!folderName.EndsWith("\\")) folderName = folderName + "\\";
                    fileFolderPath = Path.Combine(folderName, fileName);
                    connectionString = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};User Id={1};Password={2};",
                    fileFolderPath, userName, password);
                    break;
                case LogSourceType.XLS:
                    // IMEX=1 makes the Excel driver read mixed-type columns as text. Excel 8.0
                    // selects the .xls format, and Excel 12.0 below selects .xlsx.
                    connectionString = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties='Excel 8.0;IMEX=1;HDR={1}'",
                        fileFolderPath, hdr);
                    break;
                case LogSourceType.XLSX:
                    connectionString = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties='Excel 12.0;IMEX=1;HDR={1}'",
                        fileFolderPath, hdr);
                    break;
                case LogSourceType.CSV:
                case LogSourceType.CSVLOG:
                    // The text driver takes a folder as Data Source and also looks in that folder
                    // for a Schema.ini, such as the one ConstructSchema writes. CharacterSet=65001
                    // is UTF-8, and colDelimiter is inserted as the FMT value unchanged.
                    if (!folderName.EndsWith("\\")) folderName = folderName + "\\";
                    connectionString = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties='Text;CharacterSet=65001;HDR={1};FMT={2};TypeGuessRows=0'",
                        folderName, hdr, colDelimiter);
                    break;
               
                case LogSourceType.SQLServer:
                    // A non-empty provider prefix from RegistrySettingsReader takes priority;
                    // otherwise the MSOLEDBSQL19 default with optional encryption is used.
                    string provider = RegistrySettingsReader.GetSqlProvider();
                    provider = string.IsNullOrEmpty(provider) ? 
                        "Provider=MSOLEDBSQL19;Use Encryption for Data=Optional;TrustServerCertificate=yes;" : provider;
                    // Trailing semicolons are removed because the format adds its own "; " after
                    // the provider. So Provider=X; becomes Provider=X; Data Source=... rather than
                    // Provider=X;; Data Source=....
                    provider = provider.EndsWith(";") ? provider.TrimEnd(';') : provider;
                    connectionString = string.Format("{0}; Data Source={1}; Initial Catalog= {2}; User Id={3}; Password={4};",provider, folderName, fileName, userName, password);
                    // The debug line logs the same string with the password replaced by ****.
                    LogHelper.LogDebug("connectionString: " + string.Format("{0}; Data Source={1}; Initial Catalog= {2}; User Id={3}; Password=****;", provider, folderName, fileName, userName));
                    break;
                case LogSourceType.Foxpro:
                    // Doubled braces are string.Format escapes and come out as Driver={Microsoft
                    // Visual FoxPro Driver}. SourceType=DBC points SourceDB at a database
                    // container file.
                    connectionString = string.Format("Driver={{Microsoft Visual FoxPro Driver}};SourceType=DBC;SourceDB={0};Exclusive=No;NULL=NO;Collate=Machine;BACKGROUNDFETCH=NO;DELETED=YES;", fileFolderPath);
                    break;
                case LogSourceType.Oracle:
                    connectionString = string.Format("Provider=OraOLEDB.Oracle;Data Source={0};User Id={1};Password={2};", fileName, userName, password);
                    break;
                case LogSourceType.UserDSN:
                    //*** This is NOT OLEDB Connection!!! - ODBC DSN ***
                    string cred = "";
                    // Uid and Pwd are appended only when non-empty, so empty values add nothing to
                    // the string.
                    if (!string.IsNullOrEmpty(userName)) cred = cred + "Uid=" + userName + ";";
                    if (!string.IsNullOrEmpty(password)) cred = cred + "Pwd=" + password + ";";
                    
                    // A value whose second and third characters are :\, such as C:\dsn\import.dsn,
                    // or that starts with \\ is treated as a file DSN. Anything else, such as
                    // ImportDsn, is treated as a DSN name. Substring(1, 2) is evaluated first, so
                    // the value needs at least three characters.
                    if (fileFolderPath.Substring(1, 2) == @":\" || fileFolderPath.StartsWith(@"\\"))
                    {
                        //It's file DSN (complete disk path)
                        connectionString = string.Format("FILEDSN={0};" + cred, fileFolderPath);
                    }
                    else
                    {
                        connectionString = string.Format("Dsn={0};" + cred, fileFolderPath);
                    }

                    break;
                default:
                    // Any other source type yields an empty string rather than an exception.
                    connectionString = string.Empty;
                    break;
            }

            return connectionString;
        }       
        #endregion
               
        #region LDAP ADS Methods
        /// <summary>
        /// Gets the Data table from LDAP provider
        /// </summary>
        /// <param name="ipAddressValue">The IP Address</param> 
        /// <param name="domainValue">The Domain</param> 
        /// <param name="loginUserIdValue">The login user name</param> 
        /// <param name="loginPasswordValue">The login user credential i.e password</param> 
        /// <param name="defaultQueryValue">The default query</param> 
        /// <param name="queryValue">The user query</param>         
        /// <param name="errorMsg">If error occurred, this parameter contains the message</param>         
        /// <returns>DataTable</returns>
        public static DataTable LDAPGetDataTable(
            string ipAddressValue, 
            string domainValue, 
            string loginUserIdValue, 
            string loginPasswordValue, 
            string queryValue,
            string defaultQueryValue,
            ref string errorMsg)
        {
            DataTable dataTable = null;
            DirectorySearcher searcher = null;

            // GetLDAPConnection always returns a new DirectoryEntry, so the null check below
            // passes. The server is first contacted when FindAll runs.
            DirectoryEntry directoryEntry = GetLDAPConnection(domainValue,
                                                    ipAddressValue,
                                                    loginUserIdValue,
                                                    loginPasswordValue);
            if (directoryEntry != null)
            {
                // The caller's queryValue takes priority, and defaultQueryValue is used only when
                // queryValue is null or empty. With both empty, an exception is thrown before any
                // search.
                if (string.IsNullOrEmpty(queryValue))
                {
                    if (!string.IsNullOrEmpty(defaultQueryValue))
                        searcher = new DirectorySearcher(directoryEntry)
                        {
                            Filter = defaultQueryValue
                        };
                    else
                        throw new Exception("No search query is available!!");
                }
                else
                    searcher = new DirectorySearcher(directoryEntry)
                    {
                        Filter = queryValue
                    };
            }

            //set the client time to 10 mins
            searcher.ClientTimeout = new TimeSpan(0, 10, 0);
            //do not use cache results
            searcher.CacheResults = false;            
            SearchResultCollection searchResult = null;

            // A failure here is not rethrown: errorMsg gets a fixed text, the exception message is
            // logged, and the method returns null.
            try
            {
                //get the results
                searchResult = searcher.FindAll();
            }
            catch (Exception exp)
            {
                errorMsg = "Unable to connect active directory server.";
                LogHelper.LogInformation("Error in '{0}' method '{1}' - Exception: {2}", 
                    "DSCommonUtilities.cs", "LDAPGetDataTable", exp.Message);                
            }

            //convert the result to datatable
            if (string.IsNullOrEmpty(errorMsg))
            {
                // A table is built only while errorMsg is empty, so a non-empty value passed in by
                // the caller also makes the method return null.
                dataTable = new DataTable();
                DateTime strDate = DateTime.MinValue;

                if (searchResult != null)
                {
                    foreach (SearchResult result in searchResult)
                    {
                        DataRow rw = dataTable.NewRow();
                        // Columns are added as new property names appear, so rows added earlier
                        // hold DBNull in later columns. For example, entry A with cn and mail
                        // followed by entry B with cn and title gives columns cn, mail and title.
                        foreach (string key in result.Properties.PropertyNames)
                        {                            
                            if (!dataTable.Columns.Contains(key))
                            {
                                dataTable.Columns.Add(key);
                            }

                            // The key is compared with exact case. lastlogon goes through
                            // DateTime.TryParse on its first value and is stored as the parsed
                            // date's default string, or as an empty string when parsing fails.
                            if(key.Equals("lastlogon"))
                            {                               
                                if (result.Properties.Contains(key))
                                {
                                    // Parses the first value of the property; if the parse fails
                                    // "" is stored.
                                    if (DateTime.TryParse(result.Properties[key][0].ToString(), out strDate))
                                    {
                                        rw[key] = strDate.ToString();
                                    }
                                    else
                                    {
                                        rw[key] = "";
                                    }

                                }
                                else
                                    rw[key] = "";

                                
                                
                            }
                            else
                            {
                                // Only the first value of a multi-valued property is kept.
                                if (result.Properties.Contains(key))
                                    rw[key] = result.Properties[key][0].ToString();
                                else
                                    rw[key] = "";
                            }

                        }
                        dataTable.Rows.Add(rw);
                    }
                }
            }
            return dataTable;
        }

        /// <summary>
        /// Writes Schema.ini next to tempFullFilePath, with a section named after the file, the
        /// header flag, and one Text entry per column; a null table writes nothing. For example,
        /// C:\tmp\data.csv with columns Id and Name gives [data.csv], ColNameHeader=True, col1=Id
        /// Text and col2=Name Text in C:\tmp\Schema.ini.
        /// </summary>
        public static void ConstructSchema(DataTable dtSchema, string tempFullFilePath, bool hasColumnHeader = true)
        {
            if (dtSchema != null)
            {
                string strFile = Path.GetFileName(tempFullFilePath);

                System.Text.StringBuilder sbl = new System.Text.StringBuilder();

                sbl.AppendLine("[" + strFile + "]");

                sbl.AppendLine("ColNameHeader=" + (hasColumnHeader ? "True" : "False"));


                for (int i = 0; i < dtSchema.Columns.Count; i++)
                {
                    sbl.AppendLine("col" + (i + 1) + "=" + dtSchema.Columns[i].ColumnName + " Text");
                }

                string path = Path.GetDirectoryName(tempFullFilePath);
                string f2Path = path + "\\Schema.ini";
                
                // StreamWriter replaces any existing Schema.ini in that folder.
                TextWriter tw = new StreamWriter(f2Path);
                tw.WriteLine(sbl.ToString());
                tw.Close();
            }
        }
        /// <summary>
        /// Deletes the whole folder that contains tempFullFilePath, including all files and
        /// subfolders, not just the file. A missing folder is ignored.
        /// </summary>
        public static void DeleteTempFolder(string tempFullFilePath)
        {
            string folder = Path.GetDirectoryName(tempFullFilePath);
            var directory = new DirectoryInfo(folder);

            if (directory.Exists) directory.Delete(true);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Get the LDAP connection handler
        /// </summary>
        /// <param name="domain">The domain name</param>
        /// <param name="ipAddress">The LDAP IP address</param>
        /// <param name="loginUserId">The user credential for the login</param>
        /// <param name="loginPassword">The user credential for the login</param>
        /// <returns>DirectoryEntry object</returns>
        private static DirectoryEntry GetLDAPConnection(string domain, string ipAddress, string loginUserId, string loginPassword)
        {
            DirectoryEntry dirEntry = null;

            //build the query path
            string[] domainComponents = domain.Split('.');
            string correctDomain = string.Empty;
            for (int i = 0; i < domainComponents.Length; i++)
            {
                correctDomain += "DC=" + domainComponents[i] + ",";
            }

            if (!string.IsNullOrEmpty(correctDomain) && correctDomain[correctDomain.Length - 1] == ',')
            {
                correctDomain = correctDomain.Substring(0, correctDomain.Length - 1);
            }

            if (string.IsNullOrEmpty(correctDomain))
            {
                correctDomain = "DC=" + domain;
            }

            string adPath = string.Format("LDAP://{0}/{1}", ipAddress, correctDomain);

            // Explicit credentials with Secure authentication are used only when both user and
            // password are set; otherwise the entry binds with the current security context.
            if (!string.IsNullOrEmpty(loginUserId) && !string.IsNullOrEmpty(loginPassword))
            {
                dirEntry = new DirectoryEntry(
                    adPath,
                    loginUserId,
                    loginPassword,
                    AuthenticationTypes.Secure);
            }
            else
            {
                dirEntry = new DirectoryEntry(adPath);
            }

            return dirEntry;
        }

        #endregion


    }
}
