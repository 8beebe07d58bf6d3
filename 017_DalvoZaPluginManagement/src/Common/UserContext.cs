namespace DalvoZa.PluginManagement.Common
{
    /// <summary>
    /// The user and folders the host hands to a plugin's Initialize; each value stays null until
    /// set.
    /// </summary>
    public class UserContext
    {
        public string AppDataPath { get; set; }

        public string TempPath { get; set; }

        public string UserName { get; set; }

        public string Pin { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }
    }
}
