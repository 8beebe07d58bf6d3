/*
 * Bundles the inputs for building an activity query condition into one serializable object: a
 * filter entity, several boolean switches, the user's id and web permissions, hosting mode, an
 * optional end date and a task date format string.
 */
using System;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.BM;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Common;

namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class ActivityDBConditionRequest : BaseFilter
    {
        public ActivityDBConditionRequest()
        {
            
        }
        public ActivityFiltersEntity filter { get; set; }
        public bool incBilledClosed { get; set; }
        public bool isManagedEquipment { get; set; }
        public Guid userID { get; set; }
        public WebManagerPermissionEntity userWebPermission { get; set; }
        public AppHostingMode hostingMode { get; set; }
        public bool excludeTableAlias { get; set; }
        /// <summary>
        /// Nullable, so a request can carry no end date at all.
        /// </summary>
        public DateTime? endDate { get; set; }

        public bool isInitFromAnalytics { get; set; }
        public string taskdateFormat { get; set; }
        
    }
}
