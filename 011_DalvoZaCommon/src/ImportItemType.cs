namespace DalvoZa.Common
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Defines type of item to be imported
    /// </summary>
    [Serializable]
    public enum ImportItemType
    {
        /// <summary>
        /// Default
        /// </summary>
        None = 0,

        /// <summary>
        /// All billing fileds
        /// </summary>
        AllBillingFields = 1,

        /// <summary>
        /// Projects
        /// </summary>
        Projects = 2,

        /// <summary>
        /// Phases
        /// </summary>
        Phases = 3,

        /// <summary>
        /// Tasks
        /// </summary>
        Tasks = 4,

        /// <summary>
        /// Clients
        /// </summary>
        Clients = 6,

        /// <summary>
        /// Users
        /// </summary>
        Users = 7,

        /// <summary>
        /// Departments
        /// </summary>
        Departments = 9,

        /// <summary>
        /// Projects and Phases
        /// </summary>
        ProjectsAndPhases = 10,

        /// <summary>
        /// All
        /// </summary>
        All = 11,

        /// <summary>
        /// Notes
        /// </summary>
        Notes = 12
    }
}
