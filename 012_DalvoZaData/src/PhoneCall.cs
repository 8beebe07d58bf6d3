using System;
using System.Xml.Serialization;

namespace DalvoZa.Data
{
    /// <summary>
    /// The phone-call part of an activity (the "phonecall" element of ActivityDispatch); attribute
    /// names are the lowercase XML names.
    /// </summary>
    [XmlType("phonecall")]
    [Serializable]
    public class PhoneCall
    {
        [XmlAttribute("number")]
        public string CalleNnumber { get; set; }
        [XmlAttribute("callercountry")]
        public string CallerCountry { get; set; }
        [XmlAttribute("callercountryid")]
        public string CallerCountryId { get; set; }
        [XmlAttribute("category")]
        public string Category { get; set; }
        [XmlAttribute("duration")]
        public float Duration { get; set; }
        [XmlAttribute("flags")]
        public int Flags { get; set; }
        [XmlAttribute("receiver")]
        public string Receiver { get; set; }
        [XmlAttribute("receivercountry")]
        public string ReceiverCountry { get; set; }
        [XmlAttribute("receivercountryid")]
        public string ReceiverCountryId { get; set; }
        [XmlAttribute("type")]
        public string Type { get; set; }
    }
}
