/*
 * Serializable request that carries a single Windows process id for task cancellation.
 */
using System;
namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
   public class CancelTaskRequest:BaseFilter
    {
        public CancelTaskRequest()
        {

        }
        public Int32 windowsProcessID { get; set; }
    }
}
