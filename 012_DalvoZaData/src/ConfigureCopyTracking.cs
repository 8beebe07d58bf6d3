/*
 * Holds fixed option lists for copy tracking settings: tracking types, validation modes, sort
 * orders, filter kinds, card navigation modes and display formats. Each one is a public static
 * mutable List<string>, so a change made through any reference is seen by all code in the process.
 */
#region NameSpaces...
using System.Collections.Generic;
#endregion

namespace DalvoZa.Data
{
    public class ConfigureCopyTracking
    {
        public static List<string> CopyTrackingType = new List<string>() {"OCEPLC","KIPIPS","ADAM","SERIAL", "CANONMEAP", "RICOHESA","KONICA","Others","SHARP-OSA","HP-OXP","CANON-IPF"};
        public static List<string> ValidationType = new List<string>() { "Always", "Optional" };
        public static List<string> SortType = new List<string>() { "A-Z", "Z-A", "Name", "Number" };
        public static List<string> FilterType = new List<string>() { "All", "All-Abacus Users", "Name", "Number", "Name(Number)", "Description", "Name(Description)", "Description(Name)", "Global Notes List", "Text Field" };
        public static List<string> eCardNavigationModeType = new List<string>() { "Default", "Bill at Desk", "Billing", "Print Retrieval", "Bill to Preset"};
        public static List<string> display = new List<string>() { "Name", "Number", "Name(Number)", "Number(Name)", "Global Notes Fields", "Text Field" };
    }
}
