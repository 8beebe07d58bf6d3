/*
 * Holds a user's cached preferences, converts them to and from XML, and downloads them from a
 * server over HTTP POST. PreferencesStatusFlags has one flag per section, and those flags drive
 * all three steps. The downloader asks only for the sections whose flags are set. The section
 * parsers set a flag for each section they read. Serilize writes a section only when its flag is
 * set. UserPrefDownloader builds the request XML and URL, sends them, and hands the XML reader to
 * UserPreferences.DeSerilize once a response element with status 1 is found. The result reports a
 * new cache only when DeSerilize leaves at least one flag set.
 */
using System;
using System.Text;
using System.Xml;
using System.Net;
using DalvoZa.Common;
using Cyvaro.FrameWork;
using Cyvaro.FrameWork.LogManagement;

namespace DalvoZa.DataCache
{
    //**********************************************************************
    //**********************************************************************
    public class PreferencesStatusFlags : IDeepCloneable<PreferencesStatusFlags>
    {
        /// <summary>
        /// One flag per preference section, all starting false. In a request a set flag asks for
        /// that section. After parsing, a set flag means the section was received. When writing, a
        /// set flag makes Serilize include the section.
        /// </summary>
        public bool UserDetailsFlag = false;
        public bool FavoriteProjectsFlag = false;
        public bool AccessPoliciesFlag = false;
        public bool PopupPreferencesFlag = false;
        public bool MfpAccessPreferencesFlag = false;
        public bool UserBalancesFlag = false;

        //**********************************************************************
        #region IDeepCloneable Members
        public PreferencesStatusFlags Clone()
        {
            // Copies all six flags into a new instance, so changing the clone leaves this object
            // unchanged.
            PreferencesStatusFlags n = new PreferencesStatusFlags();
            n.UserDetailsFlag = this.UserDetailsFlag;
            n.FavoriteProjectsFlag = this.FavoriteProjectsFlag;
            n.AccessPoliciesFlag = this.AccessPoliciesFlag;
            n.PopupPreferencesFlag = this.PopupPreferencesFlag;
            n.MfpAccessPreferencesFlag = this.MfpAccessPreferencesFlag;
            n.UserBalancesFlag = this.UserBalancesFlag;
            return n;
        }
        //*********************************************************************
        object IDeepCloneable.Clone()
        {
            // The non-generic interface member returns the same typed deep copy.
            return this.Clone();
        }

        //*********************************************************************
        /// <summary>
        /// Setz alle Flags gleichzeitig
        /// </summary>
        /// <param name="bFlagValue"></param>
        public void SetFlags(bool bFlagValue)
        {            
            // Calling SetFlags(true) marks every section, including mfp access and balances.
            // BuildRequestXML still turns only four of them into requested attributes.
            this.UserDetailsFlag = bFlagValue;
            this.FavoriteProjectsFlag = bFlagValue;
            this.AccessPoliciesFlag = bFlagValue;
            this.PopupPreferencesFlag = bFlagValue;
            this.MfpAccessPreferencesFlag = bFlagValue;
            this.UserBalancesFlag = bFlagValue;
        }

        /// <summary>
        /// Does the same as SetFlags(false).
        /// </summary>
        public void Reset()
        {
            this.UserDetailsFlag = false;
            this.FavoriteProjectsFlag = false;
            this.AccessPoliciesFlag = false;
            this.PopupPreferencesFlag = false;
            this.MfpAccessPreferencesFlag = false;
            this.UserBalancesFlag = false;
        }

        //****************************************************************
        #endregion
        /// <summary>
        /// Gibt zurück, ob einer der Flags gesetzt ist
        /// </summary>
        public bool IsChanged
        {
            get
            {
                // Returns false only when all six flags are false, so a single set flag, for
                // example AccessPoliciesFlag alone, makes IsChanged true. DeSerilize passes this
                // value on as its "new data" result.
                if (this.UserDetailsFlag == false &&
                this.FavoriteProjectsFlag == false &&
                this.AccessPoliciesFlag == false &&
                this.PopupPreferencesFlag == false &&
                this.MfpAccessPreferencesFlag == false &&
                this.UserBalancesFlag == false
                )
                {
                    return false;
                }
                return true;
            }
        }
    }

    //*******************************************************************
    //*******************************************************************
    public class UserPreferences : IDeepCloneable<UserPreferences>
    {
        /// <summary>
        /// Capsulates the status flags
        /// </summary>
        public PreferencesStatusFlags Flags = new PreferencesStatusFlags();

        /// <summary>
        /// all favourites of the user
        /// </summary>
        public UserFavourites Favourites = new UserFavourites();

        /// <summary>
        /// user pre-calculated credit balance
        /// </summary>
        public UserBalance UserCreditBalances = new UserBalance();

        /// <summary>
        /// mfp access preferences
        /// </summary>
        public MfpAccess MFPAccess = new MfpAccess();

        /// <summary>
        /// the display preferences
        /// </summary>
        public PopupDisplayPreferences DisplayPreferences =
            new PopupDisplayPreferences();

        /// <summary>
        /// the access policy
        /// </summary>
        public AccessPolicy APL = new AccessPolicy();

        /// <summary>
        /// information about the user login
        /// </summary>
        public UserDetails UserDetails = new UserDetails();

