/*
 * Module kinds with explicit numbers; None (0) is the default value.
 */
namespace DalvoZa.Common;

public enum MellatiaModlueType
{
    None = 0,
    Project = 1,
    Fna = 2
}
