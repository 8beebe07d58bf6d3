/*
 * Wraps a single job's release state in XML for exchange between client and server. The state
 * covers the job id, user, document name, device, an int state and an activity GUID. The submit
 * time travels as a fixed-format string attribute, and the CreateDateutc property converts that
 * string to and from a DateTime.
 */
using System;
using DalvoZa.Common;
using System.Xml.Serialization;
using System.Globalization;

namespace DalvoZa.Business.Entity.TR
{
    [Serializable()]
    [XmlType("jobstaterequest")]
    public class JobStateReleaseStateRequest
    {
        [XmlElement("job")]
        public JobReleaseState Job { get; set; }
    }


    /// <remarks>
    /// job_state is used to translate the job state between client and server.
    /// </remarks>
    [Serializable()]
    [XmlType("job")]
    public class JobReleaseState
    {
        [Trim]
        [XmlAttribute("id")]
        public string JobID { get; set; }

        [XmlAttribute("userid")]
        public Guid UserID { get; set; }

        [Trim]
        [XmlAttribute("user")]
        public string UserName { get; set; }

        [Trim]
        [XmlAttribute("submitdate")]
        public string SubmitDateStr { get; set; }
        /// <summary>
        /// XmlIgnore keeps this computed value out of the XML, so only submitdate is sent.
        /// </summary>
        [XmlIgnore()]
        public DateTime CreateDateutc
        {
            get
            {
                // An empty or missing string yields DateTime.Now, which is the current local time
                // at each read, so two reads can differ. A non-empty string in any other format
                // makes ParseExact throw FormatException to the caller.
                if (!string.IsNullOrEmpty(SubmitDateStr))
                {
                    CultureInfo cultureInfo = CultureInfo.InvariantCulture;
                    string[] formats = { "yyyy-MM-dd HH:mm:ss" };
                    return DateTime.ParseExact(SubmitDateStr, formats, cultureInfo, DateTimeStyles.AssumeLocal);
                }
                else
                    return DateTime.Now;
            }
            set
            {
                // Writing the property replaces SubmitDateStr with zero-padded, 24-hour,
                // invariant-culture text that the getter can parse back.
                SubmitDateStr = value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
        }
        [Trim]
        [XmlAttribute("document")]
        public string JobName { get; set; }
        [Trim]
        [XmlAttribute("device")]
        public string DeviceName { get; set; }

        [XmlAttribute("state")]
        public int JobStatus { get; set; }


        [XmlAttribute("ActivityID")]
        public Guid ActivityID { get; set; }

    }
}
