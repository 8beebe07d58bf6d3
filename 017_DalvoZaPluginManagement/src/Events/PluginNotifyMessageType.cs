/*
 * Notification kinds (text message, icon change, or both), numbered from 1.
 */
namespace DalvoZa.PluginManagement.Events
{
    public enum PluginNotifyMessageType
    {
        Message = 1,
        ChangeIcon,
        Both
    }
}
