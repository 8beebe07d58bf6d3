/*
 * Target that a scan access setting applies to: equipment or location.
 */
namespace DalvoZa.Common;

public enum ScanAccessTargetType
{
    None,
    Equipment,
    Location
}
