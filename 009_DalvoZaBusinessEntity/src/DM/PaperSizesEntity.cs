/*
 * A paper size record that XmlSerializer reads and writes under the root element
 * "papersizesentity". It keeps a nominal width and height, min and max bounds, a units code and a
 * task link. The parameterless constructor creates an empty EquipmentList. The fourteen-argument
 * constructor chains to it, so the list exists after either constructor runs.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.DM
{
    [Serializable]
    [XmlRoot("papersizesentity")]
    public class PaperSizesEntity : BaseEntity
    {
        public PaperSizesEntity()
        {
            EquipmentList = new List<EquipmentEntity>();
        }

        #region Constructor        

        /// <summary>
        /// The dimensions arrive as ints and are widened into double properties, so a width of 210
        /// is stored as 210.0 and any fraction has to be set through the setters afterwards.
        /// </summary>
        public PaperSizesEntity(Guid pageSizeID, string name, string displayName, byte units, int width,
                                int height, int minWidth, int minHeight, int maxWidth, int maxHeight,
                                byte status, DateTime createDateUtc, DateTime lastModifiedUtc, Guid taskID) : this()
        {
            PageSizeID = pageSizeID;
            Name = name;
            DisplayName = displayName;
            Units = units;
            Width = width;
            Height = height;
            MinWidth = minWidth;
            MinHeight = minHeight;
            MaxWidth = maxWidth;
            MaxHeight = maxHeight;
            Status = status;
            CreateDateUtc = createDateUtc;
            LastModifiedUtc = lastModifiedUtc;
            TaskID = taskID;
        }

        #endregion Constructor

        #region Public properties

        [XmlElement("pagesizeid")]
        public Guid PageSizeID { get; set; }

        [Trim]
        [XmlElement("name")]
        public string Name { get; set; }

        [Trim]
        [XmlElement("displayname")]
        public string DisplayName { get; set; }

        [XmlElement("units")]
        public byte Units { get; set; }

        [XmlElement("width")]
        public double Width { get; set; }

        [XmlElement("height")]
        public double Height { get; set; }

        [XmlElement("minwidth")]
        public double MinWidth { get; set; }

        [XmlElement("minheight")]
        public double MinHeight { get; set; }

        [XmlElement("maxwidth")]
        public double MaxWidth { get; set; }

        [XmlElement("maxheight")]
        public double MaxHeight { get; set; }

        [XmlElement("status")]
        public byte Status { get; set; }

        /// <summary>
        /// Both timestamps are excluded from XML, so an instance deserialized from XML has them
        /// null.
        /// </summary>
        [XmlIgnore]
        public DateTime? CreateDateUtc { get; set; }

        [XmlIgnore]
        public DateTime? LastModifiedUtc { get; set; }

        /// <summary>
        /// With XmlElement on a list, each item is written as a repeated "equipmentlist" element
        /// with no wrapping element.
        /// </summary>
        [XmlElement("equipmentlist")]
        public List<EquipmentEntity> EquipmentList { get; set; }

        [XmlElement("taskid")]
        public Guid TaskID { get; set; }

        #endregion Public properties
    }
}
