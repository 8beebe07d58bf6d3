/*
 * Defines the data shapes that cross this layer's boundaries: an XML request naming which caches
 * to build, the word lists used to build rules, XML rule actions that can be summarized as
 * readable text, row types loaded from a data reader, and a job attribute collection with its own
 * XML format. The rule action classes nest RuleAction, then Action, then RuleActionDefault, and
 * GetActionSummary reads down that chain. JobAttributesCollection keeps a name/value store plus
 * override and button fields. Every entry goes through its Add method, so those fields change
 * whenever Add, Merge, the copying constructor or ReadXml stores an entry.
 */
using System;
using System.Data;
using System.Dynamic;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;

using Cyvaro.FrameWork.LogManagement;
using DalvoZa.DataAccess.Core;
using Cyvaro.FrameWork;
using System.ComponentModel.DataAnnotations;







namespace DalvoZa.Data
{
#region BuildDataCache Request

/// <summary>
/// An XML request with an application name and one boolean attribute per cache to build or rebuild;
/// ToLog turns it into a compact single-line form for tracing.
/// </summary>
[Serializable()]
[XmlRoot("builddatacache_request")]
public class BuildDataCacheRequest
{
    [XmlAttribute("application")]
    public string Application { get; set; }
    [XmlAttribute("build_datacache")]
    public bool BuildCache { get; set; }
    [XmlAttribute("forcerebuild_datacache")]
    public bool ForeceBuildDataCache { get; set; }
    [XmlAttribute("build_mediacache")]
    public bool BuildMediaCache { get; set; }
    [XmlAttribute("build_mediaaliasescache")]
    public bool BuildMediaAliasesCache { get; set; }
    [XmlAttribute("build_pagesizecache")]
    public bool BuildPagesizeCache { get; set; }
    [XmlAttribute("build_pagesizealiasescache")]
    public bool BuildPagesizeAliasesCache { get; set; }
    [XmlAttribute("build_gloablsettingscache")]
    public bool BuildGlobalSettingsCache { get; set; }
    [XmlAttribute("build_equipmentcache")]
    public bool BuildEquipmentCache { get; set; }
    [XmlAttribute("build_licensecache")]
    public bool BuildLicenseCache { get; set; }
    [XmlAttribute("build_aliases")]
    public bool BuildAliasesCache { get; set; }
        [XmlAttribute("build_userdelegations")]
        public bool BuildUserDelegations { get; set; }

