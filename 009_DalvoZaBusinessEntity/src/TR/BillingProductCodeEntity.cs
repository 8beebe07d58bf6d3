/*
 * Describes one billing product code: its code text, description, unit, media name, colour flag,
 * output category, format type, status and an optional range of widths and lengths. It is
 * serializable and derives from BaseEntity. It can be built empty or filled in one call through
 * the full constructor.
 */
using System;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.TR
{
    [Serializable]
    public class BillingProductCodeEntity : BaseEntity
    {
        public Guid BillingProductCodeID { get; set; }

        public string ProductCode { get; set; }

        public string Description { get; set; }

        public string UnitField { get; set; }

        public string MediaName { get; set; }

        public byte IsColor { get; set; }

        /// <summary>
        /// The four size bounds are nullable, so a code can leave any minimum or maximum unset
        /// instead of storing zero.
        /// </summary>
        public double? WidthMin { get; set; }

        public double? LengthMin { get; set; }

        public double? WidthMax { get; set; }

        public double? LengthMax { get; set; }

        public string OutputCategory { get; set; }

        public byte FormatType { get; set; }

        public DateTime? CreateDateUtc { get; set; }

        public DateTime? LastModifiedUtc { get; set; }

        public byte Status { get; set; }

        public BillingProductCodeEntity() { }

        /// <summary>
        /// The date parameters are non-nullable DateTime and convert implicitly to the nullable
        /// properties. An instance built here therefore always has both timestamps set, while the
        /// empty constructor leaves them null.
        /// </summary>
        public BillingProductCodeEntity(Guid billingProductCodeID, string productCode, string description, string unitField, 
                                 string mediaName, byte isColor, double? widthMin, double? lengthMin, double? widthMax, 
                                 double? lengthMax, string outputCategory, byte formatType, DateTime createDateUtc, 
                                 DateTime lastModifiedUtc, byte status) : this()
        {
            BillingProductCodeID = billingProductCodeID;
            ProductCode = productCode;
            Description = description;
            UnitField = unitField;
            MediaName = mediaName;
            IsColor = isColor;
            WidthMin = widthMin;
            LengthMin = lengthMin;
            WidthMax = widthMax;
            LengthMax = lengthMax;
            OutputCategory = outputCategory;
            FormatType = formatType;
            CreateDateUtc = createDateUtc;
            LastModifiedUtc = lastModifiedUtc;
            Status = status;
        }
    }
}
