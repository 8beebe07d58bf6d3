/*
 * Plugin message severities numbered from 1; the default value 0 names no member.
 */
namespace DalvoZa.PluginManagement.Events
{
    public enum PluginMessageSeverity
    {
        Information = 1,
        Warning,
        Error
    }
}
