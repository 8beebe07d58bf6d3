/*
 * Holds the settings shared by a data import run and serializes them under the XML root
 * "dataimportcommonfields". It covers the job, log source and import types, task and field IDs,
 * session identifiers, run and parsing status, and the last execution time and reference. Most
 * values are lower-case child elements, but LastExecutedOn and LastExecutionRef are written as
 * attributes of the root. The two manager value types start as ManagerFieldValueType.ID.
 * MaxBatchCount, TaskImportWithTableType and IsMasterField are skipped by XmlSerializer and exist
 * only in memory.
 */
using System;
using DalvoZa.Common;
using System.Xml.Serialization;
using DalvoZa.Business.Entity.SM;

namespace DalvoZa.Business.Entity
{
    [Serializable]
    [XmlRoot(ElementName = "dataimportcommonfields")]
    public class DataImportCommonFields : BaseEntity
    {
        [XmlElement("jobtype")]
        public InputSources JobType
        {
            get;
            set;
        }

        [XmlElement("logsourcetype")]
        public LogSourceType LogSourceType
        {
            get;
            set;
        }

        [XmlElement("importtype")]
        public ImportType ImportType
        {
            get;
            set;
        }

        [XmlElement("taskid")]
        public Guid TaskID
        {
            get;
            set;
        }

        [XmlElement("fieldid")]
        public Guid FieldID
        {
            get;
            set;
        }

        /// <summary>
        /// Bulk Update 
        /// </summary>
        [XmlElement("bulkupdate")]
        public bool DataImportBulkUpdateEnable
        {
            get;
            set;
        }

        [XmlElement("sessionid")]
        public Guid SessionID
        {
            // SessionID is not nullable, so it reads Guid.Empty until set; RunJobSessionID below
            // can be null instead.
            get;
            set;
        }

        /// <summary>
        /// Only in the case of Master Table Sync -->TaskDataTable
        /// </summary>
        [XmlElement("runjobsessionid")]
        public Guid? RunJobSessionID
        {
            get;
            set;
        }

        [XmlElement("runstatustype")]
        public RunTaskStatusTypes RunTaskStatusType
        {
            get;
            set;
        }

        /// <summary>
        /// Initialised to ID because XmlSerializer sets only the elements present in the XML, so a
        /// document without this element keeps the ID mode.
        /// </summary>
        [XmlElement("projectmanagerfieldvaluetype")]
        public ManagerFieldValueType ProjectManagerImportType { get; set; } = ManagerFieldValueType.ID;


        [XmlElement("accountmanagerfieldvaluetype")]
        public ManagerFieldValueType AccountManagerImportType { get; set; } = ManagerFieldValueType.ID;

        [XmlElement("units")]
        public Byte Units
        {
            // A Byte, so it holds only 0 to 255.
            get;
            set;
        }
        /// <summary>
        /// Task Last Ececuted On
        /// </summary>
        [XmlAttribute("tasklastexecuted")]
        public DateTime LastExecutedOn
        {
            get;
            set;
        }

        [XmlElement("jobparsingstatus")]
        public TaskParsingStatus TaskParsingStatus
        {
            get;
            set;
        }

        [XmlAttribute("lastexecutedref")]
        public string LastExecutionRef
        {
            get;
            set;
        }


        /// <summary>
        /// Not part of the XML, so after deserialization this is 0 until the caller sets it; the
        /// same holds for the two flags below, which read false.
        /// </summary>
        [XmlIgnore]
        public int MaxBatchCount
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool TaskImportWithTableType
        {
            get;
            set;
        }

        /// <summary>
        /// To determine master field - backward compatability.
        /// </summary>
        [XmlIgnore]
        public bool IsMasterField
        {
            get;
            set;
        }
    }
}
