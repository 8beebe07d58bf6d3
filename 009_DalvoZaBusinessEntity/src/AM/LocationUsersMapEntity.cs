using System;

namespace DalvoZa.Business.Entity.AM
{
    /// <summary>
    /// Entity class for Location User Map
    /// </summary>
    [Serializable]
    public class LocationUsersMapEntity : BaseEntity
    {
        /// <summary>
        /// Gets or sets the location user map id
        /// </summary>
        /// <value>The location user map id</value>
        public Guid LocationUsersMapID { get; set; }

        /// <summary>
        /// Gets or sets the location id of the Location
        /// </summary>
        /// <value>The location id</value>
        public Guid LocationID { get; set; }

        /// <summary>
        /// Gets or sets the user id of the User
        /// </summary>
        /// <value>The user id of the User</value>
        public Guid UserID { get; set; }

        /// <summary>
        /// Gets or sets the status
        /// </summary>
        /// <value>The status</value>
        public byte Status { get; set; }
              
        /// <summary>
        /// Gets or sets the Location name
        /// </summary>
        /// <value>The location name</value>
        public string LocationName { get; set; }
    }
}
