/*
 * Holds the list of field settings for an Océ account console push job and lets callers look up
 * one field's settings by its FieldType through an indexer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.SM
{    
    [Serializable]
    public class TaskPushJobOceEntity
    {
        [XmlArray("fields")]
        [XmlArrayItem("fieldinfo", typeof(TaskPushJobOceFieldEntity))]
        public List<TaskPushJobOceFieldEntity> FieldInfoList { get; set; }

        /// <summary>
        /// Scans FieldInfoList in order and returns the first entry whose FieldType matches, or
        /// null if none does; duplicates after the first are ignored. FieldInfoList must not be
        /// null, since Enumerable.Where throws ArgumentNullException for a null source.
        /// </summary>
        public TaskPushJobOceFieldEntity this[FieldType fieldType]
        {
            get
            {
                return FieldInfoList.Where(p => p.FieldType == fieldType).Select(p => p).FirstOrDefault();
            }
        }
    }
}