        //*************
        public string ServerName = String.Empty;
        public string ServerIP = String.Empty;
        public string ServerFQDN = String.Empty;
        /// <summary>
        /// Stays 80 unless a server element has a port attribute that converts to an integer.
        /// </summary>
        public int ServerPort = 80;

        //****************************************************************
        #region IDeepCloneable Members
        public UserPreferences Clone()
        {
            // Starts from a fresh instance with default members. If a member of this object is
            // null, the clone keeps the new default object for it, not null.
            UserPreferences pref = new UserPreferences();

            // Assigning the server strings is enough, because strings are immutable and the port
            // is a value type.
            pref.ServerName = this.ServerName;
            pref.ServerIP = this.ServerIP;
            pref.ServerFQDN = this.ServerFQDN;
            pref.ServerPort = this.ServerPort;

            // Each non-null section is copied with its own Clone, so the copy shares no section
            // objects with the source.
            if (this.Flags != null)
                pref.Flags = this.Flags.Clone();

            if (this.Favourites != null)
                pref.Favourites = this.Favourites.Clone();

            if (this.UserCreditBalances != null)
                pref.UserCreditBalances = this.UserCreditBalances.Clone();

            if (this.MFPAccess != null)
                pref.MFPAccess = this.MFPAccess.Clone();

            if (this.DisplayPreferences != null)
                pref.DisplayPreferences = this.DisplayPreferences.Clone();

            if (this.APL != null)
                pref.APL = this.APL.Clone();

            if (this.UserDetails != null)
                pref.UserDetails = this.UserDetails.Clone();

            return pref;
        }
        //*********************************************************************
        object IDeepCloneable.Clone()
        {
            return this.Clone();
        }
        #endregion
        //****************************************************************



        /// <summary>
        /// deserilizes the xml document to update the prefernce object
        /// </summary>
        /// <param name="xReader"></param>
        /// <returns></returns>
        public bool DeSerilize(XmlReader xReader)
        {
            try
            {
                // Walks every node of the remaining document. The section parsers advance this
                // same reader into their children, so the walk picks up after whatever each of
                // them consumed.
                while (xReader.Read())
                {                        
                    // Only element nodes with these exact names are acted on. Matching is by name,
                    // not depth, so an element with one of these names is handled wherever it
                    // appears.
                    if (xReader.NodeType == XmlNodeType.Element &&
                        xReader.Name == "user_preferences")
                    {                        
                        // GetAttribute returns null when an attribute is absent, so a root element
                        // without name or aplrefkey sets these members to null. No flag is set
                        // here.
                        this.UserDetails.UserName = xReader.GetAttribute("name");
                        this.APL.APLKey = xReader.GetAttribute("aplrefkey");
                    }
                    else if (xReader.NodeType == XmlNodeType.Element &&
                        xReader.Name == "server")
                    {
                        // The server attributes are assigned as read, and any missing one becomes
                        // null. The server element sets no flag, so on its own it does not make
                        // the result true.
                        this.ServerName = xReader.GetAttribute("name");
                        this.ServerIP = xReader.GetAttribute("ip");
                        this.ServerFQDN = xReader.GetAttribute("fqdn");
                        // The port changes only when the attribute is present and converts. For
                        // example "8080" sets 8080, while "abc" is logged and leaves the previous
                        // port in place.
                        string attr = xReader.GetAttribute("port");
                        if (!String.IsNullOrEmpty(attr))
                        {
                            try
                            {
                                this.ServerPort = Convert.ToInt32(attr);
                            }
                            catch (Exception eee)
                            {
                                LogManager.Trace("ParseFav convert port", eee);
                            }
                        }
                    }
                    else if (xReader.NodeType == XmlNodeType.Element &&
                        xReader.Name == "userdetails")
                    {
                        ParseUserDetails(xReader);
                    }
                    else if (xReader.NodeType == XmlNodeType.Element &&
                        xReader.Name == "apl")
                    {
                        ParseAPL(xReader);
                    }
                    else if (xReader.NodeType == XmlNodeType.Element &&
                        xReader.Name == "popup_preferences")
                    {
                        ParsePopupPreferences(xReader);
                    }
                    else if (xReader.NodeType == XmlNodeType.Element &&
                        xReader.Name == "favourites")
                    {
                        ParseFavourites(xReader);
                    }
                    else
                    {
                        // Every other node reaches this branch, including end tags, text and the
                        // mfp_access and credit_balance elements that Serilize writes, so each one
                        // produces a trace entry.
                        LogManager.TraceEx("Pref.DeSerilize",
                            "unknown xml node for processing",
                            xReader.Name);
                    }
                }
                // The result depends only on the flags the section parsers set. A document holding
                // only user_preferences and server elements returns false even though it changed
                // the name and server fields.
                return this.Flags.IsChanged;
            }
            catch (Exception eee)
            {
                LogManager.Trace("Parse Preferences", eee);
            }
            // Reached only after an exception in reading or in a section parser. Changes applied
            // before the failure stay on this object.
            return false;
        }

