/*
 * Represents one named setting value with its type, modification time, status and optional
 * account, and offers a field-by-field constructor and a copy constructor.
 */
using DalvoZa.Common;
using System;
using System.ComponentModel.DataAnnotations;
using System.Resources;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    public class GlobalSettingsEntity : BusinessEntityRoot
    {
        public long ID { get; set; }

        [Trim()]
        public string Name { get; set; }

        [Trim()]
        public string Value { get; set; }

        [Trim()]
        public GlobalSettingsType Type { get; set; }

        public DateTime LastModifiedUtc { get; set; }

        public Byte Status { get; set; }

        public Guid? AccountID { get; set; }

        public GlobalSettingsEntity()
        { }

        /// <summary>
        /// Sets the same five fields the copy constructor copies; Status and AccountID keep their
        /// defaults.
        /// </summary>
        public GlobalSettingsEntity(long iD, string name, string value, GlobalSettingsType type, DateTime lastModifiedUtc)
            : this()
        {
            ID = iD;
            Name = name;
            Value = value;
            Type = type;
            LastModifiedUtc = lastModifiedUtc;
        }
        /// <summary>
        /// Copies only ID, Name, Value, Type and LastModifiedUtc, so the copy's Status is 0 and its
        /// AccountID is null. A null reference throws NullReferenceException on the first read.
        /// </summary>
        public GlobalSettingsEntity(GlobalSettingsEntity reference)
            : this()
        {
            ID = reference.ID;
            Name = reference.Name;
            Value = reference.Value;
            Type = reference.Type;
            LastModifiedUtc = reference.LastModifiedUtc;
        }
    }
}
