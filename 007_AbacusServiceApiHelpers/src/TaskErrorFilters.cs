/*
 * Filter that carries a task id, which stays Guid.Empty unless it is set or passed to the
 * constructor, an optional run job session id, and an error message with details.
 */
using System;


namespace Abacus.ServiceApi.Helpers
{
    public class TaskErrorFilters : BaseFilter
    {
        public Guid TaskId { get; set; } = Guid.Empty;
        public Guid? RunJobSessionId { get; set; }
        public string ErrorMessage { get; set; }
        public string ErrorMessageDetails { get; set; }

        public TaskErrorFilters()
        {
            
        }

        public TaskErrorFilters(Guid taskId)
        {
            TaskId = taskId;
           
        }
    }
}
