/*
 * Holds an export setting mapped from XML. The serializer fills the raw strings, and the typed
 * ExportDataType property turns the element text into an enum on first read.
 */
using System;
using System.Xml.Serialization;

using DalvoZa.Common;

namespace DalvoZa.Business.Entity.SM
{
	[Serializable]
	public class TaskPushJobLaserTrackEntity
	{
		private ExportDataType exportDataType;

		[Trim]
		[XmlElement("exportdatatype")]
		public string ExportDataTypeValue { get; set; }
		[XmlIgnore]
		public ExportDataType ExportDataType
		{
			get
			{
				// Parses only while the field still holds None, so once a value has been cached or
				// set, later changes to ExportDataTypeValue are ignored; unknown names throw.
				if (this.exportDataType == ExportDataType.None && !string.IsNullOrEmpty(this.ExportDataTypeValue))
				{
					this.exportDataType = (ExportDataType)Enum.Parse(typeof(ExportDataType), ExportDataTypeValue);
				}
				return exportDataType;
			}
			set { this.exportDataType = value; }
		}

		[Trim]
		[XmlElement("fields")]
		public string Fields { get; set; }
	}
}
