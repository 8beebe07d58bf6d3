/*
 * Bundles what is needed to hand a stored job to a print server: the operation, the source and
 * follow-me device details, the server address and port, an attribute dictionary and the
 * JobStoreEntity itself.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.TR
{
    /// <summary>
    /// Request to process a stored job on a print server
    /// </summary>
    [Serializable]
    public class ProcessJobStoreToPrintServerRequest
    {
        /// <summary>
        /// Starts strings at empty rather than null, the port at 9091 and delete-after-processing
        /// at true. It also creates an empty Attributes dictionary and job, so callers can add to
        /// them directly. PrintServerName is not set here and stays null.
        /// </summary>
        public ProcessJobStoreToPrintServerRequest()
        {
            Operation = string.Empty;
            SourceDeviceIP = string.Empty;
            FollowMeDeviceID = string.Empty;
            FollowMeDriverName = string.Empty;
            PrintServerIP = string.Empty;
            PrintServerPort = 9091;
            DeleteAfterProcessing = true;
            Attributes = new Dictionary<string, string>();
            Job = new JobStoreEntity();
        }

        [Trim]
        public string Operation { get; set; }

        [Trim]
        public string SourceDeviceIP { get; set; }

        [Trim]
        public string FollowMeDeviceID { get; set; }

        [Trim]
        public string FollowMeDriverName { get; set; }

        [Trim]
        public string PrintServerName { get; set; }

        [Trim]
        public string PrintServerIP { get; set; }

        public int PrintServerPort { get; set; }

        public bool PrintServerIsSSL { get; set; }

        public bool RemoteTrackingStatus { get; set; }

        public bool DeleteAfterProcessing { get; set; }

        public Dictionary<string, string> Attributes { get; set; }

        public JobStoreEntity Job { get; set; }
    }
}