        /// <summary>
        /// Serilize the preference object into xml text format based on the flags set
        /// </summary>
        /// <returns></returns>
        public string Serilize()
        {
            string result = String.Empty;
            try
            {
                StringBuilder sb = new StringBuilder();
                // The writer buffers into the StringBuilder, and the text is complete only after
                // Close at the end.
                XmlWriter xWriter = XmlWriter.Create(sb);

                xWriter.WriteStartDocument();
                xWriter.WriteStartElement("user_preferences");

                // The root always carries the user name and is always followed by a server
                // element. Everything after that depends on the flags.
                xWriter.WriteAttributeString("name", this.UserDetails.UserName);
                //***
                xWriter.WriteStartElement("server");
                xWriter.WriteAttributeString("name", this.ServerName);
                xWriter.WriteAttributeString("ip", this.ServerIP);
                xWriter.WriteAttributeString("fqdn", this.ServerFQDN);
                xWriter.WriteAttributeString("port", this.ServerPort.ToString());
                xWriter.WriteEndElement();


                //*** user details
                if (this.Flags.UserDetailsFlag == true)
                {
                    // Sections are written in a fixed order: userdetails, apl, popup_preferences,
                    // mfp_access, credit_balance, favourites. Each one appears only when its flag
                    // is set.
                    xWriter.WriteStartElement("userdetails");

                    xWriter.WriteAttributeString("dbid", this.UserDetails.DatabaseID);
                    xWriter.WriteAttributeString("domain", this.UserDetails.DomainName);
                    xWriter.WriteAttributeString("firstname", this.UserDetails.FirstName);
                    xWriter.WriteAttributeString("lastname", this.UserDetails.LastName);
                    xWriter.WriteAttributeString("email", this.UserDetails.Email);
                    xWriter.WriteAttributeString("groupname", this.UserDetails.GroupName);
                    xWriter.WriteAttributeString("groupid", this.UserDetails.GroupID);
                    xWriter.WriteAttributeString("permission_device", this.UserDetails.DevicePermissions.ToString());
                    xWriter.WriteAttributeString("permission_printrelease", this.UserDetails.PrintReleasePermissions.ToString());
                    xWriter.WriteAttributeString("pin", this.UserDetails.PIN);
                    xWriter.WriteAttributeString("password", this.UserDetails.Password);
                    // Each department is written with the dictionary key as id and the stored
                    // value as name. ParseUserDetails uses the same mapping when it reads them
                    // back.
                    foreach (String strDepID in this.UserDetails.Departments.Keys)
                    {
                        xWriter.WriteStartElement("department");
                        String strDepName = this.UserDetails.Departments[strDepID];
                        xWriter.WriteAttributeString("name", strDepName);
                        xWriter.WriteAttributeString("id", strDepID);
                        xWriter.WriteEndElement();
                    }
                    xWriter.WriteEndElement();
                }

                //*** apl
                if (this.Flags.AccessPoliciesFlag == true)
                {
                    xWriter.WriteStartElement("apl");
                    // The policy key goes in a key attribute here, which is the attribute ParseAPL
                    // reads. The aplrefkey attribute on the root is not written.
                    xWriter.WriteAttributeString("key",this.APL.APLKey.ToString());
                    foreach (AplEntry item in this.APL.AplList)
                    {
                        xWriter.WriteStartElement("item");
                        xWriter.WriteAttributeString("type", item.FieldID);
                        xWriter.WriteAttributeString("value", item.Value.ToString());
                        xWriter.WriteAttributeString("access", item.AccessType.ToString());
                        xWriter.WriteEndElement();
                    }
                    xWriter.WriteEndElement();
                }

                //*** popup_preferences
                if (this.Flags.PopupPreferencesFlag == true)
                {
                    xWriter.WriteStartElement("popup_preferences");
                    // typ. priorities
                    xWriter.WriteStartElement("billing");
                    // Each billing display entry becomes an item with a key attribute and a
                    // numeric value attribute, the pair that ParsePopupPreferences reads back as
                    // Int16.
                    foreach (string ci in DisplayPreferences.BillingItemsDisplayPreference.Keys)
                    {
                        xWriter.WriteStartElement("item");
                        xWriter.WriteAttributeString("key", ci);
                        xWriter.WriteAttributeString("value",
                            DisplayPreferences.BillingItemsDisplayPreference[ci].ToString());
                        xWriter.WriteEndElement();
                    }
                    xWriter.WriteEndElement();

                    // popup stuff
                    xWriter.WriteStartElement("popup");
                    // These values are written with ToString, so the booleans come out as "True"
                    // or "False". ParsePopupPreferences treats only "1" as true.
                    xWriter.WriteAttributeString("position", DisplayPreferences.Position.ToString());
                    xWriter.WriteAttributeString("autoselectlastinfo", DisplayPreferences.AutoSelectLastBillingInfo.ToString());
                    xWriter.WriteAttributeString("dontshowballontips", DisplayPreferences.DonotShowBallonTips.ToString());
                    xWriter.WriteAttributeString("showonlyfavourites", DisplayPreferences.ShowOnlyFavourites.ToString());
                    xWriter.WriteAttributeString("limitlisttodepartment", DisplayPreferences.LimitListToDepartments.ToString());
                    xWriter.WriteEndElement();

                    xWriter.WriteEndElement();
                }


                //*** mfp_access
                if (this.Flags.MfpAccessPreferencesFlag == true)
                {
                    xWriter.WriteStartElement("mfp_access");
                    // The MFP access booleans are written as "1" or "0", unlike the popup flags
                    // above.
                    xWriter.WriteAttributeString("allow_print",
                        (this.MFPAccess.MfpAccessAllowPrint == true? "1":"0"));
                    xWriter.WriteAttributeString("allow_copy",
                        (this.MFPAccess.MfpAccessAllowCopy == true ? "1" : "0"));
                    xWriter.WriteAttributeString("allow_scan",
                        (this.MFPAccess.MfpAccessAllowScan == true ? "1" : "0"));
                    xWriter.WriteAttributeString("allow_fax",
                        (this.MFPAccess.MfpAccessAllowFax == true ? "1" : "0"));
                    xWriter.WriteAttributeString("allow_docstore",
                        (this.MFPAccess.MfpAccessAllowDocStore == true ? "1" : "0"));
                    xWriter.WriteAttributeString("allow_colorprint",
                        (this.MFPAccess.MfpAccessAllowColorPrint == true ? "1" : "0"));
                    xWriter.WriteAttributeString("allow_bwprint",
                        (this.MFPAccess.MfpAccessAllowBWPrint == true ? "1" : "0"));
                    xWriter.WriteAttributeString("allow_duplex",
                        (this.MFPAccess.MfpAccessAllowDuplex == true ? "1" : "0"));

                    xWriter.WriteEndElement();
                }

                //*** credit_balance
                if (this.Flags.UserBalancesFlag == true)
                {
                    xWriter.WriteStartElement("credit_balance");
                    xWriter.WriteAttributeString("print_balance",
                        this.UserCreditBalances.PrintCreditBalance.ToString());
                    xWriter.WriteAttributeString("copy_balance",
                        this.UserCreditBalances.CopyCreditBalance.ToString());
                    xWriter.WriteAttributeString("scan_balance",
                        this.UserCreditBalances.ScanCreditBalance.ToString());
                    xWriter.WriteEndElement();
                }

                //*** favourites
                if (this.Flags.FavoriteProjectsFlag == true)
                {
                    xWriter.WriteStartElement("favourites");

                    //*****************
                    foreach (int ordinal in this.Favourites.FavouritesList.Keys)
                    {
                        // The list is read by ordinal key and the value is cast to
                        // UserFavouritesItem, so every stored value must be that type or the cast
                        // throws and the method returns an empty string.
                        UserFavouritesItem fav = (UserFavouritesItem)
                            this.Favourites.FavouritesList[ordinal];
                        // Only favourites whose IsChanged is true are written. The favourites
                        // element is still written, possibly empty, whenever the flag is set.
                        if (fav.IsChanged == true)
                        {
                            xWriter.WriteStartElement("item");
                            xWriter.WriteAttributeString("id", fav.FavID);
                            xWriter.WriteAttributeString("type", fav.FavType.ToString());
                            xWriter.WriteAttributeString("isfavourite", fav.IsFavourite == true ? "1" : "0");
                            xWriter.WriteAttributeString("ordinal", fav.OrdinalNumber.ToString());
                            // DateTime.ToString and DateTime.Parse in ParseFavourites both use the
                            // current culture, so the timestamp reads back correctly when both
                            // sides share a culture.
                            xWriter.WriteAttributeString("createutc", fav.LastCerateUTC.ToString());
                            
                            xWriter.WriteAttributeString("action", fav.action);
                            foreach (string field in fav.BillingFields.Keys)
                            {
                                xWriter.WriteStartElement("field");
                                xWriter.WriteAttributeString("id",field);
                                xWriter.WriteAttributeString("value", fav.BillingFields[field]);
                                xWriter.WriteEndElement();
                            }
                            xWriter.WriteEndElement();
                        }
                    }
                    //*****************
                    xWriter.WriteEndElement();
                }

                // ** end document
                xWriter.WriteEndElement();
                xWriter.WriteEndDocument();
                // Close flushes the end of the document into the StringBuilder. Reading sb before
                // this could return truncated XML.
                xWriter.Close();
                result = sb.ToString();                
            }
            catch (Exception eee)
            {                
                LogManager.Trace("Serilize", eee);              
            }
            // An empty string means an exception occurred while writing. The exception is logged,
            // not thrown.
            return result;
        }

