/*
 * Whether a scan destination is picked from a list or entered as a custom one.
 */
namespace DalvoZa.Common;

public enum ScanDestinationInputType
{
    None,
    ListedDestination,
    CustomDestination,
}
