/*
 * Input choices numbered 0 to 3 by position: listed, custom or destination.
 */
namespace DalvoZa.Common;

public enum ScanToDesDetailsInputType
{
    None = 0,
    Listed,
    Custom,
    Destination,
}