        #region private function
        private bool ParseFavourites(XmlReader xReader)
        {
            try
            {
                // ordinalBase is the next key used for a favourite whose ordinal is already taken.
                // It starts at 100, comes from the count attribute when present, and counts
                // downward.
                int ordinalBase = 100;
                try
                {
                    string attr = xReader.GetAttribute("count");
                    if (!String.IsNullOrEmpty(attr))
                    {
                        // For count="5", the first duplicate ordinal is stored under key 5 and the
                        // next under 4.
                        ordinalBase = Convert.ToInt32(attr);
                    }

                }
                catch (Exception eee)
                {

                    LogManager.Trace("ParseFavourites", eee);
                    // An unparseable count falls back to 1000, not to the default 100.
                    ordinalBase = 1000;
                }


                // Moves the reader to the first item child. With no item children nothing is
                // added, the flag stays as it was, and the method returns false.
                if (xReader.ReadToDescendant("item"))
                {
                    do
                    {
                        UserFavouritesItem item = new UserFavouritesItem();
                        // All of the item's attributes must be read before ParseFavItem runs. Once
                        // the reader moves into the field children, GetAttribute would read from a
                        // field element instead.
                        item.FavID = xReader.GetAttribute("id");

                        string attr = xReader.GetAttribute("type");
                        if (!String.IsNullOrEmpty(attr))
                        {
                            try
                            {
                                item.FavType = Convert.ToInt32(attr);
                            }
                            catch (Exception eee)
                            {

                                LogManager.Trace("ParseFavourites convert type", eee);
                            }
                        }

                        attr = xReader.GetAttribute("isfavourite");
                        // Only the exact text "1" marks a favourite. A missing attribute or any
                        // other text gives false.
                        item.IsFavourite = (attr == "1" ? true : false);

                        attr = xReader.GetAttribute("ordinal");
                        item.action = xReader.GetAttribute("action");
                        // If ordinal is missing or does not convert, the item keeps the ordinal it
                        // was created with, which may collide and send it to the renumbering
                        // branch below.
                        if (!String.IsNullOrEmpty(attr))
                        {
                            try
                            {
                                item.OrdinalNumber = Convert.ToInt32(attr);
                            }
                            catch (Exception eee)
                            {

                                LogManager.Trace("ParseFavourites ordinal type", eee);
                            }
                        }
                        //***
                        attr = xReader.GetAttribute("createutc");
                        if (!String.IsNullOrEmpty(attr))
                        {
                            try
                            {
                                // DateTime.Parse follows the current culture. A failure is logged
                                // and the item keeps its initial timestamp.
                                item.LastCerateUTC = DateTime.Parse(attr);
                            }
                            catch (Exception eee)
                            {

                                LogManager.Trace("ParseFavourites UTC", eee);
                            }

                        }

                        // Fills BillingFields from the item's field children. Its return value is
                        // ignored, so an item with no fields is still added.
                        ParseFavItem(xReader, item);

                        // Favourites are keyed by ordinal. The first item with a given ordinal
                        // keeps it, and later items with the same ordinal are given ordinalBase
                        // instead.
                        if (this.Favourites.FavouritesList.ContainsKey(item.OrdinalNumber) == false)
                        {
                            this.Favourites.FavouritesList.Add(item.OrdinalNumber, item);
                        }
                        else
                        {
                            //generate new ordinal number
                            item.OrdinalNumber = ordinalBase;
                            // Example with count 100: three items all with ordinal 2 are stored
                            // under 2, 100 and 99, and each renumbered item's OrdinalNumber is
                            // changed to match.
                            ordinalBase--;
                            this.Favourites.FavouritesList.Add(item.OrdinalNumber, item);
                        }
                    } while (xReader.ReadToNextSibling("item"));
                    // Checks the list's total count, which may include entries added before this
                    // call, and sets the favourites flag when the list is non-empty.
                    if (this.Favourites.FavouritesList.Count > 0)
                    {
                        this.Flags.FavoriteProjectsFlag = true;
                    }
                    return true;
                }
            }
            catch (Exception eee)
            {
                LogManager.Trace("fav parsefavourites", eee);
            }
            return false;
        }

