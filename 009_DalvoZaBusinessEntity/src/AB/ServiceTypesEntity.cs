/*
 * Pairs an integer ID with a trimmed name and a status byte.
 */
using System;
using DalvoZa.Common;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    public class ServiceTypesEntity : BaseEntity
    {
        public ServiceTypesEntity()
        { }

        public int ID { get; set; }

        [Trim()]
        public string Name { get; set; }

        public Byte Status { get; set; }

        /// <summary>
        /// Sets ID and Name only; Status stays 0.
        /// </summary>
        public ServiceTypesEntity(int iD, string name): this()
        {
            ID = iD;
            Name = name;
        }
    }
}
