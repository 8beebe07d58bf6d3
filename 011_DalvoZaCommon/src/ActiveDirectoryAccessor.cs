using System;
using System.Data;
using System.DirectoryServices;
using System.Linq;
using DalvoZa.LogManagement;

namespace DalvoZa.Common
{
    /// <summary>
    /// Captures the properties of the the Active Directory parameters, used to connect to the respective Domain
    /// </summary>
    public class ActiveDirectoryAccessor
    {
        #region Properties
        /// <summary>
        /// Login ID of the User Trying to connect to the Active Difrectory Server
        /// It will be Admin User of the Domain
        /// </summary>
        [Trim]
        public String LoginID { get; set; }
        /// <summary>
        /// The Login Password
        /// </summary>
        [Trim]
        public String LoginPassword { get; set; }
        /// <summary>
        /// The Ip Address of the Active Directory Server 
        /// </summary>
        [Trim]
        public String IPAddress { get; set; }
        /// <summary>
        /// THe Domain under which the Active Directory User is created
        /// </summary>
        [Trim]
        public String Domain { get; set; }
        /// <summary>
        /// Data retrieved from the Domain as a result of the Query Fired
        /// </summary>
        public Object Data { get; set; }
        #endregion
        #region Constructors
        /// <summary>
        /// Instantiates the Active Directory Parameters with the respective information about the Server
        /// </summary>
        /// <param name="ip">The Ip Address of the Active Directory Server </param>
        /// <param name="domain">THe Domain under which the Active Directory User is created</param>
        /// <param name="id">Login ID of the User Trying to connect to the Active Difrectory Server</param>
        /// <param name="password">The Login Password</param>
        public ActiveDirectoryAccessor(String ip, String domain, String id, String password)
        {
            LoginID = id;
            LoginPassword = password;
            IPAddress = ip;
            Domain = domain;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Creates the Directory Entry with which the Domain Can be browsed (Similar to LDAP structures)
        /// </summary>
        /// <returns>The Directory structure of the Active Directory</returns>
        private DirectoryEntry CreateDirectoryEntry()
        {
            DirectoryEntry ldapConnection = null;
            try
            {
                String[] dcs = Domain.Split(new Char[] { '.' });
                String dcValue = String.Empty;
                for (int i = 0; i < dcs.Count(); i++)
                {
                    dcValue += "DC=" + dcs[i] + ",";
                }
                // Drops the trailing comma left by the loop, which appends one after every
                // component.
                if (!string.IsNullOrEmpty(dcValue) && dcValue[dcValue.Length - 1] == ',')
                {
                    dcValue = dcValue.Substring(0, dcValue.Length - 1);
                }
                string strConnectionPath = string.Empty;
                if (string.IsNullOrEmpty(dcValue))
                {
                    dcValue = "DC=" + Domain;
                }
                strConnectionPath = string.Format("LDAP://{0}/{1}", IPAddress, dcValue);
                // Explicit credentials are used only when both the ID and the password are
                // non-empty. Otherwise the entry binds with the credentials of the running
                // process.
                if (!String.IsNullOrEmpty(LoginID) && !String.IsNullOrEmpty(LoginPassword))
                {
                    ldapConnection = new DirectoryEntry(strConnectionPath, LoginID, LoginPassword, AuthenticationTypes.Secure);
                }
                else
                {
                    ldapConnection = new DirectoryEntry(strConnectionPath);
                }
            }
            catch (Exception exObj)
            {
                // Failures are logged rather than thrown, so callers must treat a null return as
                // "no connection".
                LogHelper.LogException(exObj, "ActiveDirectoryCommunicator CreateDirectoryEntry failed");
            }
            return ldapConnection;
        }
        /// <summary>
        /// Pull all the user Information from the Active Directory
        /// </summary>
        /// <returns>The Data table constructed using all the user Information on the Active Directory</returns>
        public DataTable GetAllADUsers(string sql)
        {
            DataTable adData = null;
            try
            {
                // A null entry skips the search, and the method then returns null without
                // throwing. In that case GetData still reports success and sets Data to null.
                DirectoryEntry ldapConnection = CreateDirectoryEntry();
                if (ldapConnection != null)
                {
                    DirectorySearcher ldapSearch = null;
                    // A caller-supplied filter replaces the default one entirely. The default is
                    // used only when sql is null or empty.
                    if (!String.IsNullOrEmpty(sql))
                    {
                        ldapSearch = new DirectorySearcher(ldapConnection) { Filter = sql };
                    }
                    else
                    {
                        ldapSearch = new DirectorySearcher(ldapConnection) { Filter = "(&(objectClass=user)(objectCategory=user)(!userAccountControl:1.2.840.113556.1.4.803:=2))" };
                    }
                    ldapSearch.CacheResults = true;
                    SearchResultCollection adUsers = ldapSearch.FindAll();
                    // The table starts with no columns. Columns are added as attribute names first
                    // appear in the results, so the schema depends on what the server returns.
                    adData = new DataTable("Users");
                    DateTime dtLoginTime = DateTime.MinValue;
                    foreach (SearchResult result in adUsers)
                    {
                        DataRow drUser = adData.NewRow();
                        foreach (String strProperty in result.Properties.PropertyNames)
                        {
                            // A column added partway through leaves the rows already added without
                            // a value for it, so those cells hold DBNull. Every column is created
                            // untyped and stores strings.
                            if (!adData.Columns.Contains(strProperty))
                            {
                                adData.Columns.Add(strProperty);
                            }
                            // lastlogon is handled separately and stored as a date string when it
                            // parses. If it does not parse, an empty string is stored.
                            if (strProperty.Equals("lastlogon"))
                            {
                                if (result.Properties.Contains(strProperty))
                                {
                                    if (DateTime.TryParse(result.Properties[strProperty][0].ToString(), out dtLoginTime))
                                    {
                                        drUser[strProperty] = dtLoginTime.ToString();
                                    }
                                    else
                                    {
                                        drUser[strProperty] = "";
                                    }
                                }
                                else
                                {
                                    drUser[strProperty] = "";
                                }
                            }
                            else
                            {
                                // Only the first value of a multi-valued attribute is kept.
                                if (result.Properties.Contains(strProperty))
                                    drUser[strProperty] = result.Properties[strProperty][0].ToString();
                                else
                                    drUser[strProperty] = "";
                            }
                        }
                        // Every search result yields exactly one row, including results with no
                        // properties.
                        adData.Rows.Add(drUser);
                    }
                }
            }
            catch (Exception exObj)
            {
                throw exObj;
            }
            return adData;
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Pulls all the Information about the user, from the Active Directory
        /// </summary>
        /// <returns>Whether Data was successfully retrieved, or not</returns>
        public Boolean GetData(string sql)
        {
            Boolean bReturn = false;
            try
            {
                DataTable adUsers = GetAllADUsers(sql);
                // The table is stored in Data, typed as Object. Callers have to cast it back to
                // DataTable.
                Data = adUsers;
                bReturn = true;
            }
            catch (Exception ex)
            {
                // Any failure from the search is wrapped into a business exception with code
                // AM_US10005 and the server address. Because of this, the method only ever returns
                // true or throws.
                throw new AbacusBusinessException("AM_US10005", ex, "ActiveDirectoryCommunicator PullData failed to Pull Data from server:{0}!", IPAddress);
            }
            return bReturn;
        }
        #endregion
    }
}
