/*
 * Carries job run state: parsing status, task and run-session identifiers, run status and details
 * of the last execution.
 */
using System;
using DalvoZa.Business.Entity.SM;
using DalvoZa.Common;

namespace Abacus.ServiceApi.Helpers
{

    /// <summary> Service entity which holds the job related filter data </summary>
    [Serializable]
    public class DSActivityFilters
    {
        #region Member Variables
        public RecoveryPhase RecoveryPhase;
        /// <summary>
        /// Starts at DontChange, so a new instance requests no dimension update unless a caller
        /// sets it.
        /// </summary>
        public DimensionType UpdateDimensionTypeTo = DimensionType.DontChange;
        #endregion
        #region Properties
        public TaskParsingStatus JobParsingStatus { get; set; }
        public Guid TaskId { get; set; }
        public Guid? RunJobSessionID { get; set; }
        public RunTaskStatusTypes RunTaskStatusType { get; set; }
        public DateTime LastExecutedOn { get; set; }
        public string LastExecutionRef { get; set; }
        public bool IsMultiFileHandlingRequired { get; set; }
        #endregion

    }
}
