/*
 * Serializable request that records a task's last execution: the task id, when it ran, a reference
 * string and an integer status code.
 */
using System;


namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class LastExecutedStatusRequest : BaseFilter
    {
        public LastExecutedStatusRequest()
        {
            
        }
        public Guid taskId { get; set; }
        public DateTime lastExecutedOn { get; set; }
        public string lastExecutionRef { get; set; }
        public int lastExecutedStatus { get; set; }

    }
}
