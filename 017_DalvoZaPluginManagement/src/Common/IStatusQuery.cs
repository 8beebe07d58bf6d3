/*
 * Status values and a query for settable status, message text and visibility.
 */
namespace DalvoZa.PluginManagement.Common
{
    public enum Status
    {
        /// <summary>
        /// Idle is 0, so it is the default Status.
        /// </summary>
        Idle = 0,
        Waiting = 1,
        Active = 2,
        Suspended = 3,
        NotResponding = 4
    }

    public interface IStatusQuery
    {
        Status Status { get; set; }
        
        string StatusMessage { get; }

        bool IsVisible { get; }
    }
}
