/*
 * XML model of a popup data cache file. A top-level element names the host by name, IP and FQDN.
 * It holds a datacache with project, bill code, media, device, note and custom-field lists plus
 * billing popup settings, and also holds activity dispatch and helper settings. Every attribute is
 * kept as a raw string, so flags, counts and timeouts are read and written as text with no parsing
 * or checking in these types, and an absent attribute leaves its property null. Lists marked
 * XmlArray get a wrapper element whose children take the item type's XmlType name.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;

namespace Abacus.Cache.Entity
{
    /// <summary>
    /// Each of the three child elements is optional; a missing one deserializes as null.
    /// </summary>
    [Serializable]
    [XmlType("abacus")]
    public class PopupCache4x
    {
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName="ip")]
        public string Ip { get; set; }

        [XmlAttribute(AttributeName="fqdn")]
        public string Fqdn { get; set; }

        [XmlElement(ElementName="datacache")]
        public Datacache4x Datacache { get; set; }

        [XmlElement(ElementName="activitydispatch")]
        public Activitydispatch4x Activitydispatch { get; set; }

        [XmlElement(ElementName="bphelper")]
        public Bphelper4x Bphelper { get; set; }
    }

    /// <summary>
    /// A project with its phases, a default bill code id and a department name; its flags stay a
    /// raw string.
    /// </summary>
    [XmlType("project")]
    public class Project4x
    {
        /// <summary>
        /// Written as a phases wrapper holding one phase element per entry.
        /// </summary>
        [XmlArray("phases")]
        public List<Phase4x> Phases { get; set; }

        [XmlAttribute(AttributeName="number")]
        public string Number { get; set; }

        [XmlAttribute(AttributeName="name")]
        public string Name { get; set; }

        /// <summary>
        /// Holds a bill code id as text; nothing here checks it against the billcode list.
        /// </summary>
        [XmlAttribute(AttributeName="def_billcode")]
        public string DefaultBillCodeID { get; set; }

        [XmlAttribute(AttributeName="dept_name")]
        public string Department { get; set; }

        [XmlAttribute(AttributeName="flags")]
        public string Flags { get; set; }
    }

    [XmlType("phase")]
    public class Phase4x
    {
        /// <summary>
        /// A phase has no project reference of its own; it belongs to the project whose phases list
        /// holds it.
        /// </summary>
        [XmlAttribute(AttributeName="number")]
        public string Number { get; set; }

        [XmlAttribute(AttributeName="name")]
        public string Name { get; set; }
    }

    [XmlType("billcode")]
    public class Billcode4x
    {
        [XmlAttribute(AttributeName="id")]
        public string Id { get; set; }

        [XmlAttribute(AttributeName="name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// One item type serves both the datacache media list and each device's media list.
    /// </summary>
    [XmlType("media")]
    public class Media4x
    {
        [XmlAttribute(AttributeName="id")]
        public string Id { get; set; }

        [XmlAttribute(AttributeName="name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// A device with its default media id and the media it can use. Default_media is text and is
    /// not checked against Medialist.
    /// </summary>
    [XmlType("device")]
    public class Device4x
    {
        [XmlAttribute(AttributeName="id")]
        public string Id { get; set; }

        [XmlAttribute(AttributeName="name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName="default_media")]
        public string Default_media { get; set; }
       
        /// <summary>
        /// Nested under each device as its own medialist wrapper, separate from the datacache media
        /// list.
        /// </summary>
        [XmlArray("medialist")]
        public List<Media4x> Medialist { get; set; }
    }

    [XmlType("noteslist")]
    public class NoteList4x
    {
        /// <summary>
        /// Plain text; nothing here matches it against any note's Name.
        /// </summary>
        [XmlAttribute(AttributeName="default")]
        public string Default { get; set; }

        /// <summary>
        /// XmlElement on a list writes each note directly under noteslist, with no extra wrapper,
        /// unlike the XmlArray lists.
        /// </summary>
        [XmlElement(ElementName="note")]
        public List<Note4x> Notes { get; set; }
    }

    [XmlType("note")]
    public class Note4x
    {
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// Batch, snooze, print-timeout and refresh limits, all kept as text. Any unit or numeric range
    /// is left to the code that reads them.
    /// </summary>
    [XmlType("config")]
    public class Config4x
    {
        [XmlAttribute(AttributeName = "maxbatchcount")]
        public string Maxbatchcount { get; set; }
        [XmlAttribute(AttributeName = "maxsnoozetime")]
        public string Maxsnoozetime { get; set; }
        [XmlAttribute(AttributeName = "maxsnoozeclicks")]
        public string Maxsnoozeclicks { get; set; }
        [XmlAttribute(AttributeName = "maxbatchprinttimeout")]
        public string Maxbatchprinttimeout { get; set; }
        [XmlAttribute(AttributeName = "cacherefreshtime")]
        public string Cacherefreshtime { get; set; }
    }

    /// <summary>
    /// Per-field required and disable switches, client options and several isd_ attributes. Each is
    /// a raw string whose true or false spelling is not checked here.
    /// </summary>
    [XmlType("fieldsoptions")]
    public class Fieldsoptions4x
    {
        [XmlAttribute(AttributeName = "project_required")]
        public string Project_required { get; set; }
        [XmlAttribute(AttributeName = "phase_required")]
        public string Phase_required { get; set; }
        [XmlAttribute(AttributeName = "billcode_required")]
        public string Billcode_required { get; set; }
        [XmlAttribute(AttributeName = "media_required")]
        public string Media_required { get; set; }
        [XmlAttribute(AttributeName = "notes_required")]
        public string Notes_required { get; set; }
        [XmlAttribute(AttributeName = "disable_project")]
        public string Disable_project { get; set; }
        [XmlAttribute(AttributeName = "disable_phase")]
        public string Disable_phase { get; set; }
        [XmlAttribute(AttributeName = "disable_billcode")]
        public string Disable_billcode { get; set; }
        [XmlAttribute(AttributeName = "disable_media")]
        public string Disable_media { get; set; }
        [XmlAttribute(AttributeName = "disable_notes")]
        public string Disable_notes { get; set; }
        [XmlAttribute(AttributeName = "disable_exitbutton")]
        public string Disable_exitbutton { get; set; }
        [XmlAttribute(AttributeName = "lock_serversettings")]
        public string Lock_serversettings { get; set; }
        [XmlAttribute(AttributeName = "edit_notes")]
        public string Edit_notes { get; set; }
        [XmlAttribute(AttributeName = "disable_balloontips")]
        public string Disable_balloontips { get; set; }
        [XmlAttribute(AttributeName = "enable_sendfiles_toarc")]
        public string Enable_sendfiles_toarc { get; set; }
        [XmlAttribute(AttributeName = "enable_sharefiles_usingpopup")]
        public string Enable_sharefiles_usingpopup { get; set; }
        [XmlAttribute(AttributeName = "isd_patnetid")]
        public string Isd_patnetid { get; set; }
        [XmlAttribute(AttributeName = "isd_url")]
        public string Isd_url { get; set; }
        [XmlAttribute(AttributeName = "isd_user")]
        public string Isd_user { get; set; }
        [XmlAttribute(AttributeName = "isd_acc")]
        public string Isd_acc { get; set; }
    }

    /// <summary>
    /// Display switches for the popup and its filters; like the other option sets, each is a string
    /// with no conversion done in this type.
    /// </summary>
    [XmlType("displayoptions")]
    public class Displayoptions4x
    {
        [XmlAttribute(AttributeName = "display_project")]
        public string Display_project { get; set; }
        [XmlAttribute(AttributeName = "display_phase")]
        public string Display_phase { get; set; }
        [XmlAttribute(AttributeName = "display_billcode")]
        public string Display_billcode { get; set; }
        [XmlAttribute(AttributeName = "display_media")]
        public string Display_media { get; set; }
        [XmlAttribute(AttributeName = "display_notes")]
        public string Display_notes { get; set; }
        [XmlAttribute(AttributeName = "display_user")]
        public string Display_user { get; set; }
        [XmlAttribute(AttributeName = "display_pin")]
        public string Display_pin { get; set; }
        [XmlAttribute(AttributeName = "display_activity")]
        public string Display_activity { get; set; }
        [XmlAttribute(AttributeName = "display_project_pref")]
        public string Display_project_pref { get; set; }
        [XmlAttribute(AttributeName = "display_phase_pref")]
        public string Display_phase_pref { get; set; }
        [XmlAttribute(AttributeName = "disable_activityoption")]
        public string Disable_activityoption { get; set; }
        [XmlAttribute(AttributeName = "disable_bpposition")]
        public string Disable_bpposition { get; set; }
        [XmlAttribute(AttributeName = "disable_autoselectlastitems")]
        public string Disable_autoselectlastitems { get; set; }
        [XmlAttribute(AttributeName = "disable_quickselect")]
        public string Disable_quickselect { get; set; }
        [XmlAttribute(AttributeName = "disable_departmentfilter")]
        public string Disable_departmentfilter { get; set; }
        [XmlAttribute(AttributeName = "allow_onlyavailablemedia")]
        public string Allow_onlyavailablemedia { get; set; }
        [XmlAttribute(AttributeName = "allow_addnewproject")]
        public string Allow_addnewproject { get; set; }
        [XmlAttribute(AttributeName = "newproject_validate")]
        public string Newproject_validate { get; set; }
        [XmlAttribute(AttributeName = "enable_wmlink")]
        public string Enable_wmlink { get; set; }
        [XmlAttribute(AttributeName = "enforcedeptfilter")]
        public string Enforcedeptfilter { get; set; }
        [XmlAttribute(AttributeName = "limitlistuserdept")]
        public string Limitlistuserdept { get; set; }
    }

    /// <summary>
    /// Two switches, held as text like the other option sets.
    /// </summary>
    [XmlType("pr_settings")]
    public class Pr_settings4x
    {
        [XmlAttribute(AttributeName = "enable_pr")]
        public string Enable_pr { get; set; }
        [XmlAttribute(AttributeName = "pr_authenticate")]
        public string Pr_authenticate { get; set; }
    }
    /// <summary>
    /// Groups the four settings blocks under billingpopupdata; each block is a single optional
    /// child element.
    /// </summary>
    [XmlType("billingpopupdata")]
    public class BillingPopupData4x
    {
        [XmlElement(ElementName = "config")]
        public Config4x Config { get; set; }
        [XmlElement(ElementName = "fieldsoptions")]
        public Fieldsoptions4x Fieldsoptions { get; set; }
        [XmlElement(ElementName = "displayoptions")]
        public Displayoptions4x Displayoptions { get; set; }
        [XmlElement(ElementName = "pr_settings")]
        public Pr_settings4x Pr_settings { get; set; }
    }

    /// <summary>
    /// Container for the cached lists. A list wrapper that is absent leaves its property null,
    /// while a present but empty wrapper gives an empty list; the two single elements are null when
    /// absent.
    /// </summary>
    [XmlType("datacache")]
    public class Datacache4x
    {
        [XmlArray(ElementName = "projectlist")]
        public List<Project4x> Projectlist { get; set; }

        [XmlArray(ElementName = "billcodelist")]
        public List<Billcode4x> Billcodelist { get; set; }

        [XmlArray(ElementName = "medialist")]
        public List<Media4x> Medialist { get; set; }

        [XmlArray(ElementName = "devicelist")]
        public List<Device4x> Devicelist { get; set; }

        [XmlElement(ElementName = "noteslist")]
        public NoteList4x Noteslist { get; set; }

        [XmlElement(ElementName = "billingpopupdata")]
        public BillingPopupData4x Billingpopupdata { get; set; }

        /// <summary>
        /// A customfields wrapper with one customfield element per entry, each carrying its own
        /// data rows.
        /// </summary>
        [XmlArray("customfields")]
        public List<CustomFields4x> Customfields { get; set; }

        /// <summary>
        /// Kept as text; no format is enforced.
        /// </summary>
        [XmlAttribute(AttributeName = "version")]
        public string Version { get; set; }
    }

    /// <summary>
    /// Dispatch mode, pool value and lpi, all as raw strings.
    /// </summary>
    [XmlType("activitydispatch")]
    public class Activitydispatch4x
    {
        [XmlAttribute(AttributeName = "mode")]
        public string Mode { get; set; }
        [XmlAttribute(AttributeName = "poolvalue")]
        public string Poolvalue { get; set; }
        [XmlAttribute(AttributeName = "lpi")]
        public string Lpi { get; set; }
    }

    /// <summary>
    /// Helper switch and version, as text.
    /// </summary>
    [XmlType("bphelper")]
    public class Bphelper4x
    {
        [XmlAttribute(AttributeName = "enabled")]
        public string Enabled { get; set; }
        [XmlAttribute(AttributeName = "version")]
        public string Version { get; set; }
    }

    /// <summary>
    /// One custom field: its code, name, display, depends, type, required and sorting attributes,
    /// all strings, plus its data rows.
    /// </summary>
    [XmlType("customfield")]
    public class CustomFields4x
    {
        [XmlAttribute(AttributeName = "code")]
        public string Code { get; set; }

        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "display")]
        public string Display { get; set; }

        [XmlAttribute(AttributeName = "depends")]
        public string Depends { get; set; }
       
        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }

        [XmlAttribute(AttributeName = "required")]
        public string Required { get; set; }

        [XmlAttribute(AttributeName = "sorting")]
        public string Sorting { get; set; }

        /// <summary>
        /// Data rows appear directly under customfield as repeated data elements, with no wrapper.
        /// </summary>
        [XmlElement(ElementName = "data")]
        public List<CustomField4x> Fields { get; set; }
    }

    /// <summary>
    /// One row of a custom field. Parentkey is stored as text, and nothing here links it to another
    /// row's Key.
    /// </summary>
    [XmlType("data")]
    public class CustomField4x
    {
        [XmlAttribute(AttributeName = "key")]
        public string Key { get; set; }

        [XmlAttribute(AttributeName = "parentkey")]
        public string Parentkey { get; set; }

        [XmlAttribute(AttributeName = "value")]
        public string Value { get; set; }

        [XmlAttribute(AttributeName = "desc")]
        public string Desc { get; set; }

        /// <summary>
        /// Text, not bool, so any spelling is accepted on read.
        /// </summary>
        [XmlAttribute(AttributeName = "isdefault")]
        public string Isdefault { get; set; }
    }
}
