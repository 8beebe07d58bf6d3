/*
 * Serializable request that carries a source file name, a query string and a DataTable as the
 * request payload.
 */
using System;
using Newtonsoft.Json;
using System.Data;

namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class RelayDataRequest : BaseFilter
    {
        public string SourceFileName { get; set; }
        public string Query { get; set; }
        public DataTable RequestObject { get; set; }
    }
}
