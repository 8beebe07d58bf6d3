namespace DalvoZa.PluginManagement.Menu
{
    /// <summary>
    /// Chooses which group of menu entries PluginMenu.Parse returns from a config file.
    /// </summary>
    internal enum PluginMenuType
    {
        Shell, AddIn, Application
    }
}
