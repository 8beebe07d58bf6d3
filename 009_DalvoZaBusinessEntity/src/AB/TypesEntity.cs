/*
 * Describes a typed entry: a long ID, a byte TypeID, a name, a short identifier, an ordinal number
 * and a status.
 */
using System;
using DalvoZa.Common;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AB
{
    [Serializable]
    public class TypesEntity : BaseEntity
    {
        public TypesEntity()
        { }

        public long ID { get; set; }

        public byte TypeID { get; set; }

        [Trim()]
        public string Name { get; set; }

        public short TypeIdentifier { get; set; }

        /// <summary>
        /// OrdinalNumber is a short, so its values range from -32768 to 32767.
        /// </summary>
        public short OrdinalNumber { get; set; }

        public Byte Status { get; set; }

        /// <summary>
        /// Sets all fields but Status, which stays 0.
        /// </summary>
        public TypesEntity(long iD, byte typeID, string name, short typeIdentifier, short ordinalNumber): this()
        {
            ID = iD;
            TypeID = typeID;
            Name = name;
            TypeIdentifier = typeIdentifier;
            OrdinalNumber = ordinalNumber;
        }
    }
}