        private bool ParseFavItem(XmlReader xReader, UserFavouritesItem item)
        {
            try
            {
                // Returns false when the item has no field children. Otherwise it walks the
                // sibling field elements.
                if (xReader.ReadToDescendant("field"))
                {
                    do
                    {
                        string id = xReader.GetAttribute("id");
                        string val = xReader.GetAttribute("value");
                        // A field is kept only when both id and value are non-empty. A field with
                        // value "" is skipped silently.
                        if (!String.IsNullOrEmpty(id) &&
                            !String.IsNullOrEmpty(val))
                        {
                            item.BillingFields.Add(id, val);
                        }
                    } while (xReader.ReadToNextSibling("field"));
                    return true;
                }
            }
            catch (Exception eee)
            {
                LogManager.Trace("ParseFavItem", eee);
            }
            return false;
        }

        /// <summary>
        /// parse popup preferences from xml
        /// </summary>
        /// <param name="xReader"></param>
        /// <returns></returns>
        private bool ParsePopupPreferences(XmlReader xReader)
        {
            try
            {
                // XmlReader is a class, so xTemp refers to the same reader, not a saved position.
                // The popup search below continues from wherever the billing pass left the reader.
                XmlReader xTemp = xReader;
                bool flagReceived=false;
                //**** loot for the billing items
                if (xReader.ReadToDescendant("billing"))
                {
                    // Moves into billing's children and reads every sibling item as a key and
                    // Int16 value pair for the billing display preferences.
                    if (xReader.ReadToDescendant("item"))
                    {
                        do
                        {
                            string key = xReader.GetAttribute("key");
                            string val = xReader.GetAttribute("value");
                            // Counts an item as received even when its key or value is empty and
                            // it is not stored.
                            flagReceived = true;
                            if (!String.IsNullOrEmpty(key) &&
                                !String.IsNullOrEmpty(val))
                            {
                                // A value that fails to convert is stored as 0. For example "abc",
                                // or "40000" which is beyond Int16, is logged and the key is added
                                // with 0.
                                Int16 iVal = 0;
                                try
                                {
                                    iVal = Convert.ToInt16(val);
                                }
                                catch (Exception eee)
                                {
                                    LogManager.Trace("pref display conversion", eee);
                                }
                                // The entries are added to the existing dictionary without being
                                // cleared first.
                                DisplayPreferences.BillingItemsDisplayPreference.Add(key, iVal);
                            }
                        } while (xReader.ReadToNextSibling("item"));
                    }
                    // When billing is present, the popup flag is set from whether it had any
                    // items, and that replaces any earlier value of the flag.
                    this.Flags.PopupPreferencesFlag = flagReceived;
                }
                //*** loot for the popup disp options
                if (xTemp.ReadToNextSibling("popup"))
                {
                    // The popup element is searched among the siblings at the reader's current
                    // level. When billing is present, that means popup must come after billing.
                    flagReceived = true;
                    // A position that does not convert to an integer throws, and the outer catch
                    // then returns false with the remaining popup attributes unread.
                    string attr = xReader.GetAttribute("position");
                    if (!String.IsNullOrEmpty(attr))
                        this.DisplayPreferences.Position = (EnumPopupPosition)Convert.ToInt32(attr);

                    attr = xReader.GetAttribute("autoselectlastinfo");
                    // These four options are true only for the exact text "1". A missing attribute
                    // or "True" gives false.
                    this.DisplayPreferences.AutoSelectLastBillingInfo = (attr == "1" ? true : false);

                    attr = xReader.GetAttribute("dontshowballontips");
                    this.DisplayPreferences.DonotShowBallonTips = (attr == "1" ? true : false);

                    attr = xReader.GetAttribute("showonlyfavourites");
                    this.DisplayPreferences.ShowOnlyFavourites = (attr == "1" ? true : false);

                    attr = xReader.GetAttribute("limitlisttodepartment");
                    this.DisplayPreferences.LimitListToDepartments = (attr == "1" ? true : false);
                    
                    this.Flags.PopupPreferencesFlag = true;
                }
                return true;
            }
            catch (Exception eee)
            {
                LogManager.Trace(" pref ParsePopupPreferences", eee);
            }
            return false;
        }

