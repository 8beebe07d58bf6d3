/*
 * Static helpers that POST a request object serialized to XML with HttpClient and turn the
 * response into an object or a file. Each call builds and disposes its own HttpClient with no
 * timeout and blocks on Task.Result, so despite the names the caller waits synchronously.
 * PostDataAsync expects a deflate-compressed XML body decoded by ConvertFromCompressedByte,
 * PostXmlObjectAsync expects plain XML text, and both log and rethrow on failure, while
 * GetFileAsync saves the response bytes to disk and reports failure as false.
 */
using DalvoZa.Business.Entity;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using DalvoZa.Popup.Host.Runtime.WebApi;
using DalvoZa.Popup.Host.Runtime.WebApi.DTO;
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace DalvoZa.Popup.Host.Runtime.WebApi
{
    public class BaseApiCommunicator
    {

        public static V PostDataAsync<T, V>(string baseUrl, string apiRoute, T filter)
        {
            try
            {
                V dto = default(V);
                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(baseUrl);
                    // -1 ms equals Timeout.InfiniteTimeSpan, so the call waits until the server
                    // answers or the connection fails.
                    client.Timeout = TimeSpan.FromMilliseconds(-1);
                    client.DefaultRequestHeaders.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/octet-stream"));

                    HttpContent content = new StringContent(filter.ToXml(), Encoding.UTF8, "application/xml");
                    Task<HttpResponseMessage> task = client.PostAsync(apiRoute, content);
                    // Reading Result blocks until the response arrives; a transport failure
                    // surfaces as an AggregateException, which the outer catch logs and rethrows.
                    if (task.Result.IsSuccessStatusCode)
                    {
                        dto = ConvertFromCompressedByte<V>(task.Result.Content.ReadAsByteArrayAsync().Result);
                    }
                    else
                    {
                        LogHelper.LogError("Web service call '{0}' failed. Response CODE:{1}", apiRoute, task.Result.StatusCode);
                        // The exception message is the status name, e.g. 404 gives 'NotFound'; the
                        // outer catch then logs base URL and route and rethrows.
                        throw new Exception(task.Result.StatusCode.ToString());
                    }
                    // An empty body yields default(V), null for reference types; it is logged but
                    // still returned, so callers must handle null.
                    if (dto == null)
                    {
                        LogHelper.LogInformation("Web service call '{0}' with null response.", apiRoute);
                    }
                }
                return dto;
            }
            catch (Exception)
            {
                LogHelper.LogError("Failed to call web services:{0}{1}", baseUrl.AsString(), apiRoute.AsString());
                throw;
            }
        }

        public static V PostXmlObjectAsync<T, V>(string baseUrl, string apiRoute, T filter)
        {
            try
            {
                V dto = default(V);
                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(baseUrl);
                    client.Timeout = TimeSpan.FromMilliseconds(-1);
                    client.DefaultRequestHeaders.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/octet-stream"));

                    HttpContent content = new StringContent(filter.ToXml(), Encoding.UTF8, "application/xml");
                    Task<HttpResponseMessage> task = client.PostAsync(apiRoute, content);
                    if (task.Result.IsSuccessStatusCode)
                    {
                        var result = task.Result.Content.ReadAsStringAsync();
                        // Empty or whitespace-only text returns default(V) without attempting to
                        // parse.
                        dto = string.IsNullOrWhiteSpace(result.Result) ? default(V) : result.Result.FromXMLToObject<V>();
                    }
                    else
                    {
                        LogHelper.LogError("Web service call '{0}' failed. Response CODE:{1}", apiRoute, task.Result.StatusCode);
                        throw new Exception(task.Result.StatusCode.ToString());
                    }
                    if (dto == null)
                    {
                        LogHelper.LogInformation("Web service call '{0}' with null response.", apiRoute);
                    }
                }
                return dto;
            }
            catch (Exception)
            {
                LogHelper.LogError("Failed to call web services:{0}{1}", baseUrl.AsString(), apiRoute.AsString());
                throw;
            }
        }

        /// <summary>
        /// Posts with no body and writes the whole response to filePath, replacing any existing
        /// file. Non-success codes and exceptions are logged, not thrown, and leave status false;
        /// true means the bytes were written.
        /// </summary>
        public static bool GetFileAsync(string baseUrl, string apiRoute, string filePath)
        {
            bool status = false;
            try
            {
                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(baseUrl);
                    client.Timeout = TimeSpan.FromMilliseconds(-1);
                    client.DefaultRequestHeaders.Clear();

                    Task<HttpResponseMessage> task = client.PostAsync(apiRoute, null);
                    if (task.Result.IsSuccessStatusCode)
                    {
                        byte[] data = task.Result.Content.ReadAsByteArrayAsync().Result;
                        File.WriteAllBytes(filePath, data);
                        status = true;
                    }
                    else
                    {
                        LogHelper.LogError("Web service call '{0}' failed. Response CODE:{1}", apiRoute, task.Result.StatusCode);
                    }
                }
            }
            catch (Exception)
            {
                LogHelper.LogError("Failed to call web services:{0}{1}", baseUrl.AsString(), apiRoute.AsString());
            }
            return status;
        }

        /// <summary>
        /// Expects raw deflate data, with no gzip or zlib header, wrapping an XmlSerializer
        /// document for T, deserialized straight from the decompressing stream. Null or empty input
        /// returns default(T); corrupt data or mismatched XML throws to the caller.
        /// </summary>
        public static T ConvertFromCompressedByte<T>(byte[] compressedData)
        {
            try
            {
                T dto = default(T);
                if (compressedData != null && compressedData.Length > 0)
                {
                    using (MemoryStream compressedStream = new MemoryStream(compressedData))
                    using (System.IO.Compression.DeflateStream zipStream = new System.IO.Compression.DeflateStream(compressedStream, System.IO.Compression.CompressionMode.Decompress))
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                        dto = (T)xmlSerializer.Deserialize(zipStream);
                    }
                }
                return dto;
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
