using Cyvaro.FrameWork;

namespace DalvoZa.Popup.Host.Runtime
{
    /// <summary>
    /// The framework's HTTP client under the name the host uses (HTTPMethod, AddRequestHeader,
    /// SendRequest).
    /// </summary>
    public class DalvoZaHttpClient : MPTHTTPCleint
    {
        public new DalvoZaHttpClientResponse SendRequest(string url, byte[] data)
        {
            MPTHTTPCleintResponse response = base.SendRequest(url, data);
            return new DalvoZaHttpClientResponse
            {
                Status = response.Status,
                HttpStatusCode = response.HttpStatusCode,
                ResponseData = response.ResponseData,
                ErrorMessage = response.ErrorMessage,
                Headers = response.Headers
            };
        }

        public class DalvoZaHttpClientResponse : MPTHTTPCleintResponse
        {
        }
    }
}
