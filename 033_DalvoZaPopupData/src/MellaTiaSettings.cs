using System;
using System.Xml.Serialization;
using Abacus.RemoteAgent;

namespace DalvoZa.Popup.Data
{
    /// <summary>
    /// The client's settings file, Abacus.Runtime.Settings.config in the install folder: the host
    /// writes it, the popup service and the remote agent read it. The stored settings and their XML
    /// names are those of RuntimeSettingsConfig, which the agent reads from the same file; only the
    /// job-upload progress flag is added. InstallPath and the other XmlIgnore members are set by
    /// the program after each load.
    /// </summary>
    [Serializable]
    [XmlRoot("runtimesettings")]
    public class MellaTiaSettings : RuntimeSettingsConfig
    {
        [XmlElement("rqmshowjobuploadprogress")]
        public bool RQMShowJobUploadProgress { get; set; }
    }
}
