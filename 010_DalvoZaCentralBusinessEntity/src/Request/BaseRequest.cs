using System;
using System.Xml.Serialization;

namespace DalvoZa.Central.Business.Entity.Request
{
    /// <summary>
    /// Summary description for BaseRequest.
    /// </summary>
    [ Serializable() ]
    public abstract class BaseRequest
    {
    }
}
