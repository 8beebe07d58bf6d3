/*
 * Persists the popup application's per-user settings as key/value pairs in one settings file, read
 * and written through IniHelper. The constructor computes the file path once from the running
 * App's Program instance. After that, every property getter reads its key straight from the file
 * and every setter writes it back, so nothing is cached and each access is a file operation. Keys
 * are grouped into three sections: ship-document details, batch and recent-selection fields, and
 * user details. User details pass through a pair of private methods that flatten a UserDetails
 * object into many keys, keeping the department map as one delimited string and the PIN and
 * password encrypted with Windows DPAPI for the current user.
 */
using System;
using System.Data.SqlClient;
using System.Windows;
using Cyvaro.FrameWork.LogManagement;
using DalvoZa.Data;
using System.IO;
using System.Windows.Controls;
using Cyvaro.FrameWork;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// Keeps no setting values in memory; its only state is the file path, so each get reflects
    /// whatever the file holds at that moment.
    /// </summary>
    public class UserApplicationSettings
    {
        /// <summary>
        /// Joined to the directory from Program.GetTempPath in ComputePath; all three sections
        /// below share this one file.
        /// </summary>
        public const string SettingsFilename = "dalvoza.settings";
        /// <summary>
        /// Section for batch, recent-selection, cache and filter settings, and the only section
        /// GetIntValue reads from.
        /// </summary>
        public const string PopupSettingsSection="DalvoZa";
        /// <summary>
        /// Section for the ship-document receiver, sender and contact fields.
        /// </summary>
        public const string DalsaRixSection="DalsaRix";
        /// <summary>
        /// Section that WriteUserDetails and ReadUserDetails fill and read as a group.
        /// </summary>
        public const string UserDetailsSection="userdetails";

        /// <summary>
        /// Set once by ComputePath during construction and passed to every IniHelper call.
        /// </summary>
        string _settingsPath=string.Empty;

        /// <summary>
        /// System.Windows.Application.Current must be the app's App class with a ProgramInstance,
        /// because ComputePath casts to it. Creating an instance outside that application fails
        /// here.
        /// </summary>
        public UserApplicationSettings()
        {
            ComputePath();
        }

        /// <summary>
        /// Separates a department key from its value inside the stored "dept" string. Only the
        /// first element is used when writing, so key 10 with value Sales becomes 10^^^Sales.
        /// </summary>
        string[] KeyValueDelim=new string[]{"^^^"};
        /// <summary>
        /// Ends each key/value pair in the "dept" string, so {10: Sales, 20: HR} is written as
        /// 10^^^Sales!@#$20^^^HR!@#$, with a trailing delimiter.
        /// </summary>
        string[] MultiValueDelim = new string[] { "!@#$" };
        private void ComputePath()
        {
            Program p=((App)System.Windows.Application.Current).ProgramInstance;
            _settingsPath=Path.Combine(p.GetTempPath(),SettingsFilename);
        }
        #region Private Methods
        /// <summary>
        /// Reads from the DalvoZa section only and turns anything that is not a whole number into
        /// 0. For example, "12" gives 12, while "", "abc" or null give 0, so a caller cannot tell
        /// an unset count from a stored zero.
        /// </summary>
        private int GetIntValue(string key)
        {
            string v=IniHelper.ReadValue(PopupSettingsSection,key,_settingsPath);
            int val=0;
            int.TryParse(v,out val);
            return val;
        }
        /// <summary>
        /// Encrypts with Windows DPAPI bound to the current user and returns Base64 so the bytes
        /// fit in a text setting. Null and empty strings are stored unchanged.
        /// </summary>
        private static string ProtectValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }
        /// <summary>
        /// Reverses ProtectValue. A value that is not valid Base64, or cannot be decrypted for the
        /// current user, is returned exactly as stored, so plain text in the file reads back as
        /// that text.
        /// </summary>
        private static string UnprotectValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            try
            {
                byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(data);
            }
            catch (FormatException)
            {
                return value;
            }
            catch (CryptographicException)
            {
                return value;
            }
        }
        #endregion
        #region ISHIP DOCS
		 #region destination address of ship doc

		/// <summary>
		/// Each ship-document property maps to one key in the DalsaRix section with no validation.
		/// The key strings must stay exactly as written, or values already in the file will no
		/// longer be found.
		/// </summary>
		public string ReceiverFirstName 
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "receiverfirstname", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "receiverfirstname", value, _settingsPath);
			}
		}

		public string ReceiverLastName
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "receiverlasttname", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "receiverlasttname", value, _settingsPath);
			}
		}

		public string ReceiverAddress
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "receiveraddress", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "receiveraddress", value, _settingsPath);
			}
		}

		public string ReceiverState
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "receiverstate", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "receiverstate", value, _settingsPath);
			}
		}

		public string ReceiverCity
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "receivercity", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "receivercity", value, _settingsPath);
			}
		}

		public string ReceiverCountry
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "receivercountry", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "receivercountry", value, _settingsPath);
			}
		}
		
		public string ReceiverZipCode
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "receiverzipcode", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "receiverzipcode", value, _settingsPath);
			}
		}

		public string ReceiverPhoneNumber
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "receiverphonenumber", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "receiverphonenumber", value, _settingsPath);
			}
		}

		public string ReceiverEmail
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "receiveremail", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "receiveremail", value, _settingsPath);
			}
		}
		#endregion


		public string SenderState
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "senderstate", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "senderstate", value, _settingsPath);
			}
		}

		public string SenderCity
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "sendercity", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "sendercity", value, _settingsPath);
			}
		}

		public string SenderCountry
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "sendercountry", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "sendercountry", value, _settingsPath);
			}
		}

		/// <summary>
		/// Stored under the plain key "zipcode", which is separate from "receiverzipcode", so it
		/// does not track ReceiverZipCode.
		/// </summary>
		public string CurrentZip
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "zipcode", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "zipcode", value, _settingsPath);
			}
		}

		/// <summary>
		/// True only when the receiver's first name, phone, email, zip code and city are all
		/// non-empty; last name, address, state and country are not checked. Each test re-reads the
		/// file, and the &amp;&amp; chain stops at the first empty field.
		/// </summary>
		public bool IsDestinationAddressCreated
		{
			get
			{
				if (!string.IsNullOrEmpty(ReceiverFirstName) && !string.IsNullOrEmpty(ReceiverPhoneNumber) && !string.IsNullOrEmpty(ReceiverEmail) && !string.IsNullOrEmpty(ReceiverZipCode) && !string.IsNullOrEmpty(ReceiverCity))
					return true;
				else
					return false;
			}
		}

		public string SenderAddress
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "senderaddress", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "senderaddress", value, _settingsPath);
			}
		}

		public string PONumber
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "ponumber", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "ponumber", value, _settingsPath);
			}
		}

		public string Address
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "address", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "address", value, _settingsPath);
			}
		}

		public string FirstName
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "firstrname", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "firstrname", value, _settingsPath);
			}
		}

		public string LastName
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "lastname", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "lastname", value, _settingsPath);
			}
		}

		public string Email
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "email", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "email", value, _settingsPath);
			}
		}

		public string SpecialInstructions
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "si", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "si", value, _settingsPath);
			}
		}

		public string Phone
		{
			get
			{
				return IniHelper.ReadValue(DalsaRixSection, "phone", _settingsPath);
			}
			set
			{
				IniHelper.WriteValue(DalsaRixSection, "phone", value, _settingsPath);
			}
		}

        #endregion
        #region BATCH FIELDS
        /// <summary>
        /// Both batch counts are stored as decimal text and read through GetIntValue, so a missing
        /// or damaged entry reads as 0.
        /// </summary>
        public int MaxUserbatchCount
        {
            get { return GetIntValue("user_max_batchcount"); }
            set { IniHelper.WriteValue(PopupSettingsSection, "user_max_batchcount", value.ToString(), _settingsPath); }
        }
        public int CurrentbatchCount
        {
            get { return GetIntValue("currentbatchcount"); }
            set { IniHelper.WriteValue(PopupSettingsSection, "currentbatchcount", value.ToString(), _settingsPath); }
        }
        /// <summary>
        /// Written with DateTime.ToString and read back with DateTime.Parse, both using the current
        /// culture. The stored text therefore parses back only while that culture's formats stay
        /// the same, and the default format keeps whole seconds only.
        /// </summary>
        public DateTime LastBatchTime
        {
            get 
            {
                DateTime? t = null;
                string rt = IniHelper.ReadValue(PopupSettingsSection, "bacthtime", _settingsPath);
                try
                {
                    t = DateTime.Parse(rt);
                }
                catch(Exception x)
                {
                    LogManager.Trace("Settings.eConversion", x);
                }
                return t.Value; 
            }
            set { IniHelper.WriteValue(PopupSettingsSection, "bacthtime", value.ToString(), _settingsPath); }
        }
        public string BatchProject
        {
            get { return IniHelper.ReadValue(PopupSettingsSection, "batch_project", _settingsPath); }
            set { IniHelper.WriteValue(PopupSettingsSection, "batch_project", value ,_settingsPath); }
        }
        public string BatchPhase
        {
            get { return IniHelper.ReadValue(PopupSettingsSection, "batch_phase", _settingsPath); }
            set { IniHelper.WriteValue(PopupSettingsSection, "batch_phase", value ,_settingsPath); }
        }
        public string BatchBillingCode
        {
            get { return IniHelper.ReadValue(PopupSettingsSection, "batch_billcode", _settingsPath); }
            set { IniHelper.WriteValue(PopupSettingsSection, "batch_billcode", value, _settingsPath); }
        }
        public string BatchNotes
        {
            get { return IniHelper.ReadValue(PopupSettingsSection, "batch_notes", _settingsPath); }
            set { IniHelper.WriteValue(PopupSettingsSection, "batch_notes", value, _settingsPath); }
        }
        public string BatchCustomField
        {
            get { return IniHelper.ReadValue(PopupSettingsSection, "batch_customfiled", _settingsPath); }
            set { IniHelper.WriteValue(PopupSettingsSection, "batch_customfiled", value, _settingsPath); }
        }
        public string BatchMedia
        {
            get { return IniHelper.ReadValue(PopupSettingsSection, "bacth_media", _settingsPath); }
            set { IniHelper.WriteValue(PopupSettingsSection, "bacth_media", value , _settingsPath); }
        }
        public string RecentProject
        {
            get { return IniHelper.ReadValue(PopupSettingsSection, "recent_project", _settingsPath); }
            set { IniHelper.WriteValue(PopupSettingsSection, "recent_project", value, _settingsPath); }
        }
        public string RecentPhase
        {
            get { return IniHelper.ReadValue(PopupSettingsSection, "recent_phase", _settingsPath); }
            set { IniHelper.WriteValue(PopupSettingsSection, "recent_phase", value, _settingsPath); }
        }
        public string RecentBillCode
        {
            get { return IniHelper.ReadValue(PopupSettingsSection, "recent_billcode", _settingsPath); }
            set { IniHelper.WriteValue(PopupSettingsSection, "recent_billcode", value, _settingsPath); }
        }
        public string RecentMedia
        {
            get { return IniHelper.ReadValue(PopupSettingsSection, "recent_media", _settingsPath); }
            set { IniHelper.WriteValue(PopupSettingsSection, "recent_media", value, _settingsPath); }
        }
        public string RecentNotes
        {
            get { return IniHelper.ReadValue(PopupSettingsSection, "recent_comments", _settingsPath); }
            set { IniHelper.WriteValue(PopupSettingsSection, "recent_comments", value, _settingsPath); }
        }
        public string RecentCustomField
        {
            get { return IniHelper.ReadValue(PopupSettingsSection, "recent_customfield", _settingsPath); }
            set { IniHelper.WriteValue(PopupSettingsSection, "recent_customfield", value, _settingsPath); }
        }
        /// <summary>
        /// bool.TryParse accepts True or False in any letter case, matching the text the setter
        /// writes; any other text, including an empty entry, reads as false. IsBatchEnabled works
        /// the same way.
        /// </summary>
        public bool BatchUnlistedSelected
        {
            get 
            {
                string rv = IniHelper.ReadValue(PopupSettingsSection, "batch_unlisted", _settingsPath);
                bool b = false;
                bool.TryParse(rv, out b);
                return b; 
            }
            set { IniHelper.WriteValue(PopupSettingsSection, "batch_unlisted", value.ToString(), _settingsPath); }
        }
        public bool IsBatchEnabled
        {
            get
            {
                string rv = IniHelper.ReadValue(PopupSettingsSection, "batch_enabled", _settingsPath);
                bool b = false;
                bool.TryParse(rv, out b);
                return b;
            }
            set { IniHelper.WriteValue(PopupSettingsSection, "batch_enabled", value.ToString(), _settingsPath); }
        }

        public string BatchPrintDevice
        {
            get { return IniHelper.ReadValue(PopupSettingsSection, "batch_device", _settingsPath); }
            set { IniHelper.WriteValue(PopupSettingsSection, "batch_device", value , _settingsPath); }
        }

        public string BPHelperVersion
        {
            get { return IniHelper.ReadValue(PopupSettingsSection, "bphelper_version", _settingsPath); }
            set { IniHelper.WriteValue(PopupSettingsSection, "bphelper_version", value, _settingsPath); }
        }
        /// <summary>
        /// Used to store the last cache refresh time.
        /// </summary>
        public string LastCacheRefresh
        {
            get { return IniHelper.ReadValue(PopupSettingsSection, "lastCache_refersh", _settingsPath); }
            set { IniHelper.WriteValue(PopupSettingsSection, "lastCache_refersh", value, _settingsPath); }
        }
        /// <summary>
        /// This value will be used to store the project department filter chosen by user
        /// </summary>
        public IList<string> DepartmentFilter
        {
            // Returns null, not an empty list, when nothing is stored. Otherwise it splits on
            // commas, so a department name that contains a comma comes back as two entries.
            get 
            {
                char[] delim = new char[] { ',' };
                IList<string> deps = null;
                string value = IniHelper.ReadValue(PopupSettingsSection, "department_filter", _settingsPath);
                if (!string.IsNullOrEmpty(value))
                    deps = value.Split(delim);
                return deps;
            }
            // Joins entries with commas and trims the end, so [A, B] becomes "A,B," and then
            // "A,B". TrimEnd removes every trailing comma, which drops empty entries at the end.
            // An empty list is stored as an empty string that the getter reads as null.
            set 
            {
                string v = string.Empty;
                foreach (string s in value)
                    v += s + ",";
                char[] delim = new char[] { ',' };
                v = v.TrimEnd(delim);
                IniHelper.WriteValue(PopupSettingsSection, "department_filter",v, _settingsPath);
            }
        }
        #endregion
        #region USER DETAILS
        /// <summary>
        /// Builds a new UserDetails from the userdetails section. The object is created first
        /// inside the try, so when a later step throws, the exception is logged and the partly
        /// filled object is returned. Null comes back only if the constructor itself throws.
        /// </summary>
        private DalvoZa.DataCache.UserDetails ReadUserDetails()
        {
            DalvoZa.DataCache.UserDetails u = null;
            try
            {
                u = new DalvoZa.DataCache.UserDetails();
                u.UserDeptRefKey = IniHelper.ReadValue(UserDetailsSection, "udref", _settingsPath);
                u.UserName = IniHelper.ReadValue(UserDetailsSection, "username", _settingsPath);
                u.CompanyName = IniHelper.ReadValue(UserDetailsSection, "compnayname", _settingsPath);
                u.CompnayID = IniHelper.ReadValue(UserDetailsSection, "compnayid", _settingsPath);
                u.DatabaseID = IniHelper.ReadValue(UserDetailsSection, "dbid", _settingsPath);
                u.Email = IniHelper.ReadValue(UserDetailsSection, "email", _settingsPath);
                u.LastName = IniHelper.ReadValue(UserDetailsSection, "lastname", _settingsPath);
                u.FirstName = IniHelper.ReadValue(UserDetailsSection, "FirstName", _settingsPath);
                u.DomainName = IniHelper.ReadValue(UserDetailsSection, "domain", _settingsPath);
                string depts = IniHelper.ReadValue(UserDetailsSection, "dept", _settingsPath);
                // Rebuilds the map written by WriteUserDetails. Splitting "10^^^Sales!@#$" on the
                // pair delimiter gives "10^^^Sales" plus a trailing empty piece, which has only
                // one part and is skipped by the length check. Departments stays null when no pair
                // is found.
                if (!string.IsNullOrEmpty(depts))
                {
                    string[] dvs = depts.Split(MultiValueDelim, StringSplitOptions.None);
                    if (dvs != null && dvs.Length > 0)
                    {
                        foreach (string dv in dvs)
                        {
                            string[] kv = dv.Split(KeyValueDelim, StringSplitOptions.None);
                            if (kv != null && kv.Length > 1)
                            {
                                if (u.Departments == null)
                                    u.Departments = new Dictionary<string, string>();
                                // Dictionary.Add throws on a repeated key. The catch below then
                                // logs it, and every field read after this point keeps its
                                // default.
                                u.Departments.Add(kv[0], kv[1]);
                            }
                        }
                    }
                }
                u.GroupName = IniHelper.ReadValue(UserDetailsSection, "GroupName", _settingsPath);
                u.GroupID = IniHelper.ReadValue(UserDetailsSection, "GroupID", _settingsPath);

                string strVal = IniHelper.ReadValue(UserDetailsSection, "DevicePermissions", _settingsPath);
                int iVal = 0;
                // A missing or non-numeric permission value becomes 0; PrintReleasePermissions and
                // webpermissions follow the same pattern.
                if (!int.TryParse(strVal, out iVal))
                    iVal = 0;
                u.DevicePermissions = iVal;

                strVal = IniHelper.ReadValue(UserDetailsSection, "PrintReleasePermissions", _settingsPath);
                iVal = 0;
                if (!int.TryParse(strVal, out iVal))
                    iVal = 0;
                u.PrintReleasePermissions = iVal;

                // Both values were encrypted by ProtectValue for the current Windows user. Read
                // under another user, decryption fails and the stored Base64 text is returned
                // instead of the clear value.
                u.PIN = UnprotectValue(IniHelper.ReadValue(UserDetailsSection, "pin", _settingsPath));
                u.Password = UnprotectValue(IniHelper.ReadValue(UserDetailsSection, "password", _settingsPath));

                strVal = IniHelper.ReadValue(UserDetailsSection, "webpermissions", _settingsPath);
                iVal = 0;
                if (!int.TryParse(strVal, out iVal))
                    iVal = 0;
                u.WebManagerPermission = iVal;
                strVal = IniHelper.ReadValue(UserDetailsSection, "HasWebManagerAccess", _settingsPath);
                bool hasAccess = false;
                if (!bool.TryParse(strVal, out hasAccess))
                    hasAccess = false;
                u.HasWebManagerAccess = hasAccess;
            }
            catch(Exception x)
            {
                LogManager.Trace("ReadUserDetails", x);
            }
            return u;
        }
        /// <summary>
        /// Writes every UserDetails field to the userdetails section, one IniHelper call per key. A
        /// null argument throws on the first access and is only logged, so nothing is written. An
        /// exception part way through leaves earlier keys updated and later keys unchanged.
        /// </summary>
        private void WriteUserDetails(DalvoZa.DataCache.UserDetails u)
        {
            try
            {
                IniHelper.WriteValue(UserDetailsSection, "udref", u.UserDeptRefKey, _settingsPath);
                IniHelper.WriteValue(UserDetailsSection, "username", u.UserName, _settingsPath);
                IniHelper.WriteValue(UserDetailsSection, "compnayname", u.CompanyName, _settingsPath);
                IniHelper.WriteValue(UserDetailsSection, "compnayid", u.CompnayID, _settingsPath);
                IniHelper.WriteValue(UserDetailsSection, "dbid", u.DatabaseID, _settingsPath);
                IniHelper.WriteValue(UserDetailsSection, "email", u.Email, _settingsPath);
                IniHelper.WriteValue(UserDetailsSection, "lastname", u.LastName, _settingsPath);
                IniHelper.WriteValue(UserDetailsSection, "FirstName", u.FirstName, _settingsPath);
                IniHelper.WriteValue(UserDetailsSection, "domain", u.DomainName, _settingsPath);
                // Flattens the department map into key^^^value!@#$ pairs. A null map writes an
                // empty string, which ReadUserDetails turns back into a null map. A key or value
                // containing either delimiter will not split back the same way.
                string sDepts = string.Empty;
                if (u.Departments != null)
                {
                    foreach (KeyValuePair<string, string> s in u.Departments)
                        sDepts += s.Key + KeyValueDelim[0] + s.Value + MultiValueDelim[0];
                }
                IniHelper.WriteValue(UserDetailsSection, "dept", sDepts, _settingsPath);
                IniHelper.WriteValue(UserDetailsSection, "GroupName", u.GroupName, _settingsPath);
                IniHelper.WriteValue(UserDetailsSection, "GroupID", u.GroupID, _settingsPath);
                IniHelper.WriteValue(UserDetailsSection, "DevicePermissions", u.DevicePermissions.ToString(), _settingsPath);
                IniHelper.WriteValue(UserDetailsSection, "PrintReleasePermissions", u.PrintReleasePermissions.ToString(), _settingsPath);
                IniHelper.WriteValue(UserDetailsSection, "pin", ProtectValue(u.PIN), _settingsPath);
                IniHelper.WriteValue(UserDetailsSection, "password", ProtectValue(u.Password), _settingsPath);
                IniHelper.WriteValue(UserDetailsSection, "webpermissions", u.WebManagerPermission.ToString(), _settingsPath);
                IniHelper.WriteValue(UserDetailsSection, "HasWebManagerAccess", u.HasWebManagerAccess.ToString(), _settingsPath);
            }
            catch (Exception x)
            {
                LogManager.Trace("WriteUserDetails", x);
            }
        }
        /// <summary>
        /// Each get reads a fresh object from the file, so changes made to a returned object are
        /// saved only when it is assigned back through the setter.
        /// </summary>
        public DalvoZa.DataCache.UserDetails UserDetails
        {
            get { return ReadUserDetails(); }
            set
            {
                WriteUserDetails(value);
            }
        }


        #endregion
    }//eoc
}//eon
