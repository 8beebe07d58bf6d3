using System.Collections.Generic;

namespace DalvoZa.Popup.Service
{
    /// <summary>
    /// This class holds the Printer Status.
    /// </summary>
    public class RQMDeviceStatus
    {
        /// <summary>
        ///Represents name of the Print Queue.
        /// </summary>
        public string QueueName { get; set; }

        /// <summary>
        /// Represents that whether RQM Driver exists on the machine.
        /// </summary>
        public bool Installed { get; set; }

        /// <summary>
        /// Represents whether the user has private print permissions.
        /// </summary>
        public bool HavePermission { get; set; }

        /// <summary>
        /// Represents whether the Tracking is on or not.
        /// Tracking ON means that credentials will be prompted.
        /// Tracking OFF means that credentials will not be prompted.
        /// </summary>
        public bool Tracking { get; set; }

        /// <summary>
        ///Represents status of RQM Retrieval Status.
        /// </summary>
        public bool PrintRetrieval { get; set; }

        /// <summary>
        /// Represents whether rule based printing is on or not.
        /// </summary>
        public bool RulebasedPrinting { get; set; }

        /// <summary>
        /// Represents whether print validation is on or not.
        /// </summary>
        public bool PrintValidation { get; set; }

        /// <summary>
        /// Represents the type of RDS that is configured
        /// </summary>
        public string MonitorType { get; set; }
    }
}
