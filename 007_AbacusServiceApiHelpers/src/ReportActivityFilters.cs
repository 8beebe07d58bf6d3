/*
 * Serializable filter that selects by a filter id, with isDeleted defaulting to false.
 */
using System;


namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class ReportActivityFilters : BaseFilter
    {
        public Guid FilterId { get; set; }
        public bool isDeleted { get; set; } = false;

        public ReportActivityFilters()
        {

        }
    }
}
