using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.TR
{
    /// <summary>
    /// Serialised as a "document" element. Properties without an XmlAttribute, such as ActivityID,
    /// Status and SessionID, are written as child elements by XmlSerializer.
    /// </summary>
    [Serializable]
    [XmlType("document")]
    public class PrintActivityEntity : BaseEntity
    {
        public PrintActivityEntity()
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="activityID"></param>
        /// <param name="copies"></param>
        /// <param name="originals"></param>
        /// <param name="totalColorPages"></param>
        /// <param name="totalSqft"></param>
        /// <param name="totalDuplexPages"></param>
        /// <param name="width"></param>
        /// <param name="length"></param>
        /// <param name="bWInkUsage"></param>
        /// <param name="colorInkUsage"></param>
        /// <param name="stdWidth"></param>
        /// <param name="stdLength"></param>
        /// <param name="stdTotalArea"></param>
        public PrintActivityEntity(
            Guid activityID,
            int copies,
            int originals,
            int totalColorPages,
            double totalSqft,
            int totalDuplexPages,
            int width,
            int length,
            int bWInkUsage,
            int colorInkUsage,
            int stdWidth,
            int stdLength,
            double stdTotalArea)
            : this()
        {
            // Width, Length, StdWidth and StdLength are received as int and widened to float here.
            ActivityID = activityID;
            Copies = copies;
            Originals = originals;
            TotalColorPages = totalColorPages;
            TotalSqft = totalSqft;
            TotalDuplexPages = totalDuplexPages;
            Width = width;
            Length = length;
            BWInkUsage = bWInkUsage;
            ColorInkUsage = colorInkUsage;
            // The Std* setters round positive values, so StdWidth, StdLength and StdTotalArea hold
            // whole numbers after construction.
            StdWidth = stdWidth;
            StdLength = stdLength;
            StdTotalArea = stdTotalArea;
        }

        /// <summary>
        /// Gets or sets the activity id
        /// </summary>
        public System.Guid ActivityID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the copies
        /// </summary>
        [XmlAttribute("copies")]
        public int Copies
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the originals
        /// </summary>
        [XmlAttribute("originals")]
        public int Originals
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the total color pages
        /// </summary>
        [XmlAttribute("totalcolorpages")]
        public int TotalColorPages
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the total sq ft
        /// </summary>
        [XmlAttribute("totalsqft")]
        public double TotalSqft
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the total duplex pages
        /// </summary>
        [XmlAttribute("duplexcount")]
        public int TotalDuplexPages
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the width
        /// </summary>
        [XmlAttribute("width")]
        public float Width
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the length
        /// </summary>
        [XmlAttribute("length")]
        public float Length
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the height
        /// </summary>
        [XmlAttribute("height")]
        public float Height
        {
            get;
            set;
        }

        /// <summary>
        /// Get or sets the BW Ink Usage
        /// </summary>
        [XmlAttribute("bwinkusage")]
        public int BWInkUsage
        {
            get;
            set;
        }

        /// <summary>
        /// Get or sets the color ink usage
        /// </summary>
        [XmlAttribute("colorinkusage")]
        public int ColorInkUsage
        {
            get;
            set;
        }

        public byte Status
        {
            get;
            set;
        }

        /// <summary>
        /// XmlIgnore has no effect here because XmlSerializer only handles public members; the
        /// private property simply backs StdWidth.
        /// </summary>
        [XmlIgnore]
        private float _StdWidth
        {
            get;
            set;
        }

        /// <summary>
        /// Positive values are rounded to the nearest whole number with Math.Round, which by
        /// default rounds halves to even: 8.5 gives 8 and 9.5 gives 10. Zero and negative values
        /// are stored unchanged.
        /// </summary>
        [XmlAttribute("stdwidth")]
        public float StdWidth
        {
            get
            {
                return _StdWidth;
            }
            set
            {
                _StdWidth = (value > 0) ? (float)Math.Round(value) : value;
            }
        }

        [XmlIgnore]
        private float _StdLength
        {
            get;
            set;
        }

        /// <summary>
        /// Same rounding rule as StdWidth: 11.4 gives 11, 11.5 gives 12, and -3.7 stays -3.7.
        /// </summary>
        [XmlAttribute("stdlength")]
        public float StdLength
        {
            get
            {
                return _StdLength;
            }
            set
            {
                _StdLength = (value > 0) ? (float)Math.Round(value) : value;
            }
        }

        [XmlIgnore]
        private double _StdTotalArea
        {
            get;
            set;
        }

        /// <summary>
        /// Same rounding rule as StdWidth, kept at double precision: 2.5 gives 2 and 93.5 gives 94.
        /// </summary>
        [XmlAttribute("stdtotalarea")]
        public double StdTotalArea
        {
            get
            {
                return _StdTotalArea;
            }
            set
            {
                _StdTotalArea = (value > 0) ? (double)Math.Round(value) : value;
            }
        }

        [TrimAttribute]
        [XmlAttribute("outputcategory")]
        public string OutputCategory
        {
            get;
            set;
        }


        /// <summary>
        /// A null value means no coverage. This is the property to use in code, while
        /// OutputCoverageValue carries it in XML.
        /// </summary>
        [XmlIgnore]
        public int? OutputCoverage
        {
            get;
            set;
        }

        /// <summary>
        /// Maps between XML and OutputCoverage. Null is written as 0 and 0 is read back as null, so
        /// a real coverage of 0 cannot be told apart from no coverage.
        /// </summary>
        [XmlAttribute("outputcoverage")]
        public int OutputCoverageValue
        {
            get
            {
                return OutputCoverage.HasValue ? OutputCoverage.Value : 0;
            }
            set
            {
                if (value == 0)
                {
                    OutputCoverage = null;
                }
                else
                {
                    OutputCoverage = value;
                }
            }
        }

        /// <summary>
        /// Volume of the work
        /// </summary>
        [XmlAttribute("Volume")]
        public float Volume
        {
            get;
            set;
        }

        /// <summary>
        /// Work, Depth
        /// </summary>
        [XmlAttribute("Depth")]
        public float Depth
        {
            get;
            set;
        }

        /// <summary>
        /// Volume value calculated by current volume system
        /// </summary>
        [XmlAttribute("CubicFeet")]
        public float CubicFeet
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets black & white click usage
        /// </summary>
        [XmlAttribute("bwclickusage")]
        public int BWClickUsage
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets color click usage
        /// </summary>
        [XmlAttribute("colorclickusage")]
        public int ColorClickUsage
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets black & white print unit price - internal cost
        /// </summary>
        [XmlAttribute("bwunitprice")]
        public double BWUnitPrice
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets color print unit price - internal cost
        /// </summary>
        [XmlAttribute("colorunitprice")]
        public double ColorUnitPrice
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets coverage print unit price
        /// </summary>
        [XmlAttribute("coverageunitprice")]
        public double CoverageUnitPrice
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets black and white item code - internal cost
        /// </summary>
        [XmlAttribute("bwitemcode")]
        public string BWItemCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets color item code - internal cost
        /// </summary>
        [XmlAttribute("coloritemcode")]
        public string ColorItemCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets coverage item code
        /// </summary>
        [XmlAttribute("coverageitemcode")]
        public string CoverageItemCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets black unit copy price
        /// </summary>
        [XmlAttribute("bwunitcopyprice")]
        public double BWUnitCopyPrice
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets color unit copy price
        /// </summary>
        [XmlAttribute("colorunitcopyprice")]
        public double ColorUnitCopyPrice
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets black copy item code
        /// </summary>
        [XmlAttribute("bwcopyitemcode")]
        public string BWCopyItemCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets color copy item code
        /// </summary>
        [XmlAttribute("colorcopyitemcode")]
        public string ColorCopyItemCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets black print unit price - external charge
        /// </summary>
        [XmlAttribute("chargebwunitprice")]
        public double ChargeBWUnitPrice
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets color print unit price - external charge
        /// </summary>
        [XmlAttribute("chargecolorunitprice")]
        public double ChargeColorUnitPrice
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets coverage print unit price
        /// </summary>
        [XmlAttribute("chargecoverageunitprice")]
        public double ChargeCoverageUnitPrice
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets black and white item code
        /// </summary>
        [XmlAttribute("chargebwitemcode")]
        public string ChargeBWItemCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets color item code
        /// </summary>
        [XmlAttribute("chargecoloritemcode")]
        public string ChargeColorItemCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets coverage item code
        /// </summary>
        [XmlAttribute("chargecoverageitemcode")]
        public string ChargeCoverageItemCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets black unit copy price
        /// </summary>
        [XmlAttribute("chargebwunitcopyprice")]
        public double ChargeBWUnitCopyPrice
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets color unit copy price
        /// </summary>
        [XmlAttribute("chargecolorunitcopyprice")]
        public double ChargeColorUnitCopyPrice
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets black copy item code
        /// </summary>
        [XmlAttribute("chargebwcopyitemcode")]
        public string ChargeBWCopyItemCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets color copy item code
        /// </summary>
        [XmlAttribute("chargecolorcopyitemcode")]
        public string ChargeColorCopyItemCode
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable; XmlSerializer writes a null SessionID as an element marked xsi:nil.
        /// </summary>
        public Guid? SessionID
        {
            get;
            set;
        }
    }
}
