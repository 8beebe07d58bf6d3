/*
 * Describes one popup. It holds the name, content, display location, size, border colour and
 * thickness, and the target department, group and location IDs. It also holds an optional date
 * window, repeat counters and a status.
 */
using System;
using DalvoZa.Common;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]

    public class PopupEUNEntity : BaseEntity
    {
        public Guid ID { get; set; }
        public string PopupEUNName { get; set; }
        public PopupEUNDisplayLocation DisplayLocation { get; set; }
        public Boolean IsActive { get; set; }
        public int DurationInSec { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// DepartmentID, GroupID and EUNLocationID are not nullable, so an unset target is
        /// Guid.Empty rather than null.
        /// </summary>
        public Guid DepartmentID { get; set; }
        public Guid GroupID { get; set; }
        public Guid EUNLocationID { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public PopupEUNBorderColor BorderColor { get; set; }
        public double BorderThick { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// Both repeat counters are plain ints and stay 0 when not set; no range is enforced here.
        /// </summary>
        public int ShowNumberofTimes { get; set; }
        public int ShowAgainAfterHrs { get; set; }
        public DateTime CreateDateUtc { get; set; }
        public DateTime LastModifiedUtc { get; set; }
        public Status Status { get; set; }

        public PopupEUNEntity()
        { }

    }
}