        /// <summary>
        /// parse the APL 
        /// </summary>
        /// <param name="xReader"></param>
        /// <returns></returns>
        private bool ParseAPL(XmlReader xReader)
        {
            try
            {
                // Sets the key from the apl element. A missing key attribute sets it to null.
                this.APL.APLKey = xReader.GetAttribute("key");
                // The access policy flag is set as soon as an apl element is seen, whether or not
                // it has items.
                this.Flags.AccessPoliciesFlag = true; ;
                           
                if (xReader.ReadToDescendant("item"))
                {
                    // The old policy list is cleared only when at least one item exists, so an apl
                    // element with no items keeps the existing entries.
                    this.APL.AplList.Clear();
                    do
                    {
                        AplEntry apl = new AplEntry();
                        string val = String.Empty;
                        val = xReader.GetAttribute("access");
                        if (!String.IsNullOrEmpty(val))
                        {
                            try
                            {
                                // An access value that does not convert is logged, and the entry
                                // keeps its initial AccessType but is still added.
                                apl.AccessType = Convert.ToInt32(val);
                            }
                            catch (Exception eee)
                            {
                                LogManager.Trace("pref apl access conv",eee);
                            }
                        }
                        // value and type are stored as read and may be null when absent.
                        apl.Value = xReader.GetAttribute("value");
                        apl.FieldID = xReader.GetAttribute("type");
                        this.APL.AplList.Add(apl);
                    } while (xReader.ReadToNextSibling("item"));
                }
                return true;
            }
            catch (Exception eee)
            {
                LogManager.Trace("ParseAPL", eee);
            }
            return false;
        }

        /// <summary>
        /// Parse user's details
        /// </summary>
        /// <param name="xReader"></param>
        /// <returns></returns>
        private bool ParseUserDetails(XmlReader xReader)
        {
            try
            {

                // Every string detail is replaced by its attribute, so an absent attribute turns
                // the stored value into null.
                this.UserDetails.UserDeptRefKey = xReader.GetAttribute("userdeptrefkey");
                this.UserDetails.DatabaseID = xReader.GetAttribute("dbid");
                this.UserDetails.DomainName = xReader.GetAttribute("domain");
                this.UserDetails.FirstName = xReader.GetAttribute("firstname");
                this.UserDetails.LastName = xReader.GetAttribute("lastname");
                this.UserDetails.Email = xReader.GetAttribute("email");
                this.UserDetails.GroupName = xReader.GetAttribute("groupname");
                this.UserDetails.GroupID = xReader.GetAttribute("groupid");
                // permission_device is captured here but converted further down, after the other
                // string attributes are assigned.
                string attr = xReader.GetAttribute("permission_device");
                this.UserDetails.PIN = xReader.GetAttribute("pin");
                this.UserDetails.Password = xReader.GetAttribute("password");

                this.UserDetails.CompanyName = xReader.GetAttribute("companyname");
                this.UserDetails.CompnayID = xReader.GetAttribute("companyid");
               
                // Both permission values change only when present and convertible. Otherwise they
                // keep their current values.
                if (!String.IsNullOrEmpty(attr))
                {
                    try
                    {
                        this.UserDetails.DevicePermissions = Convert.ToInt32(attr);
                    }
                    catch (Exception eee)
                    {

                        LogManager.Trace("pref device permission conv", eee);
                    }
                }
                attr = xReader.GetAttribute("permission_printrelease");
                if (!String.IsNullOrEmpty(attr))
                {
                    try
                    {
                        this.UserDetails.PrintReleasePermissions = Convert.ToInt32(attr);
                    }
                    catch (Exception eee)
                    {

                        LogManager.Trace("pref permission_printrelease conv",eee);
                    }
                }

                //*** let's us know if the webmanager flags attended query
                attr = xReader.GetAttribute("wm_permission");
                if (!String.IsNullOrEmpty(attr))
                {
                    try
                    {
                        this.UserDetails.WebManagerPermission = Convert.ToInt32(attr);
                    }
                    catch (Exception eee)
                    {
                        LogManager.Trace("pref web permission conv", eee);
                        // An unparseable wm_permission is marked as -1. A missing one leaves the
                        // previous value.
                        this.UserDetails.WebManagerPermission = -1;
                    }
                }

                //*** let's us know if the webmanager replied
                attr = xReader.GetAttribute("wm_access");
                if (!String.IsNullOrEmpty(attr))
                {
                    try
                    {
                        // wm_access can only turn HasWebManagerAccess on. Any value other than "1"
                        // leaves it unchanged, never false.
                        if(attr=="1")
                            this.UserDetails.HasWebManagerAccess = true;
                    }
                    catch (Exception eee)
                    {
                        LogManager.Trace("pref web wm_access conv", eee);
                        this.UserDetails.WebManagerPermission = -1;
                    }
                }

                // Each department is stored with its id as the key and its name as the value, and
                // entries missing either attribute are skipped. The existing collection is not
                // cleared.
                if (xReader.ReadToDescendant("department"))
                {
                    do
                    {
                        string key = xReader.GetAttribute("name");
                        string val = xReader.GetAttribute("id");
                        if (!String.IsNullOrEmpty(key) &&
                            !String.IsNullOrEmpty(val))
                        {
                            this.UserDetails.Departments.Add(val, key);
                        }
                    } while (xReader.ReadToNextSibling("department"));
                }

                // The flag is set last, so an exception anywhere above leaves UserDetailsFlag
                // unchanged and makes the method return false.
                this.Flags.UserDetailsFlag = true;
                return true;
            }
            catch (Exception eee)
            {
                LogManager.Trace("pref parse user deatils", eee);
            }
            return false;
        }



