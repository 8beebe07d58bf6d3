namespace DalvoZa.Data
{
    /// <summary>
    /// enum classs to generate list of pagination context list using ActivityFiler sp  
    /// </summary>
    public enum ActivityFilterID
    {
        /// <summary>
        /// The values here are IDs passed to the ActivityFilter procedure. They are not contiguous,
        /// so do not renumber them.
        /// </summary>
        Projects = 1,
        Phase = 2,
        Task = 3,
        Task_2 = 4,

        Devices = 30,
        Activity_Type = 31,
        Users = 32,
        Departments = 33,
        Print_From = 34,
        Equipments = 35,
        Billing_Code = 20,
        Comments = 21,
        Location_Key = 22,
        Provider_Key = 23


    }
}
