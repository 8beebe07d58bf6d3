/*
 * Workflow states, numbered 0 to 5, with None as the default.
 */
namespace DalvoZa.Common
{
    using System.Xml.Serialization;

    public enum GuestPrintWorkflowStatus
    {
        None = 0,
        Created = 1,
        Canceled = 2,
        ReadyForPrint = 3,
        Printed = 4,
        Error = 5
    }
}
