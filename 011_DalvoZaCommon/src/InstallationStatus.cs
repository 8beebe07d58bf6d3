/*
 * Three installation states, in which None (0) is distinct from NotInstalled (2).
 */
using System;
namespace DalvoZa.Common
{
    [Serializable()]
    public enum InstallationStatus
    {
        None = 0,
        Installed = 1,
        NotInstalled = 2,
    }

}
