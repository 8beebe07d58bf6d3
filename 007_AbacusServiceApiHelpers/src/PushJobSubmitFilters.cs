/*
 * Serializable filter for submitting push job results: a response status list, a parsing status, a
 * task id defaulting to Guid.Empty, an optional run job session id, and the last execution time
 * and reference.
 */
using DalvoZa.Business.Entity.SM;
using DalvoZa.Common;
using System;

namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class PushJobSubmitFilters : BaseFilter
    {
        public ResponseStatusList PushJobStatusList { get; set; }
        public TaskParsingStatus JobParsingStatus { get; set; }
        public Guid TaskId { get; set; } = Guid.Empty;
        public Nullable<Guid> RunJobSessionID { get; set; }
        public DateTime LastExecutedOn { get; set; }
        public string LastExecutionRef { get; set; }
        public PushJobSubmitFilters()
        {

        }
    }
}
