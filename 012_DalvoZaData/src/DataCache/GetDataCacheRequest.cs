/*
 * An empty request type that XML-serializes as a bare request_getdatacache root element.
 */
using System;
using System.Xml.Serialization;

namespace DalvoZa.Data.DataCache
{
    [XmlRoot("request_getdatacache")]
    [Serializable()]
    public class GetDataCacheRequest
    {
        public GetDataCacheRequest()
        {
        }
    }
}
