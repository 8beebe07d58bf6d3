using System;
using System.Net;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Service entity which holds the Log Data result </summary>
    [Serializable]
    public class LogDataResponse : BaseFilter
    {
        /// <summary> Log Data result related data </summary>
        public LogDataResponse() { }

        /// <summary> Get/Set Log Data response </summary>
        public Byte[] data { get; set; }

        /// <summary> Error Message </summary>
        public string ErrorMessage { get; set; }

        /// <summary> The HTTP status code of the response </summary>
        public HttpStatusCode HttpStatusCode { get; set; }
    }
}
