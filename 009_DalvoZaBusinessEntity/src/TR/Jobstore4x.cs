/*
 * Maps a jobstore XML element whose details all arrive as attributes onto string properties, so
 * XmlSerializer reads and writes them without type conversion. Counts, flags and dates such as
 * copies, duplex and submitdate stay raw text for callers to parse. It has the attribute set of
 * JobstoreRequest plus jobticket, usernamehex, documenthex, activitymode and delegateduseremails.
 */
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.TR
{    
    /// <summary>
    /// The root name jobstore is shared with JobstoreRequest, so the same XML can be read into
    /// either type. XmlSerializer skips attributes that match no property.
    /// </summary>
    [XmlRoot(ElementName = "jobstore")]
	public class Jobstore4x
	{		

		[XmlAttribute(AttributeName="storeid")]
		public string Storeid { get; set; }

		[XmlAttribute(AttributeName="username")]
		public string Username { get; set; }

		[XmlAttribute(AttributeName="docname")]
		public string Docname { get; set; }

		/// <summary>
		/// Kept as a string, so a non-numeric value deserializes without error and must be checked
		/// where it is used.
		/// </summary>
		[XmlAttribute(AttributeName="copies")]
		public string Copies { get; set; }

		[XmlAttribute(AttributeName="pages")]
		public string Pages { get; set; }

		[XmlAttribute(AttributeName="colorpages")]
		public string Colorpages { get; set; }

		[XmlAttribute(AttributeName="duplex")]
		public string Duplex { get; set; }

		[XmlAttribute(AttributeName="collate")]
		public string Collate { get; set; }

		[XmlAttribute(AttributeName="width")]
		public string Width { get; set; }

		[XmlAttribute(AttributeName="length")]
		public string Length { get; set; }

		[XmlAttribute(AttributeName="submitdate")]
		public string Submitdate { get; set; }

		[XmlAttribute(AttributeName="machinename")]
		public string Machinename { get; set; }

		[XmlAttribute(AttributeName="application")]
		public string Application { get; set; }

		[XmlAttribute(AttributeName="jobidentifier")]
		public string Jobidentifier { get; set; }

		[XmlAttribute(AttributeName="printerdriver")]
		public string Printerdriver { get; set; }

		[XmlAttribute(AttributeName="filepath")]
		public string Filepath { get; set; }

		[XmlAttribute(AttributeName="filesize")]
		public string Filesize { get; set; }

		[XmlAttribute(AttributeName="language")]
		public string Language { get; set; }

		[XmlAttribute(AttributeName="entrytype")]
		public string Entrytype { get; set; }

		[XmlAttribute(AttributeName="createdate")]
		public string Createdate { get; set; }

		[XmlAttribute(AttributeName="trackmodule")]
		public string Trackmodule { get; set; }

		[XmlAttribute(AttributeName="clientmoduleport")]
		public string Clientmoduleport { get; set; }

		[XmlAttribute(AttributeName="processed")]
		public string Processed { get; set; }
		
		/// <summary>
		/// This and the four attributes below are absent from JobstoreRequest. An attribute missing
		/// from the input leaves its property null.
		/// </summary>
		[XmlAttribute(AttributeName="jobticket")]		
		public string JobTicket { get; set; }

		[XmlAttribute(AttributeName="usernamehex")]		
		public string UserNameHex { get; set; }

		[XmlAttribute(AttributeName="documenthex")]		
		public string DocumentHex { get; set; }

		[XmlAttribute(AttributeName="activitymode")]		
		public string ActivityMode { get; set; }

		[XmlAttribute(AttributeName="delegateduseremails")]		
		public string DelegatedUserEmails { get; set; }
	}
}
