namespace DalvoZa.Common
{
    using System;

    /// <summary>
    /// This enum is used to specify the resource from where to fetch the information
    /// Plugin - Denotes the resource is located in the Assembly
    /// File - Denotes the resource is located in the some physical file (i.e image file)
    /// DB - Denotes the resource is located in the database.
    /// </summary>
    [Serializable]
    public enum GetResourceType
    {
        /// <summary>
        /// Values start at 1, so default(GetResourceType) is 0 and matches no member.
        /// </summary>
        Plugin = 1,

        /// <summary>
        /// Physical file on disk.
        /// </summary>
        File = 2,

        /// <summary>
        /// Database-held resource.
        /// </summary>
        DB = 3,
        Plugins = Plugin
    }
}
