/*
 * Declares a generic key/value struct that serializes under the XML type name NKeyValuePair. It
 * also declares an email request whose placeholders are a list of string pairs, alongside an email
 * type, a recipient, an optional subject override and attachment strings.
 */
using System;
using DalvoZa.Common;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    [XmlType(TypeName = "NKeyValuePair")]
    public struct NKeyValuePair<TKey, TValue>
    {
        public TKey Key { get; set; }
        public TValue Value { get; set; }
    }

    [Serializable()]
    public class EmailRequest : BaseFilter
    {
        public EmailRequest()
        {
           
        }
        public EmailType emailType { get; set; }
        public string to { get; set; }
        public List<NKeyValuePair<string, string>> placeHolders { get; set; }
        public string OverrideSubject { get; set; }
        public List<string> attachments { get; set; }
    }
}
