using DalvoZa.Common;
using System;

namespace AbacusSync.Common
{
    /// <summary>
    /// Conversions of the sync entities (028); they hand on to DalvoZa.Common.Extensions.
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// Text that is no Guid gives Guid.Empty.
        /// </summary>
        public static Guid AsGuid(string value)
        {
            return value.AsGuid();
        }

        /// <summary>
        /// XmlSerializer text of the object; null gives an empty string.
        /// </summary>
        public static string ToXml(object value)
        {
            return Extensions.ToXml(value);
        }

        /// <summary>
        /// Reverse of ToXml; empty text gives default(T).
        /// </summary>
        public static T FromXMLToObject<T>(string xml)
        {
            return xml.FromXMLToObject<T>();
        }
    }
}
