// Stand-in for the maker's framework (Cyvaro.FrameWork), which can't be had: its HTTP client, on HttpWebRequest.
using System;
using System.IO;
using System.Net;

namespace Cyvaro.FrameWork
{
    public class MPTHTTPCleint
    {
        private readonly WebHeaderCollection _headers = new WebHeaderCollection();

        /// <summary>GET when left unset.</summary>
        public string HTTPMethod { get; set; }

        /// <summary>When set, an http:// address is called over https.</summary>
        public bool UseSSL { get; set; }

        public void AddRequestHeader(string name, string value)
        {
            _headers[name] = value;
        }

        /// <summary>Sends the request with the data as its body (none when null) and reads the whole answer.</summary>
        public MPTHTTPCleintResponse SendRequest(string url, byte[] data)
        {
            MPTHTTPCleintResponse result = new MPTHTTPCleintResponse();
            try
            {
                if (UseSSL && url.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                    url = "https://" + url.Substring("http://".Length);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = string.IsNullOrEmpty(HTTPMethod) ? "GET" : HTTPMethod;
                foreach (string name in _headers.AllKeys)
                {
                    string value = _headers[name];
                    if (string.Equals(name, "Content-Length", StringComparison.OrdinalIgnoreCase))
                        request.ContentLength = long.Parse(value);
                    else if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase))
                        request.ContentType = value;
                    else if (string.Equals(name, "Accept", StringComparison.OrdinalIgnoreCase))
                        request.Accept = value;
                    else if (string.Equals(name, "User-Agent", StringComparison.OrdinalIgnoreCase))
                        request.UserAgent = value;
                    else
                        request.Headers[name] = value;
                }
                if (data != null)
                {
                    request.ContentLength = data.Length;
                    using (Stream body = request.GetRequestStream())
                        body.Write(data, 0, data.Length);
                }
                else if (request.Method != "GET")
                {
                    request.ContentLength = 0;
                }
                HttpWebResponse response;
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException wex) when (wex.Response is HttpWebResponse)
                {
                    response = (HttpWebResponse)wex.Response;
                    result.ErrorMessage = wex.Message;
                }
                using (response)
                {
                    result.HttpStatusCode = response.StatusCode;
                    result.Headers = response.Headers;
                    using (Stream stream = response.GetResponseStream())
                    using (MemoryStream buffer = new MemoryStream())
                    {
                        stream.CopyTo(buffer);
                        result.ResponseData = buffer.ToArray();
                    }
                }
                result.Status = true;
            }
            catch (Exception ex)
            {
                result.Status = false;
                result.ErrorMessage = ex.Message;
            }
            return result;
        }

        public class MPTHTTPCleintResponse
        {
            /// <summary>True when the server answered.</summary>
            public bool Status { get; set; }
            public HttpStatusCode HttpStatusCode { get; set; }
            public byte[] ResponseData { get; set; }
            public string ErrorMessage { get; set; }
            public WebHeaderCollection Headers { get; set; } = new WebHeaderCollection();
        }
    }
}
