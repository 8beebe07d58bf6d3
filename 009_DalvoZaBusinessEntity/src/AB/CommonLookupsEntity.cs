using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AB
{
    /// <summary>
    /// This class represents the CommonLookups objects
    /// </summary>
    [Serializable]
    public class CommonLookUpsEntity:BaseEntity 
    {
        /// <summary>
        /// Kept for serializers and binders that need a parameterless constructor.
        /// </summary>
        public CommonLookUpsEntity() { }

        /// <summary>
        /// OrdinalNum is a byte, so ordering values range from 0 to 255; a larger value does not
        /// fit through this constructor.
        /// </summary>
        public CommonLookUpsEntity(byte lookUpID, string codeIdentifier, string codeDesc, byte ordinalNum, string remarks, byte status)
            : this() 
        {
            LookUpID = lookUpID;
            CodeIdentifier = codeIdentifier;
            CodeDesc = codeDesc;
            OrdinalNum = ordinalNum;
            Remarks = remarks;
            Status = status;
        }


        /// <summary>
        /// Get / Set Lookup ID
        /// </summary>
        public byte LookUpID { get; set; }
        /// <summary>
        /// Get / Set Code Identifier
        /// </summary>
        [Trim] 
        public string CodeIdentifier { get; set; }
        /// <summary>
        /// Get / Set Code Desc
        /// </summary>
        [Trim] 
        public string CodeDesc { get; set; }
        /// <summary>
        /// Get / Set Ordinal Num
        /// </summary>
        public byte OrdinalNum { get; set; }
        /// <summary>
        /// Get / Set Remarks
        /// </summary>
        [Trim]
        public string Remarks { get; set; }
        /// <summary>
        /// Get / Set Status
        /// </summary>
        public byte Status { get; set; }
    }
}
