/*
 * Describes a stored print job as one jobstore XML element with every detail held as a string
 * attribute. XmlSerializer copies values verbatim and leaves parsing of counts, sizes and dates to
 * callers.
 */
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.TR
{    
    /// <summary>
    /// Shares the jobstore root and attribute names with Jobstore4x, which adds five more, so an
    /// element written from this type can be read back by either.
    /// </summary>
    [XmlRoot(ElementName="jobstore")]
	public class JobstoreRequest
	{		

		[XmlAttribute(AttributeName="storeid")]
		public string Storeid { get; set; }

		[XmlAttribute(AttributeName="username")]
		public string Username { get; set; }

		[XmlAttribute(AttributeName="docname")]
		public string Docname { get; set; }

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

		/// <summary>
		/// Submit and create dates are plain text; no date format is enforced on read or write.
		/// </summary>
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

		/// <summary>
		/// No property has a default, so any attribute absent from the XML, this one included,
		/// stays null after deserialization.
		/// </summary>
		[XmlAttribute(AttributeName="processed")]
		public string Processed { get; set; }
	}
}