    /// <summary>
    /// Appends one short "key=value" token per field, each with a leading space. For Application
    /// "Web" with only BuildCache set, the result starts " app=Web dc=True fdc=False mc=False".
    /// Each flag is a non-nullable bool and prints through bool.ToString as True or False.
    /// </summary>
    public string ToLog()
    {
        string retVal = string.Empty;
        // A null or empty application name prints as the literal text null, so an empty name and a
        // missing one log the same way.
        retVal += " app=" + (String.IsNullOrEmpty(this.Application) ? "null" : this.Application);
        retVal += " dc=" + (this.BuildCache == null ? "null" : this.BuildCache.ToString());
        retVal += " fdc=" + (this.ForeceBuildDataCache == null ? "null" : this.ForeceBuildDataCache.ToString());
        retVal += " mc=" + (this.BuildMediaCache == null ? "null" : this.BuildMediaCache.ToString());
        retVal += " mac=" + (this.BuildMediaAliasesCache == null ? "null" : this.BuildMediaAliasesCache.ToString());
        retVal += " pc=" + (this.BuildPagesizeCache == null ? "null" : this.BuildPagesizeCache.ToString());
        retVal += " pac=" + (this.BuildPagesizeAliasesCache == null ? "null" : this.BuildPagesizeAliasesCache.ToString());
        retVal += " gc=" + (this.BuildGlobalSettingsCache == null ? "null" : this.BuildGlobalSettingsCache.ToString());
        retVal += " ec=" + (this.BuildEquipmentCache == null ? "null" : this.BuildEquipmentCache.ToString());
        retVal += " lc=" + (this.BuildLicenseCache == null ? "null" : this.BuildLicenseCache.ToString());
        retVal += " ac=" + (this.BuildAliasesCache == null ? "null" : this.BuildAliasesCache.ToString());
            retVal += " ud=" + (this.BuildUserDelegations == null ? "null" : this.BuildUserDelegations.ToString());
        return retVal;
    }
}
#endregion



#region Rules Related
    /// <summary>
    /// Holds the fixed words used to build rules: rule types, the comparison methods each type
    /// allows, join words, action names and call types.
    /// </summary>
    public class RulesDataList
    {
        /// <summary>
        /// Unlike the other members, this is an instance field, so reading it needs a RulesDataList
        /// object. It holds fourteen arrays of comparison method names, and the last array has only
        /// "difference".
        /// </summary>
        public string[][] RuleMethod = {   new string[]{"equals-to", "not-equals-to", "contains", "does-not-contain", "starts-with", "ends-with", "extensions" , "applications"}, 
 new string[]{"equals-to", "not-equals-to", "contains", "does-not-contain", "starts-with", "ends-with"}, 
 new string[]{"equals-to", "not-equals-to" }, 
 new string[]{"equals-to", "not-equals-to" }, 
 new string[]{"equals-to", "less-than", "greater-than" }, 
 new string[]{"equals-to", "less-than", "greater-than" }, 
 new string[]{"equals-to", "not-equals-to" }, 
 new string[]{"equals-to", "not-equals-to" , "less-than", "greater-than", "greater-than-equals-to", "less-than-equals-to"}, 
 new string[]{"equals-to", "less-than", "greater-than" }, 
 new string[]{"equals-to", "less-than", "greater-than" }, 
 new string[]{"equals-to", "less-than", "greater-than" }, 
 new string[]{"equals-to", "not-equals-to" }, 
 new string[]{"equals-to", "not-equals-to" }, 
          new string[]{"difference"}};
        /// <summary>
        /// Fourteen rule type names. Each name is also a key in RuleTypeMethod, so looking up any
        /// entry here finds its list of allowed methods.
        /// </summary>
        public static List<string> ruleType = new List<string>() { "document", "user", "machine", "device", "sheet", "sqft", "activity-type", "sheet-size", "color-sheet", "duplex-pages", "bw-sheet", "ciscocall-type", "callextension-type", "lowcost" };

        /// <summary>
        /// Maps each rule type name to the comparison methods it allows. For example, "color-sheet"
        /// allows the six equality and ordering comparisons, and "lowcost" allows only
        /// "difference". The key lookup is the dictionary's default comparison, which is
        /// case-sensitive.
        /// </summary>
        public static IDictionary<string, IList<string>> RuleTypeMethod = new Dictionary<string, IList<string>>(){
            {"document", new List<string>() {"equals-to", "not-equals-to", "contains", "does-not-contain", "starts-with", "ends-with", "extensions", "applications"}},
            {"user", new List<string>() {"equals-to", "not-equals-to", "contains", "does-not-contain", "starts-with", "ends-with"}},
            {"machine", new List<string>(){"equals-to", "not-equals-to"}},
            {"device", new List<string>(){"equals-to", "not-equals-to"}},
            {"sheet", new List<string>(){"equals-to", "not-equals-to"}},
            {"sqft", new List<string>(){"equals-to", "less-than", "greater-than"}},
            {"activity-type", new List<string>(){"equals-to", "less-than", "greater-than"}},
            {"sheet-size", new List<string>(){"equals-to", "not-equals-to"}},
            {"color-sheet", new List<string>(){"equals-to", "not-equals-to", "less-than", "greater-than", "greater-than-equals-to", "less-than-equals-to"}},
            {"duplex-pages", new List<string>(){"equals-to", "less-than", "greater-than"}},
            {"bw-sheet", new List<string>(){"equals-to", "less-than", "greater-than"}},
            {"ciscocall-type", new List<string>(){"equals-to", "not-equals-to"}},
            {"callextension-type", new List<string>(){"equals-to", "not-equals-to"}},
            {"lowcost", new List<string>(){"difference"}}};
		
	   /// <summary>
	   /// Words used to combine rule conditions, with "Or" at index 0 and "And" at index 1.
	   /// </summary>
	   public static List<string> ruleJoin = new List<string>() { "Or", "And" };

        /// <summary>
        /// Display names for the tracking actions. The device-based list below has a single prompt
        /// action.
        /// </summary>
        public static List<string> TrackingAddAction = new List<string>() { "SILENT", "QUOTA", "NO TRACKING"};
        public static List<string> DeviceBasedAddAction = new List<string>() { "PROMPT USER ACTION" };
        
