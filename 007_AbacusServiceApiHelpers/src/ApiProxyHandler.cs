using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using DalvoZa.Common;
using DalvoZa.LogManagement;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary>
    /// The HTTP client of the web-service proxies. Each call POSTs to baseUrl + route (a route
    /// that starts with '/' is taken from the host's root) and blocks until the reply is read;
    /// "Async" in the names only follows the proxies. The request goes as UTF-8 XML of its type,
    /// the account id in X-AccountVerificationToken and the static token in
    /// x-StaticVerificationToken. The reply is XML of TResp, raw-Deflate compressed for the
    /// Deflated calls; an empty reply gives default(TResp). A non-success status throws with the
    /// status as message, a server that can't be reached within
    /// ApiCommonHelper.HttpTimeOutInSec() throws AbacusServiceUnavailableException.
    /// Dictionary, KeyValuePair and List of KeyValuePair replies, which XmlSerializer can't carry,
    /// travel as (lists of) NKeyValuePair and are turned back here.
    /// </summary>
    public static class ApiProxyHandler
    {
        public static TResp PostDeflatedObjectAsync<TReq, TResp>(string baseUrl, string route, TReq body, string accountId)
        {
            return Post<TResp>(baseUrl, route, XmlContent(body), accountId, Constants.HttpStaticTokenHeaderValue_ServiceApi, true);
        }

        /// <summary>Same request; the reply is plain XML.</summary>
        public static TResp PostDeflatedObjectAsyncNoCompress<TReq, TResp>(string baseUrl, string route, TReq body, string accountId)
        {
            return Post<TResp>(baseUrl, route, XmlContent(body), accountId, Constants.HttpStaticTokenHeaderValue_ServiceApi, false);
        }

        /// <summary>Posts the form as it is (null posts no body); the reply is deflated XML.</summary>
        public static TResp PostFormDataAsync<TResp>(string baseUrl, string route, MultipartFormDataContent formData, string accountId)
        {
            return Post<TResp>(baseUrl, route, formData, accountId, Constants.HttpStaticTokenHeaderValue_ServiceApi, true);
        }

        /// <summary>XML request without account or token headers; the reply is plain XML.</summary>
        public static TResp PostHTTPClientRequest<TReq, TResp>(string baseUrl, string route, TReq body)
        {
            return Post<TResp>(baseUrl, route, XmlContent(body), null, null, false);
        }

        internal static HttpContent XmlContent(object body)
        {
            return new StringContent(body.ToXml(), Encoding.UTF8, "application/xml");
        }

        internal static TResp Post<TResp>(string baseUrl, string route, HttpContent content, string accountId, string staticToken, bool deflated)
        {
            byte[] reply = Send(baseUrl, route, content, accountId, staticToken, deflated ? "application/octet-stream" : "application/xml");
            if (reply == null || reply.Length == 0)
            {
                LogHelper.LogInformation("Web service call '{0}' with null response.", route);
                return default(TResp);
            }
            using (Stream data = new MemoryStream(reply))
            using (Stream xml = deflated ? new DeflateStream(data, CompressionMode.Decompress) : data)
            {
                Type wireType = WireType(typeof(TResp));
                return (TResp)FromWire(new XmlSerializer(wireType).Deserialize(xml), typeof(TResp));
            }
        }

        /// <summary>Posts and returns the reply body.</summary>
        internal static byte[] Send(string baseUrl, string route, HttpContent content, string accountId, string staticToken, string accept)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    client.BaseAddress = new Uri(baseUrl);
                    client.Timeout = TimeSpan.FromSeconds(ApiCommonHelper.HttpTimeOutInSec());
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));
                    if (accountId != null)
                        client.DefaultRequestHeaders.TryAddWithoutValidation(ServiceApiFormatting.HttpAccTokenHeaderName, accountId);
                    if (staticToken != null)
                        client.DefaultRequestHeaders.TryAddWithoutValidation(ServiceApiFormatting.HttpStaticTokenHeaderName, staticToken);

                    HttpResponseMessage response;
                    try
                    {
                        response = client.PostAsync(route, content).GetAwaiter().GetResult();
                    }
                    catch (HttpRequestException ex)
                    {
                        throw Unavailable(baseUrl, route, ex);
                    }
                    catch (TaskCanceledException ex)
                    {
                        throw Unavailable(baseUrl, route, ex);
                    }
                    using (response)
                    {
                        if (!response.IsSuccessStatusCode)
                        {
                            LogHelper.LogError("Web service call '{0}' failed. Response CODE:{1}", route, response.StatusCode);
                            throw new Exception(response.StatusCode.ToString());
                        }
                        return response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    }
                }
            }
            catch (Exception)
            {
                LogHelper.LogError("Failed to call web services:{0}{1}", baseUrl.AsString(), route.AsString());
                throw;
            }
        }

        private static AbacusServiceUnavailableException Unavailable(string baseUrl, string route, Exception ex)
        {
            return new AbacusServiceUnavailableException(baseUrl, ex, "The Abacus server {0} could not be reached for {1}: {2}", baseUrl, route, ex.Message);
        }

        /// <summary>The type that stands for t on the wire.</summary>
        private static Type WireType(Type t)
        {
            if (t.IsGenericType)
            {
                Type definition = t.GetGenericTypeDefinition();
                Type[] arguments = t.GetGenericArguments();
                if (definition == typeof(KeyValuePair<,>))
                    return typeof(NKeyValuePair<,>).MakeGenericType(arguments);
                if (definition == typeof(Dictionary<,>))
                    return typeof(List<>).MakeGenericType(typeof(NKeyValuePair<,>).MakeGenericType(arguments));
                if (definition == typeof(List<>))
                    return typeof(List<>).MakeGenericType(WireType(arguments[0]));
            }
            return t;
        }

        /// <summary>Turns a value of WireType(t) into t.</summary>
        private static object FromWire(object value, Type t)
        {
            Type wireType = WireType(t);
            if (value == null || wireType == t)
                return value;
            Type definition = t.GetGenericTypeDefinition();
            if (definition == typeof(KeyValuePair<,>))
                return Activator.CreateInstance(t, Member(value, "Key"), Member(value, "Value"));
            IEnumerable items = (IEnumerable)value;
            if (definition == typeof(Dictionary<,>))
            {
                IDictionary dictionary = (IDictionary)Activator.CreateInstance(t);
                foreach (object pair in items)
                    dictionary[Member(pair, "Key")] = Member(pair, "Value");
                return dictionary;
            }
            IList list = (IList)Activator.CreateInstance(t);
            Type itemType = t.GetGenericArguments()[0];
            foreach (object item in items)
                list.Add(FromWire(item, itemType));
            return list;
        }

        private static object Member(object pair, string name)
        {
            return pair.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance).GetValue(pair, null);
        }
    }
}
