using DalvoZa.Business.Entity.AB;
using System;
namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Service entity which holds the Log Data result </summary>
    [Serializable]
    public class LogDataFilter : BaseFilter
    {
        /// <summary> Log Data result related data </summary>
        public LogDataFilter() { }

        /// <summary> Get/Set Log Data request </summary>
        public LogSettingsEntity LogDataRequest { get; set; }
    }
}
