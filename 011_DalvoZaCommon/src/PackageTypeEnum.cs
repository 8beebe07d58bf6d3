using System;
namespace DalvoZa.Common {
    /// <summary>
    /// Values are stored, so keep the numbers when adding package types.
    /// </summary>
    [Serializable()]
    public enum PackageTypeEnum {
        //User Defined
        None = 0,
        //  Below 10 users
        Professional = 1,
        //  Above 10 users
        Enterprise = 2,
        // Custom modules
        Custom = 3,
        // Base Module
        Base = 4,
        /// <summary>
        /// Advanced=Business (When the core package name was hardcored this needed to be kept the same). 
        /// </summary>
        Advanced = 5
    }

}
