using System;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Business.Entity.WM;
using DalvoZa.Business.Entity.SM;


namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Service entity which holds the activity related filter data </summary>
    [Serializable]
    public class ActivityFilters : BaseFilter
    {
        /// <summary> Activity filter constructor </summary>
        public ActivityFilters() { }
        /// <summary> Activity filter constructor </summary>
        /// <param name="activityChannel">Activity object related to task</param>
        public ActivityFilters(ActivityChannel activityChannel) { this.ActivityChannelInfo = activityChannel; }
        /// <summary> Activity filter constructor </summary>
        /// <param name="activities">Activities object related to task</param>
        public ActivityFilters(ActivityList activities) { this.Activities = activities; }
        /// <summary> Activity filter constructor </summary>
        /// <param name="userName">User name, who is going to process the task</param>
        /// <param name="machineName">Machine name, who is going to process the task</param>
        /// <param name="workstationData">Workstation data who is going to process the task</param>
        public ActivityFilters(string userName, string machineName, WorkstationsEntity workstationData)
        {
            // This constructor sets only the user, machine and workstation. Activity,
            // ActivityChannelInfo, Activities, DSFilters, AdditionalProcessingData,
            // ActivityStatusList and the inherited ApiFilterRequest all stay null until the caller
            // assigns them.
            this.UserName = userName;
            this.MachineName = machineName;
            // No argument is checked, so null user, machine or workstation values are stored
            // exactly as passed.
            this.WorkstationData = workstationData;
        }

        /// <summary> User Name, who is going to process the task </summary>
        public string UserName { get; set; }
        /// <summary> Machine Name, who is going to process the task </summary>
        public string MachineName { get; set; }
        /// <summary> Activity object related to task </summary>
        public Activity Activity { get; set; }
        /// <summary>Gets and sets the AdditionalProcessingData </summary>
        public AdditionalProcessingData AdditionalProcessingData { get; set; }
        /// <summary> Workstation data who is going to process the task </summary>
        public WorkstationsEntity WorkstationData { get; set; }
        /// <summary> Activity object related to task </summary>
        public ActivityChannel ActivityChannelInfo { get; set; }
        /// <summary> Activities object related to task </summary>
        public ActivityList Activities { get; set; }
        /// <summary> DS Activity filters object related to task </summary>
        public DSActivityFilters DSFilters { get; set; }
        /// <summary>Response Activity List</summary> 
        public ResponseActivityStatusList ActivityStatusList { get; set; }
    }
}
