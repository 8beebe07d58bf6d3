using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

namespace DalvoZa.Popup.Application.dalsarix
{
    /// <summary>
    /// Sends JSON requests to ishipAuthenticator.ServiceUri and turns failed calls into exceptions
    /// whose message is readable text.
    /// </summary>
    public class HttpHelper
    {
        #region Properties and Private Fields
        private static string ServiceAuthToken = "TokenKey";
        private static string ServiceAPIKey = "ApiKey";
        private const int BadRequestStatusCode = (int)System.Net.HttpStatusCode.BadRequest;
        private const string BadRequest = "Bad Request";
        private readonly int maxRetryAttempts;
        private int currentFailedAttempts = 0;
        #endregion

        #region Constructors
        /// <summary>
        /// Three attempts are allowed unless the caller passes another limit.
        /// </summary>
        internal HttpHelper(int maxAttempts = 3)
        {
            maxRetryAttempts = maxAttempts;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Invoke a service api
        /// </summary>
        /// <param name="resource">url resource</param>
        /// <param name="httpVerb">GET,POST PUT DELETE</param>
        /// <param name="jsonPostInput">Serialised JSON to be posted</param>
        /// <param name="getParameters">Dictionary with Key/value pairs</param>
        /// <param name="headerParameters">Dictionary with header Key/value pairs</param>
        /// <param name="errorMsg">Error message to generate for descriptive error msg</param> 
        /// <returns>Http WebResponse</returns>
        internal HttpWebResponse InvokeService(string resource, string httpVerb, string jsonPostInput, Dictionary<string, string> getParameters, Dictionary<string, string> headerParameters, out string errorMsg)
        {
            // errorMsg is always returned empty here; failures reach the caller as exceptions
            // thrown by GetResponse.
            errorMsg = string.Empty;

            var httpReso = GetResponse(httpVerb, jsonPostInput, resource, getParameters, headerParameters);
            if (httpReso != null)
            {
                // Only 200 and 201 reset the failure count; any other success status leaves it
                // unchanged.
                if (httpReso.StatusCode == HttpStatusCode.OK || httpReso.StatusCode == HttpStatusCode.Created)
                    currentFailedAttempts = 0;
            }

            return httpReso;
        }

        /// <summary>
        /// Get Http Web Response
        /// </summary>
        /// <param name="httpVerb">Verb</param>
        /// <param name="jsonPostInput">Serialised JSON to be posted</param>
        /// <param name="resource">URL</param>
        /// <param name="getParameters">Dictionary with Key/value pairs</param>
        /// <param name="headerParameters">Dictionary with header Key/value pairs</param>
        /// <returns></returns>
        internal HttpWebResponse GetResponse(string httpVerb, string jsonPostInput, string resource, Dictionary<string, string> getParameters, Dictionary<string, string> headerParameters)
        {
            HttpWebResponse httpResponse;
            HttpWebRequest httpRequest;

            try
            {
                // The query string is added before the base URI is prefixed, so resource must be a
                // path relative to ServiceUri.
                if (getParameters != null)
                    resource = AddEncodedParameters(resource, getParameters);

                // The URL is plain string concatenation, so the separating slash must come from
                // either ServiceUri or resource.
                httpRequest = (HttpWebRequest)WebRequest.Create(ishipAuthenticator.ServiceUri + resource);

                // Set replaces any existing value; restricted headers such as Content-Type throw
                // ArgumentException if passed here.
                if (headerParameters != null)
                    foreach (string key in headerParameters.Keys)
                        httpRequest.Headers.Set(key, headerParameters[key]);

                // This is set after the caller's headers, so it always overrides a caller-supplied
                // Accept-Language, e.g. "en-GB".
                httpRequest.Headers.Set("Accept-Language", Thread.CurrentThread.CurrentCulture.ToString());
                // Verb matching is case-sensitive; any other verb, including "GET" or "post",
                // leaves the default GET method. The body must be written before GetResponse is
                // called.
                if (httpVerb.Equals("POST")) DoPost(httpRequest, jsonPostInput);
                if (httpVerb.Equals("PUT")) WriteHttpPutRequest(httpRequest, jsonPostInput);
                if (httpVerb.Equals("DELETE")) httpRequest.Method = "DELETE";
                // HttpWebRequest throws WebException for 4xx and 5xx replies, so only non-error
                // statuses are returned from here.
                httpResponse = (HttpWebResponse)httpRequest.GetResponse();
            }
            catch (WebException webException)
            {
                // Only protocol errors carry a response; timeouts and connection failures have
                // none and fall back to a fixed 400 text.
                var httpResponseFromWebException = webException.Response as HttpWebResponse;
                // Example without a response: "HTTP status code [400], HTTP status message [Bad
                // Request], Unable to connect to the remote server".
                string strError = (httpResponseFromWebException != null) ? GetErrorText(httpResponseFromWebException.GetResponseStream()) : "HTTP status code [" + BadRequestStatusCode + "], HTTP status message [" + BadRequest + "], " + webException.Message;
                // Callers get only the message text; the WebException and its real status code are
                // not attached.
                throw new Exception(strError);
            }
            catch (Exception e)
            {
                // Create error message
                string strError = "HTTP status code [" + BadRequestStatusCode + "], HTTP status message [" + BadRequest + "], " + e.Message;
                // Other exceptions are rethrown unchanged, which keeps the original stack trace.
                throw;
            }

            return httpResponse;
        }

        /// <summary>
        /// Add encoded parameters to the request
        /// </summary>
        /// <param name="restAPI"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private string AddEncodedParameters(string restAPI, Dictionary<string, string> parameters)
        {
            // Both null and an empty dictionary return the resource unchanged.
            if (parameters == null)
                return restAPI;

            var first = true;
            var builder = new StringBuilder(restAPI);

            foreach (var key in parameters.Keys)
            {
                // The first pair gets "?" and the rest get "&". For example, {a:1, b:2} on
                // "orders" gives "orders?a=1&b=2", so restAPI must not already contain a query.
                if (first)
                {
                    builder.Append("?");
                    first = false;
                }
                else
                    builder.Append("&");

                builder.Append(key).Append("=").Append(WebUtility.UrlEncode(parameters[key]));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Write the HTTP Put request
        /// </summary>
        /// <param name="httpWebRequest">HttpWebRequest</param>
        /// <param name="jsonInput">JsonInput</param>
        private void WriteHttpPutRequest(HttpWebRequest httpWebRequest, string jsonInput)
        {
            httpWebRequest.Method = "PUT";
            httpWebRequest.ContentType = "application/json";
            // A null or empty body sends Content-Length 0 without opening the request stream.
            // Otherwise the length is the UTF-8 byte count, so "é" counts as 2.
            if (string.IsNullOrEmpty(jsonInput))
            {
                httpWebRequest.ContentLength = 0;
                return;
            }

            // Encode the json
            var encoding = new UTF8Encoding();

            // Convert JSON to a byte array
            var bytes = encoding.GetBytes(jsonInput);

            // Get the Content length for the request
            httpWebRequest.ContentLength = bytes.Length;

            // Initialise RequestStream
            var requestStream = httpWebRequest.GetRequestStream();

            // Write the update request
            requestStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Create an httprequest for posting
        /// </summary>
        /// <param name="httpRequest">HttpRequest</param>
        /// <param name="jsonstring">Json string</param>
        private void DoPost(HttpWebRequest httpRequest, string jsonstring)
        {
            httpRequest.Method = "POST";
            httpRequest.ContentType = "application/json";

            // A null or empty body sends Content-Length 0 without opening the request stream.
            if (string.IsNullOrEmpty(jsonstring))
            {
                httpRequest.ContentLength = 0;
                return;
            }

            // Encode the json
            var encoding = new UTF8Encoding();

            // Convert JSON to a byte array
            var bytes = encoding.GetBytes(jsonstring);

            // Get the Content length for the request
            httpRequest.ContentLength = bytes.Length;

            // Initialise RequestStream
            var requestStream = httpRequest.GetRequestStream();

            // Write the update request
            requestStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Get the datastream from the weservice call
        /// </summary>
        /// <param name="datastream">Data</param>
        /// <returns>string</returns>
        public static string GetText(Stream datastream)
        {
            // The caller's stream is closed by this call, and the returned text is trimmed.
            string strText = "";
            using (var streamReader = new StreamReader(datastream))
            {
                strText = streamReader.ReadToEnd();
                if (streamReader != null)
                    streamReader.Close();
                datastream.Flush();
                datastream.Close();
            }

            return strText.Trim();
        }

        /// <summary>
        /// Read the data stream from the service call to retrieve the error message
        /// </summary>
        /// <param name="datastream">Data</param>
        /// <returns>string</returns>
        private string GetErrorText(Stream datastream)
        {
            // Returns "" if reading fails. If the body is not JSON with ErrorCode and
            // ErrorMessage, the swallowed exception leaves the raw body as the result.
            string errMsgText = "";
            try
            {
                using (var streamReader = new StreamReader(datastream))
                {
                    errMsgText = streamReader.ReadToEnd();
                    dynamic resultDynamicObject = JsonConvert.DeserializeObject<dynamic>(errMsgText);
                    // For example, {"ErrorCode":12,"ErrorMessage":"Not found"} becomes "ErrorCode:
                    // 12 ErrorMessage: Not found".
                    errMsgText = "ErrorCode: " + resultDynamicObject.ErrorCode.ToString() + " ErrorMessage: " + resultDynamicObject.ErrorMessage;
                    if (streamReader != null)
                        streamReader.Close();
                    datastream.Close();
                    datastream.Flush();
                }
            }
            catch (Exception){}
            return errMsgText.Trim();
        }

        #endregion
    }
}