        #endregion
    }

    //****************************************************************
    //****************************************************************
    public class UserPrefDownloader
    {
        /// <summary>
        /// Default connection type. The constructor always overwrites it, and only IISAPI gives a
        /// URL in BuildURL.
        /// </summary>
        EnumServerConnectionType _serverType = EnumServerConnectionType.WCF;
        string _server = string.Empty;
        int _serverPort = 80;
        string _user = string.Empty;
        string _AppVersion = string.Empty;
        /// <summary>
        /// Client listening port. It is sent in the request as clientport.
        /// </summary>
        int _clientPort = 9090;

        /// <summary>
        /// Stores the connection settings used by BuildURL and BuildRequestXML. No network activity
        /// happens here.
        /// </summary>
        public UserPrefDownloader(EnumServerConnectionType serverType,
            string server, int serverPort, string strUser,
            string AppVersion,
            int ClientPort)
        {
            _serverType = serverType;
            _server = server;
            _serverPort = serverPort;
            _user = strUser;
            _AppVersion = AppVersion;
            _clientPort = ClientPort;
        }


        /// <summary>
        /// performas a fav download. This will download all favs
        /// </summary>
        /// <param name="flags"></param>
        /// <param name="pref"></param>
        /// <returns></returns>
        public DataCacheDownloadStatus Download(PreferencesStatusFlags flags,
            out UserPreferences pref)
        {
            // pref is non-null only when a response element with status 1 was found and parsed.
            pref = null;
            try
            {
                // BuildURL throws for every connection type except IISAPI. The outer catch turns
                // that into UnknowError.
                string strURL = BuildURL();
                string strRequest = BuildRequestXML(flags);
                MPTHTTPCleint req = new MPTHTTPCleint();
                req.HTTPMethod = "POST";
                // The request is sent as UTF-8. If BuildRequestXML returned an empty string after
                // an error, the array is empty, no Content-Length header is added, and the POST is
                // still sent.
                byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(strRequest);
                if (byteArray != null && byteArray.Length > 0)
                {
                    req.AddRequestHeader("Content-Length", byteArray.Length.ToString());
                }

               // Sends the body to the built URL with the POST method.
               MPTHTTPCleint.MPTHTTPCleintResponse response = req.SendRequest(strURL, byteArray);
               // A download counts only with a non-null response, HTTP 200 and a body. A missing
               // response, any other status or a null body is reported as a connection failure.
               if (response != null && response.HttpStatusCode == HttpStatusCode.OK &&
                   response.ResponseData!=null)
               {
                   return PraseAndBuildResponse(response, out pref);
                }
                else
                {
                    LogManager.Trace("Download.Preferences", TraceCategoryType.Critical,
                        "Failed to download the fav for user="+this._user);
                    return DataCacheDownloadStatus.FailedToConnectServer;
                }
            }
            catch (Exception eee)
            {
                LogManager.Trace("Download", eee);
            }
            // Reached only when an exception occurred before a status was chosen.
            return DataCacheDownloadStatus.UnknowError;

        }


