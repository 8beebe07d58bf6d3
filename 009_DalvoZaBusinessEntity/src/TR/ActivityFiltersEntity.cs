/*
 * Defines a saved activity filter: a date range type plus a list of conditions, each with its own
 * values. Only the range type, the start and end strings and the conditions reach the XML. The
 * name, owner, visibility and IDs stay in memory. The typed StartDate and EndDate are separate
 * from the StartDateStr and EndDateStr properties that get serialized, and nothing here copies one
 * into the other.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using DalvoZa.Common;

namespace DalvoZa.Business.Entity.TR
{
    /// <summary>
    /// Activity Filter
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "filter")]
    public class ActivityFiltersEntity : BaseEntity
    {
        public ActivityFiltersEntity()
        {
        }

        /// <summary>
        /// The non-nullable startDate and endDate fill nullable properties, so they are never null
        /// after this constructor runs. StartDateStr, EndDateStr and FilterConditions are left
        /// unset.
        /// </summary>
        public ActivityFiltersEntity(Guid filterID, Guid userID, string filterName, DateRangeType dateRangeType,
            DateTime startDate, DateTime endDate, bool isPublic, Guid accountID, Guid? locationID)
            : this()
        {
            FilterID = filterID;
            UserID = userID;
            FilterName = filterName;
            DateRangeType = dateRangeType;
            StartDate = startDate;
            EndDate = endDate;
            IsPublic = isPublic;
            // AccountID and LocationID are not declared in this class, so these assignments set
            // members inherited from BaseEntity.
            AccountID = accountID;
            LocationID = locationID;
        }

        [XmlIgnore]
        public Guid FilterID { get; set; }

        [XmlIgnore]
        public Guid UserID { get; set; }

        [XmlIgnore]
        public string FilterName { get; set; }

        [XmlElement("daterangetype")]
        public DateRangeType DateRangeType { get; set; }

        [XmlIgnore]
        public DateTime? StartDate { get; set; }

        [XmlIgnore]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// A plain string with no link to StartDate; setting StartDate alone writes no "startdate"
        /// attribute.
        /// </summary>
        [XmlAttribute("startdate")]
        public string StartDateStr { get; set; }

        [XmlAttribute("enddate")]
        public string EndDateStr { get; set; }

        [XmlIgnore]
        public bool IsPublic { get; set; }

        /// <summary>
        /// Serialized as a "conditions" element holding one "condition" element for each entry; a
        /// null list is omitted.
        /// </summary>
        [XmlArray("conditions")]
        [XmlArrayItem("condition")]
        public List<ActivityFilterConditionsEntity> FilterConditions { get; set; }

        [XmlIgnore]
        public byte Status { get; set; }

        [XmlIgnore]
        public ItemStatusOptions ItemState { get; set; }

        [XmlIgnore]
        public ActivityFilterType FilterType { get; set; }
    }
}
