using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AB
{
    /// <summary>
    /// Represents the app versions entity
    /// </summary>
    [Serializable]
    public class AppVersionsEntity : BaseEntity
    {
        /// <summary>
        /// Gets or sets the app name
        /// </summary>
        [Trim]
        public string ApplicationName { get; set; }             

        /// <summary>
        /// Gets or sets the Version
        /// </summary>
        [Trim]
        public string Version { get; set; } 

        ///<summary>
        ///Gets or Sets the Remarks
        ///</summary>
        [Trim]
        public string Remarks { get; set; }
        
        ///<summary>
        ///Gets or Sets the Install Date
        ///</summary>
        public DateTime InstallDate { get; set; }

        ///<summary>
        ///Gets or Sets the Status
        ///</summary>
        public Status Status { get; set; }

        ///<summary>
        ///Gets or Sets the App Version ID
        ///</summary>
        public Guid AppVersionID { get; set; }
    }
}
