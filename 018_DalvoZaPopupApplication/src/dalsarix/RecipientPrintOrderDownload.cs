/*
 * Describes one recipient of a downloaded print order. Only CompanyName, BranchName and Address
 * lack both JsonIgnore and XmlIgnore, so Json.NET and XmlSerializer output carries just those
 * three values. Every other property is for in-memory use and keeps its default when an object is
 * built by deserializing.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace DalvoZa.Popup.Application.dalsarix
{
    public class RecipientPrintOrderDownload
    {
        /// <summary>
        /// Each ignored property carries both attributes, one per serializer; without either one,
        /// that serializer alone would include the property.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public int OrderDeliveryID { get; set; }
        [XmlIgnore]
        [JsonIgnore]
        public string RECVEmail { get; set; }
        /// <summary>
        /// These three form the whole serialized shape, so renaming one changes the member name in
        /// both the JSON and the XML.
        /// </summary>
        public string CompanyName { get; set; }
        public string BranchName { get; set; }
        public string Address { get; set; }
        [XmlIgnore]
        [JsonIgnore]
        public int DownloadCount { get; set; }
        [XmlIgnore]
        [JsonIgnore]
        public string Status { get; set; }
        [JsonIgnore]
        [XmlIgnore]
        public int AccountAddressID { get; set; }
        [XmlIgnore]
        [JsonIgnore]
        public int PWAccountID { get; set; }
        [JsonIgnore]
        [XmlIgnore]
        public string Address1 { get; set; }
        [XmlIgnore]
        [JsonIgnore]
        public string Address2 { get; set; }
        [JsonIgnore]
        [XmlIgnore]
        public string City { get; set; }
        [JsonIgnore]
        [XmlIgnore]
        public int StateID { get; set; }
        [XmlIgnore]
        [JsonIgnore]
        public int CountryID { get; set; }
        [JsonIgnore]
        [XmlIgnore]
        public string ZipCode { get; set; }
        [XmlIgnore]
        [JsonIgnore]
        public string Phone { get; set; }
        [JsonIgnore]
        [XmlIgnore]
        public string Fax { get; set; }
        [XmlIgnore]
        [JsonIgnore]
        public string AreaCode { get; set; }
        [XmlIgnore]
        [JsonIgnore]
        public double Latitude { get; set; }
        [XmlIgnore]
        [JsonIgnore]
        public double Longitude { get; set; }
        [XmlIgnore]
        [JsonIgnore]
        public int AddressType { get; set; }
        [XmlIgnore]
        [JsonIgnore]
        public string StateName { get; set; }
        [JsonIgnore]
        [XmlIgnore]
        public string CountryName { get; set; }
        [XmlIgnore]
        [JsonIgnore]
        public bool IsDefault { get; set; }
        [JsonIgnore]
        [XmlIgnore]
        public string Email { get; set; }
        [JsonIgnore]
        [XmlIgnore]
        public string PhoneMobile { get; set; }
    }
}
