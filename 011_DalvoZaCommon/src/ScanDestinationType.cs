/*
 * Scan destination kinds, numbered by position from None at 0.
 */
namespace DalvoZa.Common;

public enum ScanDestinationType
{
    None,
    Recent,
    Network,
    Email,
    Mellatia,
    ScanToDesk,
    ScanToOneDrive,
}
