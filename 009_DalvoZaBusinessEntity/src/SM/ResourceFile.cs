/*
 * Carries a resource file path, plus a user name and password for it, each read from and written
 * to XML as a plain string attribute with no parsing.
 */
using DalvoZa.Common;
using System;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.SM
{
    [Serializable]
    public class ResourceFile
    {
        [Trim]
        [XmlAttribute("filepath")]
        public string FilePath
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("username")]
        public string UserName
        {
            get;
            set;
        }

        [Trim]
        [XmlAttribute("password")]
        public string PassWord
        {
            get;
            set;
        }

        public ResourceFile()
        {
        }
    }
}
