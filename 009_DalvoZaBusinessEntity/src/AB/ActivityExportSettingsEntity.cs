using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using DalvoZa.Business.Entity.TR;

namespace DalvoZa.Business.Entity.AB
{
    /// <summary>
    /// The exportsettings root is also what a session reads when its ProcessType has no specific
    /// case.
    /// </summary>
    [Serializable]
    [XmlRoot("exportsettings")]
    public class ActivityExportSettingsEntity
    {
        [XmlAttribute("iscustomexport")]
        public bool IsCustomExport { get; set; }

        [XmlAttribute("sortbyorder")]
        public string SortByOrder { get; set; }
        
        [XmlAttribute("sortbycolumn")]
        public string SortByColumn { get; set; }

        [XmlAttribute("sortbycolumnid")]
        public int SortByColumnID { get; set; }

        [XmlAttribute("isInitFromAnalytics")]
        public bool IsinitFromAnalytics { get; set; }

        [XmlAttribute("enddateanalytics")]
        public string EndDateAnalytics { get; set; }

        /// <summary>
        /// Left null when the element is absent from stored XML, so callers must check before using
        /// export options.
        /// </summary>
        [XmlElement("exportoptions", Type = typeof(ActivityExportOptionsEntity))]
        public ActivityExportOptionsEntity ExportOptions { get; set; }

        [XmlElement("filter", Type = typeof(ActivityFiltersEntity))]
        public ActivityFiltersEntity Filter { get; set; }

        /// <summary>
        /// With XmlArray the list is wrapped in a columns element and each entry is written as a
        /// column element.
        /// </summary>
        [XmlArray("columns")]
        [XmlArrayItem("column")]
        public List<ActivityGridColumnEntity> Columns { get; set; }

        /// <summary>
        /// Lower-case property names are kept as they are; the XML attribute names, not the
        /// property names, must stay stable for stored settings.
        /// </summary>
        [XmlAttribute("isConsiderMappedLocation")]
        public bool isConsiderMappedLocation { get; set; }

        [XmlAttribute("mapLocationIds")]
        public string mapLocationIds { get; set; }

    }

    [Serializable]
    public class ActivityExportOptionsEntity
    {
        [XmlAttribute("replacecolumn")]
        public bool ReplaceColumn { get; set; }

        [XmlAttribute("iscolumnheadersexist")]
        public bool IsColumnHeadersExist { get; set; }

        [XmlAttribute("columndelimiter")]
        public string ColumnDelimiter { get; set; }

        [XmlAttribute("rowdelimiter")]
        public string RowDelimiter { get; set; }

        [XmlAttribute("columnspecifier")]
        public string ColumnSpecifier { get; set; }

        [XmlAttribute("dateformatspecifier")]
        public string DateFormatSpecifier { get; set; }

        [XmlAttribute("IsDeletedData")]
        public bool IsDeletedData { get; set; }
    }

    [Serializable]
    [XmlRoot("column")]
    public class ActivityGridColumnEntity
    {
        /// <summary>
        /// Defined in initial Constructor
        /// </summary>
        public ActivityGridColumnEntity() {
            // These defaults apply to any column read from XML that lacks the matching attributes,
            // for example display defaults to true, not false.
            Name = string.Empty;
            ID = 0;
            Ordinal = 0;
            Display = true;
            DBColumn = string.Empty; 
        }

        /// <summary>
        /// Name of the column
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// ID of the column
        /// </summary>
        [XmlAttribute("id")]
        public int ID { get; set; }

        /// <summary>
        /// Column Ordinal number as it appears in grid
        /// </summary>
        [XmlAttribute("ordinal")]
        public int Ordinal { get; set; }

        /// <summary>
        /// Used to display the column or not
        /// </summary>
        [XmlAttribute("display")]
        public bool Display { get; set; }

        /// <summary>
        /// Name of the Database Column
        /// </summary>
        [XmlAttribute("dbcolumn")]
        public string DBColumn { get; set; }

        /// <summary>
        /// Name of the order by Database Column
        /// </summary>
        [XmlAttribute("dborderby")]
        public string DBOrderBy { get; set; }

        /// <summary>
        /// Name of the Column in destination table
        /// </summary>
        [XmlAttribute("destination")]
        public string Destination { get; set; }

        /// <summary>
        /// Default value for the column in case no value is assigned
        /// </summary>
        [XmlAttribute("default")]
        public string DefaultValue { get; set; }
    }
}