        /// <summary>
        /// parse the response and build the cache
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        private DataCacheDownloadStatus PraseAndBuildResponse(
            MPTHTTPCleint.MPTHTTPCleintResponse response,
            out UserPreferences pref)
        {
            pref = null;
            try
            {
                // The body is decoded as ASCII, so any byte above 127 becomes '?' before the XML
                // is parsed. The whole text is also kept for the error log.
                string err = System.Text.Encoding.ASCII.GetString(response.ResponseData);
                System.IO.StringReader sr = new System.IO.StringReader(err);
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;
                // The reader is created without the settings object, so comments and whitespace
                // are not skipped and reach DeSerilize's unknown-node branch.
                XmlReader xReader = XmlReader.Create(sr);
                while (xReader.Read())
                {
                    if (xReader.NodeType == XmlNodeType.Element &&
                        xReader.Name == "response")
                    {
                        // Only status "1" is treated as success. Any other value is logged, and
                        // the scan continues to look for another response element.
                        string attr = xReader.GetAttribute("status");
                        if (!String.IsNullOrEmpty(attr))
                        {
                            if (attr == "1")
                            {
                                // DeSerilize takes over the same reader just past the response
                                // element and reads everything that remains in the document.
                                pref = new UserPreferences();
                                // Any section flag set during parsing means new data. For example,
                                // a response with an apl element returns NewCacheDownloaded.
                                if (pref.DeSerilize(xReader) == true)
                                {
                                    return DataCacheDownloadStatus.NewCacheDownloaded;
                                }
                                // pref is still returned non-null here, holding whatever parsing
                                // filled in, even though no section flag was set.
                                return DataCacheDownloadStatus.NoUpdateAvailable;
                            }
                            else
                            {
                                LogManager.Trace("Fav_download", TraceCategoryType.Error,
                                    "fav download failed error =" + err);
                            }
                        }
                    }
                }
                // Reached when the document ends without a successful response element, whether it
                // was missing or had another status.
                LogManager.Trace("Fav_download", TraceCategoryType.Error,
                                    "fav download failed error =" + err);
            }
            catch (Exception eee)
            {
                LogManager.Trace("Pef.PraseAndBuildResponse", eee);
            }
            return DataCacheDownloadStatus.UnknowError;
        }


        /// <summary>
        /// builds the xml in iisapi
        /// </summary>
        /// <returns></returns>
        private string BuildRequestXML(PreferencesStatusFlags flags)
        {
            string request = String.Empty;
            try
            {

                // The request is built as a get_pref_req root carrying client identity attributes,
                // with a get_attributes child listing the requested sections.
                XmlDocument doc = new XmlDocument();

                doc.LoadXml("<get_pref_req></get_pref_req>");
                XmlNode root = doc.DocumentElement;
                if (root != null)
                {
                    XmlAttribute xAttrib = doc.CreateAttribute("appname");
                    xAttrib.Value = "DalvoZa Popup";
                    root.Attributes.Append(xAttrib);

                    xAttrib = doc.CreateAttribute("version");
                    xAttrib.Value = _AppVersion;
                    root.Attributes.Append(xAttrib);

                    xAttrib = doc.CreateAttribute("username");
                    xAttrib.Value = _user;
                    root.Attributes.Append(xAttrib);

                    xAttrib = doc.CreateAttribute("clientname");
                    // The local host name is sent as clientname, next to the configured port and
                    // the IP address from MPUtility.
                    xAttrib.Value = System.Net.Dns.GetHostName();
                    root.Attributes.Append(xAttrib);

                    xAttrib = doc.CreateAttribute("clientport");
                    xAttrib.Value =_clientPort.ToString();
                    root.Attributes.Append(xAttrib);

                    xAttrib = doc.CreateAttribute("clientip");
                    xAttrib.Value = MPUtility.GetHostIPAddress();
                    root.Attributes.Append(xAttrib); 

                    // The get_attributes element is always present, even when no flags are set and
                    // it stays empty.
                    XmlNode getAttribs = doc.CreateElement("get_attributes");
                    root.AppendChild(getAttribs);
                    XmlNode node = null;

                    // Only four flags are translated, in the fixed order apl, favourites,
                    // popuppreferences, userdetails. For example, flags with AccessPoliciesFlag
                    // and UserDetailsFlag give attribute elements apl and then userdetails. The
                    // MFP access and balance flags are never requested.
                    if (flags.AccessPoliciesFlag == true)
                    {
                        node = doc.CreateElement("attribute");
                        node.InnerText = "apl";
                        getAttribs.AppendChild(node);
                    }


                    node = null;
                    if (flags.FavoriteProjectsFlag == true)
                    {
                        node = doc.CreateElement("attribute");
                        node.InnerText = "favourites";
                        getAttribs.AppendChild(node);
                    }

                    node = null;
                    if (flags.PopupPreferencesFlag == true)
                    {
                        node = doc.CreateElement("attribute");
                        node.InnerText = "popuppreferences";
                        getAttribs.AppendChild(node);
                    }

                    node = null;
                    if (flags.UserDetailsFlag == true)
                    {
                        node = doc.CreateElement("attribute");
                        node.InnerText = "userdetails";
                        getAttribs.AppendChild(node);
                    }
                    // InnerXml of the loaded document holds no XML declaration because none was
                    // loaded. After an exception the empty initial string is returned.
                    request = doc.InnerXml;
                }
            }
            catch (Exception eee)
            {
                LogManager.Trace("BuildRequestXML", eee);
            }
            return request;
        }

        private string BuildURL()
        {
            string strURL = String.Empty;

            // The URL depends only on the connection type.
            switch (_serverType)
            {
               
                case EnumServerConnectionType.IISAPI:
                    strURL = "http://" + _server + ":" + _serverPort 
                        + @"/" + URI.URL_SERVICES_VD_PATH_IISAP + "/" +
                        URI.URL_WEBSERVICE_IISAPI_NAME+"?" + URI.METHOD_GET_USERPREFERENCES;
                    break;

                default:
                    // Every other connection type, including the WCF default, throws. Download
                    // catches this and reports UnknowError.
                    throw new Exception("not implemeneted");
            }
            return strURL;
        }

    }
}
