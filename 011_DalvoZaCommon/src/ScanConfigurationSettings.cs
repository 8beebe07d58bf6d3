namespace DalvoZa.Common;

/// <summary>
/// Power of two values allow combining settings, for example 5 is Email plus Mellatia.
/// </summary>
public enum ScanConfigurationSettings
{
    None = 0,
    Scan_Email = 1,
    Scan_Network = 2,
    Scan_Mellatia = 4,
    Scan_Mellatia_Projects = 8,
    Scan_Mellatia_FNA = 16,
    Scan_Desk = 32,
}
