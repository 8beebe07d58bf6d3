namespace DalvoZa.Business.Entity.MellaTia
{
    /// <summary>
    /// To store the different module types of mellatia.
    /// </summary>
    public enum MellaTiaModuleType
    {
        /// <summary>
        /// Archive
        /// </summary>
        Archive,
        /// <summary>
        /// Project
        /// </summary>
        Project
    }
}
