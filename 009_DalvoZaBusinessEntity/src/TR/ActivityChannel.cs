#region Using Directives...
using System;
using System.Xml.Serialization;
using DalvoZa.Common;
using DalvoZa.Business.Entity.DC;
using DalvoZa.Business.Entity.SM;
#endregion

namespace DalvoZa.Business.Entity.TR
{
    /// <summary>
    /// Represents Activity Channel Request
    /// </summary>
    /// <CreateDate>09/Nov/2011</CreateDate>
    /// <ModifyDate>09/Nov/2011</ModifyDate>
    /// <version>11001</version>
    [Serializable]
    [XmlRoot("activitychannelrequest")]
    public class ActivityChannel
    {
        /// <summary>
        /// Request that carries a job's activities from a sender, with its settings and parsing
        /// state.
        /// </summary>
        [XmlElement("sender")]
        public SenderInfo Sender { get; set; }

        [TrimAttribute]
        [XmlElement("vmajor")]
        public string VersionMajor { get; set; }

        [TrimAttribute]
        [XmlElement("vminor")]
        public string VersionMinior { get; set; }

        [TrimAttribute]
        [XmlElement("activityrefnumber")]
        public string ActivityRefNumber { get; set; }
        
        [XmlElement("activities")]
        public ActivityList ActivityList { get; set; }

        [XmlElement("abacussetting")]
        public AbacusSettingList AbacusSettingList { get; set; }

        /// <summary>
        /// store source type of job.
        /// </summary>
        [XmlElement("sourcetype")]
        public ActivitySourceType SourceType { get; set; }

        /// <summary>
        /// Store parsing status of job submitted at queue. This property will be used as decision maker for delete store file.
        /// </summary>
        [XmlElement("jobparsingstatus")]
        public TaskParsingStatus JobParsingStatus { get; set; }

        /// <summary>
        /// store last executed time of task sent form SM
        /// </summary>
        [XmlAttribute("tasklastexecuted")]
        public DateTime TaskLastExecuted { get; set; }

        /// <summary>
        /// A channel is valid only when it holds at least one activity. A null list, or an empty
        /// one, makes it invalid.
        /// </summary>
        public Boolean IsValidChannel()
        {
            if (this.ActivityList != null && this.ActivityList.ActList != null && this.ActivityList.ActList.Count > 0)
            {//-- decided for matched valid channel
                return true;
            }
            return false;
        }

        /// <summary>
        /// A public field sent as an XML attribute. It is false when the attribute is missing.
        /// </summary>
        [XmlAttribute("isRecoveryMode")]
        public Boolean isRecoveryMode = false;

        /// <summary>
        /// A nullable Guid without an Xml attribute. It is written as an element only when it has a
        /// value.
        /// </summary>
        public Guid? RunJobSessionID { get; set; }
    }

}
