using System;
using DalvoZa.Business.Entity;


namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Service entity which holds the base api parameters </summary>
    [Serializable]
    public class BaseFilter
    {
        /// <summary> Base filter related data </summary>
        public ApiFilter ApiFilterRequest { get; set; }
    }

    /// <summary> log fields which hold the log related data </summary>
    [Serializable]
    public class LogFields
    {
        /// <summary> Log field constructor </summary>
        public LogFields() { }
        /// <summary>
        /// Copies account and location from the API filter only when one is given. With a null
        /// filter both stay null, and TaskId and Remarks are never set here.
        /// </summary>
        public LogFields(ApiFilter apiFilter)
        {
            if (apiFilter != null)
            {
                this.AccountId = apiFilter.AccountID;
                this.LocationId = apiFilter.LocationID;
            }
        }
        /// <summary> get set account </summary>
        public Guid? AccountId { get; set; }
        /// <summary> get set location </summary>
        public Guid? LocationId { get; set; }
        /// <summary> get set task id </summary>
        public Guid? TaskId { get; set; }
        /// <summary> get set remarks </summary>
        public String Remarks { get; set; }
    }
}
