/*
 * Describes one routing target, such as a piece of equipment with its name, color, duplex setting,
 * category, cost and type, serialized as an XML "routingitem" element whose fields are mostly
 * attributes. Lists of these are turned to and from XML by
 * PrintRuleNotificationsEntity.Redirection_List. Type is excluded from XML and travels instead as
 * the integer "type" attribute through TypeInt. JobAttributes is built lazily from Color and
 * Duplex, and DisplayIcon reads it to pick an image.
 */
using DalvoZa.Business.Entity.TR;
using DalvoZa.Common;
using System;
using System.Xml.Serialization;
namespace DalvoZa.Business.Entity.BI
{
    [Serializable]
    [XmlType("routingitem")]
    public class RuleRoutingItemsEntity : BaseEntity
    {

        public RuleRoutingItemsEntity()
        {
        }

        /// <summary>
        /// Stays null until JobAttributes is first read or assigned.
        /// </summary>
        private RoutingJobAttributeListEntity jobAttributes;

        [XmlAttribute("id")]
        public Guid RuleActionID { get; set; }

        [XmlAttribute("equipmentid")]
        public Guid EquipmentID { get; set; }

        [XmlAttribute("equipmentname")]
        public string EquipmentName { get; set; }

        [XmlAttribute("color")]
        public string Color { get; set; }

        [XmlAttribute("duplex")]
        public string Duplex { get; set; }

        [XmlAttribute("category")]
        public string Category { get; set; }

        public Guid RoutingItemID { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        public byte Status { get; set; }

        [XmlAttribute("cost")]
        public double RoutingItemCost { get; set; }

        [XmlAttribute("routefollowmedriver")]
        public string FollowmeDriver { get; set; }

        [XmlIgnore]
        public RoutingItemTypes Type { get; set; }

        public ItemStatusOptions ItemState { get; set; }

        [XmlIgnore]
        public bool IsChangeJobAttributesEnabled
        {
            get
            {
                return (JobAttributes != null);
            }
        }


        [XmlElement("jobattributes")]
        public RoutingJobAttributeListEntity JobAttributes
        {
            get
            {
                // The first read builds the list and seeds it with "color" and "duplex" pairs
                // holding Color and Duplex as they are at that moment; later changes to those two
                // properties are not reflected. Assigning null makes the next read build the list
                // again.
                if (jobAttributes == null)
                {
                    jobAttributes = new RoutingJobAttributeListEntity();
                    // The new list's Attributes collection is created here if it is null, before
                    // the two Add calls use it.
                    if (jobAttributes.Attributes == null)
                    {
                        jobAttributes.Attributes = new System.Collections.Generic.List<RoutingJobAttributeEntity>();
                    }
                    jobAttributes.Add("color", Color);
                    jobAttributes.Add("duplex", Duplex);
                }
                return jobAttributes;
            }
            set
            {
                jobAttributes = value;
            }
        }

        [XmlIgnore]
        public string DisplayIcon
        {
            get
            {
                string img = string.Empty;
                // The image depends on Type and on whether the job attributes are marked duplex;
                // for example, LargeColor with duplex gives "Large-color-duplex.png", and any Type
                // not listed gives "print-color.png".
                switch (this.Type)
                {
                    case RoutingItemTypes.SmallMonochrome:
                        img = "Small-bw.png";
                        if (JobAttributes != null && JobAttributes.IsDuplex)
                            img = "Small-bw-duplex.png";
                        break;
                    case RoutingItemTypes.SmallColor:
                        img = "Small-color.png";
                        if (JobAttributes != null && JobAttributes.IsDuplex)
                            img = "Small-color-duplex.png";
                        break;
                    case RoutingItemTypes.LargeMonochrome:
                        img = "Large-bw.png";
                        if (JobAttributes != null && JobAttributes.IsDuplex)
                            img = "Large-bw-duplex.png";
                        break;
                    case RoutingItemTypes.LargeColor:
                        img = "Large-color.png";
                        if (JobAttributes != null && JobAttributes.IsDuplex)
                            img = "Large-color-duplex.png";
                        break;
                    default:
                        img = "print-color.png";
                        break;
                }
                return img;
            }
        }

        [XmlIgnore]
        public string DisplayCost
        {
            // Formats RoutingItemCost as currency under the current culture, so 1.5 reads as
            // "$1.50" under en-US; the setter discards any value assigned to it.
            get { return string.Format("{0:C}", RoutingItemCost); }
            set { }

        }


        /// <summary>
        /// Casts in both directions without checking, so any integer from XML is accepted as a Type
        /// even if no RoutingItemTypes member has that value; DisplayIcon then falls back to its
        /// default image.
        /// </summary>
        [XmlAttribute("type")]
        public int TypeInt {
            get
            {
                return (int)this.Type;
            }
            set
            {
                this.Type = (RoutingItemTypes)value;
            }
        }
    }
}
