/*
 * Defines a page size: its nominal width and height in the given Units, plus minimum and maximum
 * tolerances for width and length.
 */
using System;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.DM
{
    [Serializable]
    public class PageSizeMasterEntity : BaseEntity
    {
        public PageSizeMasterEntity()
        {
            //Do nothing
        }

        public Guid PageSizeID { get; set; }

        [Trim]
        public string PageSizeDesc { get; set; }

        public int OrdinalNo { get; set; }

        public Units Units { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }

        /// <summary>
        /// The tolerances are stored as given, and nothing checks that min is at most max or that
        /// the nominal size lies between them.
        /// </summary>
        public double ToleranceWidthMin { get; set; }

        public double ToleranceWidthMax { get; set; }

        public double ToleranceLengthMin { get; set; }

        public double ToleranceLengthMax { get; set; }

        public byte Status { get; set; }

        public bool IsSelected { get; set; }
    }
}
