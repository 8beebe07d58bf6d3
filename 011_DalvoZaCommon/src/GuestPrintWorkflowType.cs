/*
 * Who a workflow serves; None (0) is the default value.
 */
namespace DalvoZa.Common
{
    using System.Xml.Serialization;

    public enum GuestPrintWorkflowType
    {
        None = 0,
        InternalUser = 1,
        GuestUser = 2
    }
}
