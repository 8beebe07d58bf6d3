/*
 * Defines the XML shape of a user's preferences, with UserPreferences as the root element holding
 * user details, popup display settings, change flags and a list of favourite billing items. Server
 * name, address, port, credit balances and MFP access stay on the object in memory but are marked
 * XmlIgnore, so an XML round trip drops them. PreferencesStatusFlags records which sections
 * changed, and each UserFavouritesItem keeps its own IsChanged that only its IsFavouriteItem and
 * Action setters raise.
 */
using System;
using System.Xml.Serialization;
using DalvoZa.Common;
using DalvoZa.Business.Entity.AM;
using System.Collections.Generic;
using DalvoZa.Business.Entity.TR;

namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// User Details Structure
    /// </summary>
    [Serializable]
    public class UserDetails
    {
        /// <summary>
        /// The empty-string defaults cause these attributes to be written even when they were never
        /// set. MiddleName has no initializer and stays null, so it is left out of the output until
        /// it is assigned.
        /// </summary>
        [XmlAttribute("userdeptrefkey")]
        public String UserDeptRefKey = string.Empty;

        [XmlAttribute("username")]
        public String UserName = string.Empty;
        
        [XmlAttribute("databaseid")]
        public String DatabaseID = String.Empty;
        
        /// <summary>
        /// Middle name based on Last, First, Middle config in the configuration file
        /// </summary>
        [Trim]
        [XmlAttribute("middlename")]
        public String MiddleName { get; set; }

        [XmlAttribute("domainname")]
        public String DomainName = String.Empty;

        [XmlAttribute("firstname")]
        public String FirstName = String.Empty;

        [XmlAttribute("lastname")]
        public String LastName = String.Empty;

        [XmlAttribute("email")]
        public String Email = String.Empty;

        [XmlAttribute("groupname")]
        public String GroupName = String.Empty;

        [XmlAttribute("groupid")]
        public String GroupID = String.Empty;

        [XmlAttribute("pin")]
        public String PIN = String.Empty;

        [XmlAttribute("password")]
        public String Password = String.Empty;

        [XmlAttribute("devicepermissions")]
        public int DevicePermissions = 0x0;

        [XmlAttribute("printreleasepermissions")]
        public int PrintReleasePermissions = 0x0;

        /// <summary>
        /// WebManagerPermission defaults to -1, whereas the two permission fields above default to
        /// 0.
        /// </summary>
        [XmlAttribute("webmanagerpermission")]
        public int WebManagerPermission = -1;

        [XmlAttribute("haswebmanageraccess")]
        public bool HasWebManagerAccess = false;

        private List<DepartmentsEntity> _departments = null;
        /// <summary>
        /// With XmlElement on a list, every DepartmentsEntity is written as its own repeated
        /// departments element directly under userdetails, with no wrapping element.
        /// </summary>
        [XmlElement("departments")]
        public List<DepartmentsEntity> Departments
        {
            get { return _departments; }
            set { _departments = value; }
        }

        [XmlAttribute("maxsnoozetime")]
        public int MaxSnoozeTime { get; set; }

        [XmlAttribute("maxsnoozeclicks")]
        public int MaxSnoozeClicks { get; set; }

        [XmlAttribute("hasmellatiaaccess")]
        public bool HasMellatiaAccess { get; set; }

        /// <summary>
        /// MellatiaPortalURL Property.
        /// </summary>
        [XmlAttribute("mellatiaportalurl")]
        public String MellatiaPortalURL { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public UserDetails()
        {
            // Creating the list here means a new instance always has an empty, non-null
            // Departments. The setter still accepts null.
            _departments = new List<DepartmentsEntity>();
        }
    }

    /// <summary>
    /// Popup Billing Items Display Preferences
    /// </summary>
    [Serializable]
    public class PopupBillingItemsDisplayPreference
    {
        /// <summary>
        /// Neither member has an XML attribute, so each pair is written as child elements named
        /// Name and Value.
        /// </summary>
        public string Name { get; set; }

        public short Value { get; set; }
    }


    /// <summary>
    /// Popup Display Preferences Structure
    /// </summary>
    [Serializable]
    public class PopupDisplayPreferences
    {
        private List<PopupBillingItemsDisplayPreference> _billingItemsDisplayPreference;

        [XmlElement("position")]
        public EnumPopupPosition Position;
        
        /// <summary>
        /// The member name and the XML name differ, so renaming the field leaves the XML unchanged,
        /// but editing "autoselectbillinginfo" stops older XML from loading into it.
        /// </summary>
        [XmlAttribute("autoselectbillinginfo")]
        public bool AutoSelectLastBillingInfo;

        [XmlAttribute("donotshowballontips")]
        public bool DonotShowBallonTips;

        /// <summary>
        /// Only the list and FavDisplayOption are set explicitly. Position and the two bool fields
        /// keep their language defaults.
        /// </summary>
        public PopupDisplayPreferences()
        {
            _billingItemsDisplayPreference = new List<PopupBillingItemsDisplayPreference>();
            FavDisplayOption = DalvoZa.Common.FavoritesDisplayOption.Default;
        }

        /// <summary>
        /// Each item is written as a repeated billingitemdisplaypreference element with no wrapping
        /// element.
        /// </summary>
        [XmlElement("billingitemdisplaypreference")]
        public List<PopupBillingItemsDisplayPreference> BillingItemsDisplayPreference
        {
            get { return _billingItemsDisplayPreference; }
            set { _billingItemsDisplayPreference = value; }
        }

        [XmlElement("favdisplayoption")]
        public FavoritesDisplayOption FavDisplayOption { get; set; }
    }

    /// <summary>
    /// MFP Access Structure
    /// </summary>
    [Serializable]
    public class MfpAccess
    {
        /// <summary>
        /// Print Allowed Flag.
        /// </summary>
        public bool MfpAccessAllowPrint;
        
        /// <summary>
        /// Copy Allowed Flag.
        /// </summary>
        public bool MfpAccessAllowCopy;
        
        /// <summary>
        /// Scan Allowed Flag.
        /// </summary>
        public bool MfpAccessAllowScan;
        
        /// <summary>
        /// Fax Allowed Flag.
        /// </summary>
        public bool MfpAccessAllowFax;
        
        /// <summary>
        /// DocStore Allowed Flag.
        /// </summary>
        public bool MfpAccessAllowDocStore;
        
        /// <summary>
        /// Color Print Allowed Flag.
        /// </summary>
        public bool MfpAccessAllowColorPrint;
        
        /// <summary>
        /// Black and White Print Allowed Flag.
        /// </summary>
        public bool MfpAccessAllowBWPrint;
        
        /// <summary>
        /// Duplex Allowed Flag.
        /// </summary>
        public bool MfpAccessAllowDuplex;
    }

    /// <summary>
    /// MFP Balance Structure
    /// </summary>
    [Serializable]
    public class UserBalance
    {
        /// <summary>
        /// Print Credit Balance.
        /// </summary>
        public double PrintCreditBalance = 0.0;

        /// <summary>
        /// Copy Credit Balance.
        /// </summary>
        public double CopyCreditBalance = 0.0;

        /// <summary>
        /// Scan Credit Balance.
        /// </summary>
        public double ScanCreditBalance = 0.0;

        /// <summary>
        /// Copies the three balances into a new UserBalance, so changing the copy leaves this
        /// instance unchanged.
        /// </summary>
        public UserBalance Clone()
        {
            UserBalance userbal = new UserBalance();
            userbal.PrintCreditBalance = this.PrintCreditBalance;
            userbal.CopyCreditBalance = this.CopyCreditBalance;
            userbal.ScanCreditBalance = this.ScanCreditBalance;
            return userbal;
        }
    }

    /// <summary>
    /// User Favorite Item Structure
    /// </summary>
    [Serializable]
    public class UserFavouritesItem
    {
        /// <summary>
        /// Despite its name, this field is the backing store for BillingTypeID.
        /// </summary>
        private Guid _billingItems = Guid.Empty;

        /// <summary>
        /// The backing store for UserFavoriteID is kept as a Guid, while the property exposes it as
        /// a string.
        /// </summary>
        private Guid _userFavoriteIDs = Guid.Empty;

        /// <summary>
        /// Not serialized. It is set to true by the IsFavouriteItem and Action setters, and nothing
        /// in this class sets it back to false.
        /// </summary>
        [XmlIgnore]
        public bool IsChanged = false;
        /// <summary>
        /// Not serialized, and nothing in this class assigns it, so it stays null unless outside
        /// code sets it.
        /// </summary>
        [XmlIgnore]
        public DateTime? LastCerateUTC = null;

        public UserFavouritesItem()
        {
            BillingItems = new List<BillingItems>();
            OrdinalNumber = 0;
            IsFavourite = false;
            FavType = 0;
            FavID = string.Empty;
            // The constructor writes the field rather than the Action property, so a new item
            // starts with IsChanged false.
            action = OperationType.None;
        }

        [XmlElement("billinglist")]
        public List<BillingItems> BillingItems { get; set; }

         /// <summary>
         /// Scans BillingItems in order and returns the first item whose FieldId matches
         /// FieldID.ToString(), or null if none matches. Guid.ToString() gives lower-case
         /// hyphenated text and == is case-sensitive, so a stored "3F25..." does not match
         /// "3f25...". The loop throws if BillingItems has been set to null.
         /// </summary>
         public BillingItems GetBillingFieldValue(Guid FieldID)
         {
             foreach (BillingItems item in BillingItems)
             {
                 if (item.FieldId == FieldID.ToString())
                 {
                     return item;
                 }
             }
            return null;
         }

         /// <summary>
         /// Returns true only if a single item matches both the field and the value, using the same
         /// string comparison as GetBillingFieldValue.
         /// </summary>
         public bool HasFieldValue(Guid FieldID, Guid ValueID)
         {
             foreach (BillingItems item in BillingItems)
             {
                 if (item.FieldId == FieldID.ToString() && item.Value == ValueID.ToString() )
                 {
                     return true;
                 }
             }
             return false;
         }
        
        
        [XmlAttribute("billingtypeid")]
        public Guid BillingTypeID
        {
            get { return _billingItems; }
            set { _billingItems = value; }
        }

        [Trim]
        [XmlAttribute("userfavoriteid")]
        public String UserFavoriteID
        {
            // AsString is an extension method from DalvoZa.Common. Its exact output format is not
            // defined here.
            get { return _userFavoriteIDs.AsString();  }
            // Guid.Parse throws FormatException for text that is not a GUID and
            // ArgumentNullException for null, so a malformed userfavoriteid attribute makes
            // deserialization fail.
            set { _userFavoriteIDs = Guid.Parse(value); }
        }

        [Trim]
        [XmlAttribute("comments")]
        public String Comments { get; set; }


        /// <summary>
        /// Setting IsFavourite directly does not set IsChanged. Only the IsFavouriteItem wrapper
        /// below does.
        /// </summary>
        [XmlAttribute("isfavorite")]
        public bool IsFavourite { get; set; }

        [XmlAttribute("ordinalnumber")]
        public int OrdinalNumber { get; set; }

        [Trim]
        [XmlAttribute("favid")]
        public String FavID { get; set; }

        [XmlAttribute("favtype")]
        public int FavType { get; set; }

        /// <summary>
        /// This is a second view of IsFavourite that records a change on every set, even when the
        /// value is the same. Because it is XmlIgnore, deserialization does not set IsChanged
        /// through it.
        /// </summary>
        [XmlIgnore]
        public bool IsFavouriteItem
        {
            get { return IsFavourite; }
            set { IsFavourite = value; IsChanged = true; }
        }

        private OperationType action = OperationType.None;

        [XmlElement("action")]
        public OperationType Action
        {
            get
            {
                return action;
            }
            // XmlSerializer calls this setter when an action element is present, so a deserialized
            // item with an action comes back with IsChanged true.
            set
            {
                action = value;
                IsChanged = true;
            }
        }
    }

    /// <summary>
    /// Preferences Status Flags
    /// </summary>
    [Serializable]
    public class PreferencesStatusFlags
    {
        /// <summary>
        /// UserDetailsFlag.
        /// </summary>
        [XmlAttribute("userdetailsflag")]
        public bool UserDetailsFlag { get; set; }

        /// <summary>
        /// FavoriteProjectsFlag.
        /// </summary>
        [XmlAttribute("favoriteprojectsflag")]
        public bool FavoriteProjectsFlag { get; set; }

        /// <summary>
        /// AccessPoliciesFlag.
        /// </summary>
        [XmlAttribute("accesspoliciesflag")]
        public bool AccessPoliciesFlag { get; set; }

        /// <summary>
        /// PopupPreferencesFlag.
        /// </summary>
        [XmlAttribute("popuppreferencesflag")]
        public bool PopupPreferencesFlag { get; set; }

        /// <summary>
        /// MfpAccessPreferencesFlag.
        /// </summary>
        [XmlAttribute("Mfpaccesspreferencesflag")]
        public bool MfpAccessPreferencesFlag { get; set; }

        /// <summary>
        /// UserBalancesFlag.
        /// </summary>
        [XmlAttribute("userbalancesflag")]
        public bool UserBalancesFlag { get; set; }

        /// <summary>
        /// Sets all six section flags to one value. SetFlags(false) has the same effect as Reset.
        /// </summary>
        public void SetFlags(bool bFlagValue)
        {
            UserDetailsFlag = bFlagValue;
            FavoriteProjectsFlag = bFlagValue;
            AccessPoliciesFlag = bFlagValue;
            PopupPreferencesFlag = bFlagValue;
            MfpAccessPreferencesFlag = bFlagValue;
            UserBalancesFlag = bFlagValue;
        }

        public void Reset()
        {
            UserDetailsFlag = false;
            FavoriteProjectsFlag = false;
            AccessPoliciesFlag = false;
            PopupPreferencesFlag = false;
            MfpAccessPreferencesFlag = false;
            UserBalancesFlag = false;
        }

        /// <summary>
        /// True if at least one of the six flags is set. For example, with only UserBalancesFlag
        /// true the result is true, and after Reset it is false.
        /// </summary>
        [XmlIgnore]
        public bool IsChanged
        {
            get
            {
                if (UserDetailsFlag == true || FavoriteProjectsFlag == true ||
                    AccessPoliciesFlag == true || PopupPreferencesFlag == true ||
                    MfpAccessPreferencesFlag == true || UserBalancesFlag == true)
                {
                    return true;
                }
                return false;
            }
        }

        public PreferencesStatusFlags()
        {
        }

        /// <summary>
        /// Copies the six flags one by one, so later changes to either object do not affect the
        /// other. Passing null throws.
        /// </summary>
        public PreferencesStatusFlags(PreferencesStatusFlags refrence)
        {
            UserDetailsFlag = refrence.UserDetailsFlag;
            FavoriteProjectsFlag = refrence.FavoriteProjectsFlag;
            AccessPoliciesFlag = refrence.AccessPoliciesFlag;
            PopupPreferencesFlag = refrence.PopupPreferencesFlag;
            MfpAccessPreferencesFlag = refrence.MfpAccessPreferencesFlag;
            UserBalancesFlag = refrence.UserBalancesFlag;
        }
    }

    /// <summary>
    /// User Preferences Class
    /// </summary>
    [XmlRoot("userpreferences")]
    [Serializable]
    public class UserPreferences
    {
        /// <summary>
        /// The server fields are XmlIgnore and must be set again after deserialization. ServerPort
        /// falls back to 80.
        /// </summary>
        [XmlIgnore]
        public String ServerName = String.Empty;

        [XmlIgnore]
        public String ServerIP = String.Empty;

        [XmlIgnore]
        public string ServerFQDN = string.Empty;

        [XmlIgnore]
        public int ServerPort = 80;

        [XmlElement("flags")]
        public PreferencesStatusFlags Flags = new PreferencesStatusFlags();

        /// <summary>
        /// Credit balances and MFP access are XmlIgnore as well, so they are not part of the
        /// serialized userpreferences document.
        /// </summary>
        [XmlIgnore]
        public UserBalance UserCreditBalances = new UserBalance();

        [XmlIgnore]
        public MfpAccess MFPAccess = new MfpAccess();

        [XmlElement("popupdisplaypreferences")]
        public PopupDisplayPreferences DisplayPreferences = new PopupDisplayPreferences();

        [XmlElement("userdetails")]
        public UserDetails UserDetails = new UserDetails();

        private List<UserFavouritesItem> _favorites;

        [XmlElement("userfavoritelist")]
        public List<UserFavouritesItem> Favorites
        {
            get { return _favorites; }
            set { _favorites = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public UserPreferences()
        {
            // Favorites starts as an empty list, and each entry is written as a repeated
            // userfavoritelist element.
            _favorites = new List<UserFavouritesItem>();
        }
    }
}
