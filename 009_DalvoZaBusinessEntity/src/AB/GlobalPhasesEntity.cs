/*
 * Describes a phase record with an ID, name, number, optional UTC timestamps, an active flag and a
 * Status value.
 */
using System;
using DalvoZa.Common;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    public class GlobalPhasesEntity : BaseEntity
    {
        public GlobalPhasesEntity()
        { }

        public Guid ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Number is a string, so values compare and sort as text, not as numbers.
        /// </summary>
        public string Number { get; set; }

        public DateTime? CreateDateUtc { get; set; }

        public DateTime? LastModifiedUtc { get; set; }

        public Boolean IsActive { set; get; }

        public Status Status { get; set; }
    }
}
