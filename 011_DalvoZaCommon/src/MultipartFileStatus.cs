/*
 * Progress of a multipart file, from None through Failed, serialized by XmlSerializer as "0" to
 * "3".
 */
using System;
using System.Xml.Serialization;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum MultipartFileStatus
    {
        [XmlEnum(Name = "0")]
        None = 0,
        [XmlEnum(Name = "1")]
        InProgress = 1,
        [XmlEnum(Name = "2")]
        Success = 2,
        [XmlEnum(Name = "3")]
        Failed = 3
    }
}
