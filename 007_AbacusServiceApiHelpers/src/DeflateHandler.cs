using DalvoZa.LogManagement;
using Newtonsoft.Json;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Provides the service to convert object to bytes</summary>
    public sealed class DeflateHandler
    {
        /// <summary> Converts the compressed object to byte </summary>
        /// <param name="obj">Object that needs to be converted</param>
        /// <returns>returns byte array</returns>
        public static byte[] ConvertToCompressedByte(dynamic obj)
        {
            // Serialization errors propagate to the caller; the catch rethrows with the original
            // stack.
            try
            {
                // Null input returns an empty array rather than null.
                byte[] arrByteReturn = new byte[0];

                if (obj != null)
                {
                    BinaryFormatter lobjBinaryFormatter = new BinaryFormatter();
                    using (MemoryStream tempMemoryStream = new MemoryStream())
                    {
                        // leaveOpen is true so disposing the DeflateStream writes the final
                        // compressed block without closing the MemoryStream, which is still read
                        // below.
                        using (DeflateStream deflateStream = new DeflateStream(tempMemoryStream, CompressionMode.Compress, true))
                        {
                            lobjBinaryFormatter.Serialize(deflateStream, obj);
                        }
                        tempMemoryStream.Position = 0;
                        // Read only after the DeflateStream is disposed; reading inside the inner
                        // using could miss the last compressed bytes.
                        arrByteReturn = tempMemoryStream.ToArray();
                    }
                }
                return arrByteReturn;
            }
            catch
            {
                throw;
            }
        }

        /// <summary> Converts the object to byte </summary>
        /// <param name="obj">Object that needs to be converted</param>
        /// <returns>returns byte array</returns>
        public static byte[] ConvertToByte(dynamic obj)
        {
            try
            {
                if (obj != null)
                {
                    BinaryFormatter lobjBinaryFormatter = new BinaryFormatter();
                    using (MemoryStream tempMemoryStream = new MemoryStream())
                    {
                        // Output is uncompressed, so it must be read back with ConvertToObject,
                        // not DecompressAndConvertToObject.
                        lobjBinaryFormatter.Serialize(tempMemoryStream, obj);
                        return tempMemoryStream.ToArray();
                    }
                }
                else
                    return new byte[0];
            }
            catch
            {
                throw;
            }
        }

        /// <summary> Converts the object to Json byte </summary>
        /// <param name="item">Object that needs to be converted</param>
        /// <returns>returns byte array</returns>
        public static byte[] ConvertToJsonByte<T>(T item)
        {
            try
            {
                string output = JsonConvert.SerializeObject(item, Formatting.Indented, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
                return Encoding.ASCII.GetBytes(output);
            }
            catch
            {
                throw;
            }
        }

        /// <summary> Converts the array byte to specific object </summary>
        /// <param name="arrBytes">byte that needs to be converted</param>
        /// <returns>returns Object</returns>
        public static T ConvertToObject<T>(byte[] arrBytes)
        {
            try
            {
                T obj;
                using (MemoryStream ms = new MemoryStream())
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // arrBytes must not be null, since its Length is read here.
                    ms.Write(arrBytes, 0, arrBytes.Length);
                    ms.Seek(0, SeekOrigin.Begin);
                    obj = (T)bf.Deserialize(ms);
                }
                return obj;
            }
            catch
            {
                throw;
            }
        }

        /// <summary> Converts the array byte to specific Json object </summary>
        /// <param name="arrBytes">byte that needs to be converted</param>
        /// <returns>returns Object</returns>
        public static T ConvertToJsonObject<T>(byte[] arrBytes)
        {
            try
            {
                // UTF-8 decoding also reads the pure ASCII bytes from ConvertToJsonByte unchanged.
                string message = Encoding.UTF8.GetString(arrBytes);
                return JsonConvert.DeserializeObject<T>(message.Trim());
            }
            catch
            {
                throw;
            }
        }

        /// <summary> Decompress the array byte to specific object </summary>
        /// <param name="arrBytes">byte that needs to be decompress</param>
        /// <returns>returns Object</returns>
        public static T DecompressAndConvertToObject<T>(byte[] arrBytes)
        {
            try
            {
                T obj;
                // Expects output of ConvertToCompressedByte: raw deflate data wrapping a
                // BinaryFormatter payload.
                using (MemoryStream tempMemoryStream = new MemoryStream(arrBytes))
                using (DeflateStream deflateStream = new DeflateStream(tempMemoryStream, CompressionMode.Decompress, true))
                {
                    BinaryFormatter lobjBinaryFormatter = new BinaryFormatter();
                    obj = (T)lobjBinaryFormatter.Deserialize(deflateStream);
                }
                return obj;
            }
            catch
            {
                throw;
            }
        }
    }
}
