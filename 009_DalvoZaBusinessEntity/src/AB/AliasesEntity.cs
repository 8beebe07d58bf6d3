using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AB 
{
    /// <summary>
    /// This class represents the AliasesEntity objects
    /// </summary>
    [Serializable]
    public class AliasesEntity:BaseEntity 
    {
        /// <summary>
        /// The parameterless constructor is needed by serializers that create the object before
        /// filling its properties.
        /// </summary>
        public AliasesEntity() { }

        /// <summary>
        /// MapName, the dates and Status are not set by this constructor and keep their default
        /// values.
        /// </summary>
        public AliasesEntity(Guid id, byte srcType, string aliasName, string value)
            : this() 
        {
            ID = id;
            SrcType = srcType;
            AliasName = aliasName;
            Value = value;
        }

        
        /// <summary>
        /// Get / Set ID
        /// </summary>
        public Guid ID { get; set; }
        /// <summary>
        /// Get / Set SrcType
        /// </summary>
        public byte SrcType { get; set; }
        /// <summary>
        /// Get / Set AliasName
        /// </summary>
        [Trim]
        public string AliasName { get; set; }
        /// <summary>
        /// Get / Set Value
        /// </summary>
        [Trim]
        public string Value { get; set; }
        /// <summary>
        /// Get / Set MapName
        /// </summary>
        [Trim]
        public string MapName { get; set; }
        /// <summary>
        /// Get / Set LastModifiedUtc
        /// </summary>
        public DateTime LastModifiedUtc { get; set; }
        /// <summary>
        /// Get / Set CreateDateUtc
        /// </summary>
        public DateTime CreateDateUtc { get; set; }
        /// <summary>
        /// Get/Set Status
        /// </summary>
        public byte Status { get; set; }
    } 

}