        /// <summary>
        /// Display text for the three call categories.
        /// </summary>
        public static List<string> CiscoCallType = new List<string>() { "Local calls", "Long Distance Calls","International calls"};
    }

    #region RuleAction

        /// <summary>
        /// XML wrapper whose "actions" root holds a single "action" element.
        /// </summary>
        [XmlRoot("actions")]
        public class RuleAction
        {
            /// <summary>
            /// Starts with an empty Action so that ruleaction is non-null on a new object.
            /// Deserialization may replace it with the parsed element.
            /// </summary>
            public RuleAction()
            {
                this.ruleaction = new DalvoZa.Data.Action();
            }
            [XmlElement("action")]
            public DalvoZa.Data.Action ruleaction { get; set; }

            /// <summary>
            /// Builds readable text from ActionMethod, which must match one of these lowercase
            /// words exactly: silent, quota, regular, notracking, userprompt. Any other value,
            /// including the empty default, gives an empty string. If anything throws, the text
            /// built so far is logged and returned.
            /// </summary>
            public string GetActionSummary()
            {
                string actionString = string.Empty;
                try
                {
                    if (this.ruleaction != null)
                    {
                        // The silent branch is taken only when defaults are present. A "silent"
                        // action with null defaults matches none of the later comparisons and
                        // returns empty. A null ActionMethod throws here and the catch returns
                        // empty.
                        if (this.ruleaction.ActionMethod.CompareTo("silent") == 0 && this.ruleaction.ruleactiondefault != null)
                        {
                            actionString = "Track in silent mode for\r\n";
                            actionString += "\tProject Num: " + this.ruleaction.ruleactiondefault.Projectnum + "\r\n";
                            actionString += "\tPhase Num: " + this.ruleaction.ruleactiondefault.Phasenum + "\r\n";
                            actionString += "\tBill Code: " + this.ruleaction.ruleactiondefault.Billcode + "\r\n";
                            actionString += "\tMedia ID: " + this.ruleaction.ruleactiondefault.Medianname + "\r\n";
                            actionString += "\tNotes: " + this.ruleaction.ruleactiondefault.Notes + "\r\n";
                            actionString += "\tCUSTOMFIELD: " + this.ruleaction.ruleactiondefault.Customfield + "\r\n";
                        }
                        else if (this.ruleaction.ActionMethod.CompareTo("quota") == 0)
                        {
                            // ActionValue is appended as-is, so a null value yields "max quota : "
                            // followed by nothing.
                            actionString = "Track in quota mode with max quota : " + this.ruleaction.ActionValue; actionString += "\r\n";
                        }
                        else if (this.ruleaction.ActionMethod.CompareTo("regular") == 0)
                        {
                            actionString = "Track in REGULAR mode\r\n";
                        }
                        else if (this.ruleaction.ActionMethod.CompareTo("notracking") == 0)
                        {
                            actionString = "Do Not Track\r\n";
                        }
                        else if (this.ruleaction.ActionMethod.CompareTo("userprompt") == 0)
                        {
                            actionString = "Prompt User Action\r\n";
                            string tempString = string.Empty;
                            // A custom message, if present, replaces the whole summary, including
                            // the heading. Without one, the text comes from the button mask.
                            if (String.IsNullOrEmpty(this.ruleaction.ActionMessage))
                            {
                                // ActionValue holds the button mask as a decimal string.
                                // Convert.ToInt32 turns null into 0, and non-numeric text throws,
                                // which the catch handles.
                                eEnumDeviceRuleButton actionmaskuserdisplay = (eEnumDeviceRuleButton)(Convert.ToInt32(this.ruleaction.ActionValue));
                                // The three flag checks are independent. After the first matching
                                // line, each later line is prefixed with "Otherwise". For example,
                                // a mask with the resubmit-cancel and continue flags yields the
                                // resubmit line followed by "Otherwise Allow to continue".
                                if ((actionmaskuserdisplay & eEnumDeviceRuleButton.prompt_resubmit_cancel) == eEnumDeviceRuleButton.prompt_resubmit_cancel)
                                {
                                    tempString = "Ask to resubmit to another printer & cancel job\r\n";
                                }
                                if ((actionmaskuserdisplay & eEnumDeviceRuleButton.prompt_reroute) == eEnumDeviceRuleButton.prompt_reroute)
                                {
                                    if (tempString == string.Empty)
                                    { tempString = "Recommend to reroute to another printer if available\r\n"; }
                                    else { tempString += "Otherwise Recommend to reroute to another printer if available\r\n"; }
                                }
                                if ((actionmaskuserdisplay & eEnumDeviceRuleButton.prompt_continue) == eEnumDeviceRuleButton.prompt_continue)
                                {
                                    if (tempString == string.Empty)
                                    { tempString = "Allow to continue\r\n"; }
                                    else { tempString += "Otherwise Allow to continue\r\n"; }
                                }
                                // Appended after the "Prompt User Action" heading, so with no
                                // matching flags only the heading remains.
                                actionString += tempString;
                            }
                            else
                            {
                                // Assignment here drops the heading set above, so the message text
                                // is the entire summary.
                                actionString = this.ruleaction.ActionMessage;
                            }
                            actionString.Replace("\n", "\r\n");
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // The exception is traced and the partial text is returned, so callers always
                    // get a string rather than an exception.
                    LogManager.Trace("RuleAction.GetActionSummary", ex);
                    return actionString;
                }
                return actionString;
            }
        }

        /// <summary>
        /// One action element: type, method, value and message become XML attributes, and the
        /// defaults become a child element.
        /// </summary>
        [XmlRoot("action")]
        public class Action
        {
            /// <summary>
            /// Creates empty defaults so the silent-mode summary has fields to read even before any
            /// XML is loaded.
            /// </summary>
            public Action()
            {
                this.ruleactiondefault = new DalvoZa.Data.RuleActionDefault();
            }
		    private string _ActionValue = "1";
		    /// <summary>
		    /// An empty method matches none of the branches in GetActionSummary, so a new Action
		    /// summarizes to an empty string.
		    /// </summary>
		    private string _ActionMethod = "";
            /// <summary>
            /// Written as the "type" attribute. It reads "Tracking" unless it is set or
            /// deserialized.
            /// </summary>
            string _ActionType = "Tracking";

		    [XmlAttribute("type")]
		    public string ActionType
		    {
			    get
			    {
                    return _ActionType;
			    }
			    set
			    {
                    _ActionType = value;
			    }
    	    }

    	    [XmlAttribute("method")]
		    public string ActionMethod
		    {
			    get
			    {
				    return _ActionMethod;
			    }
			    set
			    {
				    _ActionMethod = value;
			    }
    	    }

		    /// <summary>
		    /// An auto-property with no default. It holds either the quota limit or the numeric
		    /// button mask, depending on ActionMethod.
		    /// </summary>
		    [XmlAttribute("value")]
		    public string ActionValue
		    {
			    get;
			    set;
    	    }
            /// <summary>
            /// When non-empty, this text replaces the generated userprompt summary.
            /// </summary>
            [XmlAttribute("Message")]
            public string ActionMessage
            {
                get;
                set;
            }
            /// <summary>
            /// The silent branch of GetActionSummary prints its project, phase, bill code, media,
            /// notes and custom field.
            /// </summary>
            [XmlElement("defaults")]
            public DalvoZa.Data.RuleActionDefault ruleactiondefault
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Default tracking values applied in silent mode, written as attributes of a "defaults"
        /// element.
        /// </summary>
        [XmlRoot("defaults")]
        public class RuleActionDefault
        {
            /// <summary>
            /// Sets five fields to empty so the summary prints blanks rather than nulls.
            /// Customfield and Customfield2 are not set here, so they start as null.
            /// </summary>
            public RuleActionDefault()
            {
                this.Projectnum = string.Empty;
                this.Phasenum = string.Empty;
                this.Billcode = string.Empty;
                this.Medianname = string.Empty;
                this.Notes = string.Empty;
            }
            [XmlAttribute("projectnum")]
            public string Projectnum { get; set; }
            [XmlAttribute("phasenum")]
            public string Phasenum { get; set; }
            [XmlAttribute("billcode")]
            public string Billcode { get; set; }
            [XmlAttribute("medianname")]
            public string Medianname { get; set; }
            [XmlAttribute("notes")]
            public string Notes { get; set; }
            /// <summary>
            /// With DefaultValue set to empty, XmlSerializer does not write this attribute when its
            /// value is empty. A null value also produces no attribute.
            /// </summary>
            [System.ComponentModel.DefaultValue("")]
            [XmlAttribute("customfield")]
            public string Customfield { get; set; }
            [System.ComponentModel.DefaultValue("")]
            [XmlAttribute("customfield2")]
            public string Customfield2 { get; set; }
        }

    #endregion

#endregion

#region Equipment Types

        /// <summary>
        /// A manufacturer row. Each property's DatabaseColumn attribute gives its column name, and
        /// FillMany hands the reader to the base class.
        /// </summary>
        public class Manufacturers : DataFillerBase, IDataFiller<Manufacturers>
        {
            [DatabaseColumn(DBColName = "ManufacturerID")]
            public string ManufacturerID { get; set; }
            [DatabaseColumn(DBColName = "Name")]
            public string Name { get; set; }
            [DatabaseColumn(DBColName = "CreateDateUtc")]
            public string CreateDateUtc { get; set; }
            /// <summary>
            /// Has no DatabaseColumn attribute, unlike the other properties here.
            /// </summary>
            public EquipmentModels equipmentModels { get; set; }

            /// <summary>
            /// Passes the reader to the generic base FillMany with this type as the row type, and
            /// returns its list.
            /// </summary>
            public IList<Manufacturers> FillMany(System.Data.IDataReader reader)
            {
                return base.FillMany<Manufacturers>(reader);
            }

        }
        /// <summary>
        /// A model row that links to its manufacturer through ManufacturerID, filled the same way
        /// as Manufacturers.
        /// </summary>
        public class EquipmentModels : DataFillerBase, IDataFiller<EquipmentModels>
        {
            [DatabaseColumn(DBColName = "ModelID")]
            public string ModelID { get; set; }
            [DatabaseColumn(DBColName = "ManufacturerID")]
            public string ManufacturerID { get; set; }
            [DatabaseColumn(DBColName = "Name")]
            public string Name { get; set; }
            /// <summary>
            /// Typed as DateTime here, while Manufacturers declares the same column name as a
            /// string.
            /// </summary>
            [DatabaseColumn(DBColName = "CreateDateUtc")]
            public DateTime CreateDateUtc { get; set; }

            public IList<EquipmentModels> FillMany(System.Data.IDataReader reader)
            {
                return base.FillMany<EquipmentModels>(reader);
            }
        }
#endregion

    class EnumFeedType
    {
    }



#region BIRule
        /// <summary>
        /// A stored rule row with its raw RuleData text, ordering value, type code and timestamps,
        /// filled through the base FillMany.
        /// </summary>
        public class BIRule : DataFillerBase, IDataFiller<BIRule>
        {
            [DatabaseColumn(DBColName = "RuleID")]
            public string RuleID { get; set; }
            [DatabaseColumn(DBColName = "Name")]
            public string Name { get; set; }
            [DatabaseColumn(DBColName = "RuleData")]
            public string RuleData { get; set; }
            [DatabaseColumn(DBColName = "Ordinal")]
            public int Ordinal { get; set; }
            [DatabaseColumn(DBColName = "Type")]
            public int Type { get; set; }
            [DatabaseColumn(DBColName = "CreateDateUtc")]
            public DateTime CreateDateUtc { get; set; }
            [DatabaseColumn(DBColName = "LastModifiedUtc")]
            public DateTime LastModifiedUtc { get; set; }
            /// <summary>
            /// Has no DatabaseColumn attribute, so it is not among the listed columns.
            /// </summary>
            public Rule objRule { get; set; }
            /// <summary>
            /// Reads a TotalRecordCOUNT column alongside each rule row.
            /// </summary>
            [DatabaseColumn(DBColName = "TotalRecordCOUNT")]
            public int TotalRecordCOUNT { get; set; }

            public IList<BIRule> FillMany(System.Data.IDataReader reader)
            {
                return base.FillMany<BIRule>(reader);
            }
        }
#endregion
  
#region JobAttributesCollection

    /// <summary>
    /// Print job attributes held as name/value pairs. The XML form is written and read by hand as
    /// "attribute" elements inside a "jobattributes" root.
    /// </summary>
    [Serializable()]
    [XmlRoot("jobattributes")]
    public class JobAttributesCollection : System.Xml.Serialization.IXmlSerializable
    {
        /// <summary>
        /// The default NameValueCollection compares keys case-insensitively, so "Color" and "color"
        /// refer to the same entry.
        /// </summary>
        NameValueCollection properties;
        /// <summary>
        /// Override codes are 0 for none, 1 for yes and 2 for no. The IsColor, IsBW, IsDuplex and
        /// IsSimplex properties read these codes.
        /// </summary>
        byte _colorOverride = (byte)0;
        byte _duplexOverride = (byte)0;
        /// <summary>
        /// The button fields start as true and become false only when Add stores "hide" or
        /// "disable" for their key.
        /// </summary>
        bool _isContinueOK = true;
        bool _isRedirectOK = true;
        bool _isCancelOK = true;


        public JobAttributesCollection() 
        {
            this.properties = new System.Collections.Specialized.NameValueCollection();
        }

        /// <summary>
        /// Copies entries through Add, so the override and button fields match the source. A key
        /// with several values in the source arrives as one comma-joined string.
        /// </summary>
        public JobAttributesCollection(NameValueCollection properties)
            : this()
        {
            // iterate the collection
           foreach(string key in properties)
           {
               var value = properties[key];
               this.Add(key, value);
             
            }
        }
        #region Implementation of Properties
        [XmlIgnore()]
        public System.Collections.Specialized.NameValueCollection Properties
        {
            // The setter swaps the store without recomputing the override or button fields; only
            // Add and Clear change those. Setting it to null turns Add and Clear into no-ops.
            get { return properties; }
            set { properties = value; }
        }
        [XmlIgnore()]
        public bool IsColorOverride
        {
            // True for code 1 or 2, meaning a color entry said yes or no.
            get { return _colorOverride != 0; }
            set { }
        }
        [XmlIgnore()]
        public bool IsDuplexOverride
        {
            get { return _duplexOverride != 0; }
            set { }
        }
        /// <summary>
        /// The setters on these flags ignore the assigned value. Each flag only follows the last
        /// matching entry passed to Add.
        /// </summary>
        [XmlIgnore()]
        public bool IsColor
        {
            get { return _colorOverride == 1; }
            set { }
        }
        [XmlIgnore()]
        public bool IsBW
        {
            get { return _colorOverride == 2; }
            set { }
        }
        [XmlIgnore()]
        public bool IsDuplex
        {
            get { return _duplexOverride == 1; }
            set { }
        }
        [XmlIgnore()]
        public bool IsSimplex
        {
            get { return _duplexOverride == 2; }
            set { }
        }
        /// <summary>
        /// False after "continue" is given "hide" or "disable" in any letter case, and true for any
        /// other value.
        /// </summary>
        [XmlIgnore()]
        public bool IsContinueOK
        {
            get { return _isContinueOK; }
            set { }
        }
        [XmlIgnore()]
        public bool IsRedirectOK
        {
            get { return _isRedirectOK; }
            set { }
        }
        [XmlIgnore()]
        public bool IsCancelOK
        {
            get { return _isCancelOK; }
            set { }
        }
        #endregion

        /// <summary>
        /// Runs each source entry through Add, so existing keys are replaced rather than appended.
        /// If "color" holds both "yes" and "no", the value arrives as "yes,no", which matches
        /// neither word and sets the code to 0.
        /// </summary>
        public void Merge(NameValueCollection properties)
        {
            foreach (string key in properties)
            {
                string val = properties[key];
                // Add or replace 
                this.Add(key, val);
            }
        }

        /// <summary>
        /// Updates the matching override or button field from the key and value, then stores the
        /// pair. Key and value checks ignore case, and the else-if chain means a key affects at
        /// most one field. For example, Add("Color", "NO") sets code 2, so IsBW and IsColorOverride
        /// are true and IsColor is false.
        /// </summary>
        public void Add(string key, string value)
        {
            if (Properties != null)
            {
                // Any value other than yes or no, including null, resets the override to 0 rather
                // than keeping the earlier setting.
                if (String.Compare(key, "color", true) == 0)
                {
                    if (String.Compare(value, "yes", true) == 0)
                    { _colorOverride = (byte)1; }
                    else if (String.Compare(value, "no", true) == 0)
                    { _colorOverride = (byte)2; }
                    else
                    {
                        _colorOverride = (byte)0;
                    }
                }
                else if (String.Compare(key, "duplex", true) == 0)
                {
                    if (String.Compare(value, "yes", true) == 0)
                    { _duplexOverride = (byte)1; }
                    else if (String.Compare(value, "no", true) == 0)
                    { _duplexOverride = (byte)2; }
                    else
                    {
                        _duplexOverride = (byte)0;
                    }

                }
                else if (String.Compare(key, "continue", true) == 0)
                {
                    // The three button keys share one rule: only "hide" or "disable" turns the
                    // button off.
                    if (String.Compare(value, "hide", true) == 0 || String.Compare(value, "disable", true) == 0)
                    { _isContinueOK = false; }
                    else
                    {
                        _isContinueOK = true;
                    }
                }
                else if (String.Compare(key, "cancel", true) == 0)
                {
                    if (String.Compare(value, "hide", true) == 0 || String.Compare(value, "disable", true) == 0)
                    { _isCancelOK = false; }
                    else
                    {
                        _isCancelOK = true;
                    }
                }
                else if (String.Compare(key, "redirect", true) == 0)
                {
                    if (String.Compare(value, "hide", true) == 0 || String.Compare(value, "disable", true) == 0)
                    { _isRedirectOK = false; }
                    else
                    {
                        _isRedirectOK = true;
                    }
                }
                // is already in the collection
                if (Properties[key] != null)
                {
                    // Removes the old entry first, because NameValueCollection.Add appends to an
                    // existing key and would produce a comma-joined value.
                    Properties.Remove(key);
                }
                Properties.Add(key, value);
            }

        }

        /// <summary>
        /// Empties the store and resets every override and button field to its initial value,
        /// unless Properties is null.
        /// </summary>
        public void Clear()
        {
            if (Properties != null)
            {
                this.Properties.Clear();
                // These reset values match the field initializers, so a cleared collection behaves
                // like a new one.
                this._colorOverride = (byte)0;
                this._duplexOverride = (byte)0;
                this._isContinueOK = true;
                this._isRedirectOK = true;
                this._isCancelOK = true;

            }
        }

        #region Implementation of IXmlSerializable

        /// <summary>
        /// This method returns an XmlSchema that describes the XML serialization.
        /// </summary>
        /// <returns>An XmlSchema for the serialized object.</returns>
        XmlSchema IXmlSerializable.GetSchema()
        {
            // there is no schema specific to what is serialized here, but since GetSchema() must
            // return something we pass null
            return null;
        }

        /// <summary>
        /// This method is invoked by XmlSerializer.Deserialize() in order to read this object
        /// from its XML representation.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // Loads the element the serializer is positioned on into a document, so the entries
            // can be queried with XPath.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(reader);
            // Starts a new, empty store before the entries are read back.
            this.properties = new System.Collections.Specialized.NameValueCollection();
            // The element must be named jobattributes, otherwise node is null and the next call
            // throws.
            XmlNode node = xmlDoc.SelectSingleNode("/jobattributes");
             
            // Each child "attribute" element holds one entry, with "name" and "value" attributes.
            XmlNodeList list = node.SelectNodes("attribute");
            for(int i =0; i<list.Count;i++)
            {
                if (list[i] != null)
                {
                    // An attribute element missing either the name or the value attribute throws
                    // here.
                    string name = list[i].Attributes.GetNamedItem("name").Value;
                    string value = list[i].Attributes.GetNamedItem("value").Value;
                    // Entries with an empty name or an empty value are skipped.
                    if (name != string.Empty && value != string.Empty)
                    {
                        // Entries read here pass through Add, so the color, duplex and button
                        // fields follow the stored values.
                        this.Add(name, value);
                    }
                }
            }
        }

        /// <summary>
        /// This method is invoked by XmlSerializer.Serialize() in order to write this object
        /// into its XML representation.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // Writes only the entries. The enclosing jobattributes element is written by the
            // serializer around this call.
            try
            {
                if (properties != null)
                {
                    // The override and button fields are not written. They are rebuilt on read as
                    // ReadXml passes each entry through Add.
                    foreach (String key in properties.Keys)
                    {
                        writer.WriteStartElement("attribute");
                        // A key with several values yields one comma-joined string. A null value
                        // is written as an empty attribute, which ReadXml skips.
                        String value = properties[key];
                        writer.WriteAttributeString("name", key);
                        writer.WriteAttributeString("value", value);
                        writer.WriteEndElement();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        #endregion
    }

#endregion

}
