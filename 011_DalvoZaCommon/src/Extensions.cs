using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace DalvoZa.Common
{
    /// <summary>
    /// Conversion helpers used across the product. The As* methods never throw: null, DBNull and
    /// text that does not convert give the default. The XML helpers use XmlSerializer.
    /// </summary>
    public static class Extensions
    {
        public static string AsString(this object value, string defaultValue = "")
        {
            if (value == null || value is DBNull)
                return defaultValue;
            return value.ToString();
        }

        /// <summary>
        /// "1" and "true" (any case) give true, "0" and "false" give false; anything else gives
        /// the default.
        /// </summary>
        public static bool AsBool(this object value, bool defaultValue = false)
        {
            if (value == null || value is DBNull)
                return defaultValue;
            if (value is bool)
                return (bool)value;
            string text = value.ToString().Trim();
            if (text == "1" || text.Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase))
                return true;
            if (text == "0" || text.Equals(bool.FalseString, StringComparison.OrdinalIgnoreCase))
                return false;
            return defaultValue;
        }

        public static int AsInt(this object value, int defaultValue = 0)
        {
            if (value == null || value is DBNull)
                return defaultValue;
            if (value is int)
                return (int)value;
            if (value is string)
            {
                int result;
                return int.TryParse(((string)value).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
            }
            try
            {
                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static int AsInt32(this object value, int defaultValue = 0)
        {
            return AsInt(value, defaultValue);
        }

        public static double AsDouble(this object value, double defaultValue = 0)
        {
            if (value == null || value is DBNull)
                return defaultValue;
            if (value is double)
                return (double)value;
            if (value is string)
            {
                double result;
                return double.TryParse(((string)value).Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
            }
            try
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Text is parsed invariant first, then in the current culture; anything else gives
        /// DateTime.MinValue.
        /// </summary>
        public static DateTime AsDateTime(this object value)
        {
            if (value == null || value is DBNull)
                return DateTime.MinValue;
            if (value is DateTime)
                return (DateTime)value;
            string text = value.ToString().Trim();
            DateTime result;
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                return result;
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out result))
                return result;
            return DateTime.MinValue;
        }

        /// <summary>
        /// Accepts a Guid, its text form or its 16 bytes; anything else gives the default
        /// (Guid.Empty unless given).
        /// </summary>
        public static Guid AsGuid(this object value, Guid defaultValue = default(Guid))
        {
            if (value == null || value is DBNull)
                return defaultValue;
            if (value is Guid)
                return (Guid)value;
            byte[] bytes = value as byte[];
            if (bytes != null)
                return bytes.Length == 16 ? new Guid(bytes) : defaultValue;
            Guid result;
            return Guid.TryParse(value.ToString().Trim(), out result) ? result : defaultValue;
        }

        /// <summary>
        /// True for null or for a sequence without items.
        /// </summary>
        public static bool IsEmptyCollection<T>(this IEnumerable<T> collection)
        {
            return collection == null || !collection.Any();
        }

        /// <summary>
        /// Serializes with XmlSerializer to one line with a utf-8 declaration. Null gives an empty
        /// string.
        /// </summary>
        public static string ToXml(this object value)
        {
            if (value == null)
                return string.Empty;
            XmlSerializer serializer = new XmlSerializer(value.GetType());
            XmlWriterSettings settings = new XmlWriterSettings { Indent = false, Encoding = new UTF8Encoding(false) };
            using (StringWriter stringWriter = new Utf8StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, settings))
                {
                    serializer.Serialize(xmlWriter, value);
                }
                return stringWriter.ToString();
            }
        }

        /// <summary>
        /// Reverse of ToXml. Null or blank text gives default(T); malformed XML throws.
        /// </summary>
        public static T FromXMLToObject<T>(this string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
                return default(T);
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Deserializes XML bytes (any encoding the document declares) with XmlSerializer. Null or
        /// empty data gives default(T).
        /// </summary>
        public static T FromByteArrayToObject<T>(this byte[] data)
        {
            if (data == null || data.Length == 0)
                return default(T);
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream(data))
            {
                return (T)serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Reads the stream from its current position to the end.
        /// </summary>
        public static byte[] ToByteArray(this Stream stream)
        {
            if (stream == null)
                return null;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                stream.CopyTo(memoryStream);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Base64 of the UTF-8 bytes of the text (an encoding, not encryption).
        /// </summary>
        public static string ToBase64StringToString(this string value)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(value ?? string.Empty));
        }

        public static T ConvertToEnum<T>(this int value) where T : struct
        {
            return (T)Enum.ToObject(typeof(T), value);
        }

        /// <summary>
        /// string.Contains with a comparison type, which .NET Framework lacks.
        /// </summary>
        public static bool Contains(this string source, string value, StringComparison comparisonType)
        {
            if (source == null)
                return false;
            return source.IndexOf(value, comparisonType) >= 0;
        }

        /// <summary>
        /// Current local time in ticks, used to make unique names.
        /// </summary>
        public static long AbacusTicks()
        {
            return DateTime.Now.Ticks;
        }

        /// <summary>
        /// Replaces every character that is not allowed in a file name with the given one.
        /// </summary>
        public static string SanitizeFileName(this string fileName, char replacement)
        {
            if (string.IsNullOrEmpty(fileName))
                return fileName;
            char[] invalidChars = Path.GetInvalidFileNameChars();
            StringBuilder builder = new StringBuilder(fileName.Length);
            foreach (char c in fileName)
            {
                builder.Append(Array.IndexOf(invalidChars, c) >= 0 ? replacement : c);
            }
            return builder.ToString();
        }

        /// <summary>
        /// The first attribute of type T on the enum member, or null.
        /// </summary>
        public static T GetCustiomAttribute<T>(this Enum value) where T : Attribute
        {
            if (value == null)
                return null;
            var field = value.GetType().GetField(value.ToString());
            if (field == null)
                return null;
            return field.GetCustomAttributes(typeof(T), false).OfType<T>().FirstOrDefault();
        }

        private sealed class Utf8StringWriter : StringWriter
        {
            public Utf8StringWriter() : base(CultureInfo.InvariantCulture)
            {
            }

            public override Encoding Encoding
            {
                get { return new UTF8Encoding(false); }
            }
        }
    }
}
