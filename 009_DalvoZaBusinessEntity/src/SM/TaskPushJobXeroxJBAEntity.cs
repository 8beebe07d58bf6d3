/*
 * Carries device settings mapped from XML attributes: authentication mode, satellite server name
 * and port, URL, and the SSL and user-upload flags. AuthenticationType derives its enum from the
 * authenticationmode text each time it is read.
 */
using System;
using DalvoZa.Business.Entity;

using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.SM
{
	[Serializable]
	public class TaskPushJobXeroxJBAEntity
	{
		public TaskPushJobXeroxJBAEntity()
		{
		}

		[XmlAttribute("uploaduserstodevice")]
		public bool UploadUsersToDevice { get; set; }

		[XmlIgnore]
		public FieldType AuthenticationType
		{
			// There is no caching or setter: each read parses AuthenticationField again, and a
			// null or unknown value throws.
			get { return (FieldType)Enum.Parse(typeof(FieldType), AuthenticationField); }
		}

		[Trim]
		[XmlAttribute("authenticationmode")]
		public string AuthenticationField { get; set; }

		[Trim]
		[XmlAttribute("satelliteservername")]
		public string ServerName { get; set; }

		[XmlAttribute("satelliteserverport")]
		public int ServerPort { get; set; }

		[XmlAttribute("usesatelliteserver")]
		public bool UseSateliteServer { get; set; }

		[Trim]
		[XmlAttribute("url")]
		public string Url { get; set; }

		[XmlAttribute("usessl")]
		public bool UseSSL { get; set; }
	}
}
