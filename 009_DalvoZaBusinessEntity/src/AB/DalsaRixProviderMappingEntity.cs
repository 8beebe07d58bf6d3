using System;
namespace DalvoZa.Business.Entity.AB
{
    /// <summary>
    /// Class DalvoZa.Business.Entity.AB.DalsaRixProviderMappingEntity
    /// </summary>   
    [Serializable]
    public class DalsaRixProviderMappingEntity : BaseEntity
    {

        /// <summary>
        /// Ctor
        /// </summary> 
        public DalsaRixProviderMappingEntity()
        {

        }


        /// <summary>
        /// Ctor
        /// </summary> 
        public DalsaRixProviderMappingEntity(Guid mappingID)
        {
            // Only the constructor taking a mapping ID sets these defaults; the parameterless one
            // leaves PrintProviderID at 0 and LastModifiedUtc null.
            this.MappingID = mappingID;                       
            // -1 is set here in place of a real provider ID, so code reading this entity should
            // not treat a negative value as a provider ID.
            this.PrintProviderID = -1;
            // Null means the mapping has not been modified since creation; CreateDateUtc is not
            // set here and stays at DateTime.MinValue until assigned.
            this.LastModifiedUtc = null;           
        }


        /// <summary>
        /// Property to get or set for MappingID  
        /// </summary>
        public Guid MappingID { get; set; }


        /// <summary>
        /// Property to get or set for PrintProviderDisplayName  
        /// </summary>
        public string PrintProviderDisplayName { get; set; }


        /// <summary>
        /// Property to get or set for PrintProviderDisplayModified  
        /// </summary>
        public string PrintProviderDisplayModified { get; set; }


        /// <summary>
        /// Property to get or set for PrintProviderDetails  
        /// </summary>
        public string PrintProviderDetails { get; set; }


        /// <summary>
        /// Property to get or set for PrintProviderId  
        /// </summary>
        public int PrintProviderID { get; set; }


        /// <summary>
        /// Property to get or set for LocationName  
        /// </summary>
        public string LocationName { get; set; }


        /// <summary>
        /// Property to get or set for IsDefault  
        /// </summary>
        public bool IsDefault { get; set; }


        /// <summary>
        /// Property to get or set for Status  
        /// </summary>
        public byte Status { get; set; }


        /// <summary>
        /// Property to get or set for CreateDateUtc  
        /// </summary>
        public DateTime CreateDateUtc { get; set; }


        /// <summary>
        /// Property to get or set for LastModifiedUtc  
        /// </summary>
        public DateTime? LastModifiedUtc { get; set; }
    }

}
