/*
 * Base for response messages, each starting as Fail with an empty Message. Unlike BaseEntity,
 * neither field is marked XmlIgnore, so XmlSerializer writes both.
 */
using System;
using System.Xml.Serialization;


namespace DalvoZa.Central.Business.Entity.Response
{
    /// <summary>
    /// Summary description for BaseResponse.
    /// </summary>
    [ Serializable() ]
    public abstract class BaseResponse
    {
        public Acknowledgement	Acknowledgement	= Acknowledgement.Fail;
        public string			Message			= string.Empty;
    }
}
