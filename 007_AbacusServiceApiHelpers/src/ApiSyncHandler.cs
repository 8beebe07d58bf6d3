using System.Net.Http;
using System.Text;
using DalvoZa.Common;
using Newtonsoft.Json;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary>
    /// The calls of the sync web API (central server, licensing): as ApiProxyHandler, but the
    /// caller's static token goes in x-StaticVerificationToken, the sync API's own when it is null
    /// or empty.
    /// </summary>
    public static class ApiSyncHandler
    {
        public static TResp PostDeflatedObjectAsync<TReq, TResp>(string baseUrl, string route, TReq body, string accountId, string staticToken)
        {
            return ApiProxyHandler.Post<TResp>(baseUrl, route, ApiProxyHandler.XmlContent(body), accountId, StaticToken(staticToken), true);
        }

        /// <summary>Posts the body as JSON and returns the reply as text (a JSON string is unquoted).</summary>
        public static string PostObjectJsonAsyncString(string baseUrl, string route, object body, string accountId, string staticToken)
        {
            HttpContent content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            string reply = Encoding.UTF8.GetString(ApiProxyHandler.Send(baseUrl, route, content, accountId, StaticToken(staticToken), "application/json")).Trim();
            return reply.StartsWith("\"") ? JsonConvert.DeserializeObject<string>(reply) : reply;
        }

        public static TResp PostHTTPClientRequest<TReq, TResp>(string baseUrl, string route, TReq body)
        {
            return ApiProxyHandler.PostHTTPClientRequest<TReq, TResp>(baseUrl, route, body);
        }

        private static string StaticToken(string staticToken)
        {
            return string.IsNullOrEmpty(staticToken) ? Constants.HttpStaticTokenHeaderValue_SyncWebApi : staticToken;
        }
    }
}
