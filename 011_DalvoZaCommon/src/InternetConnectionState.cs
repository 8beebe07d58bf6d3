/*
 * Combinable bit flags named after WinINet connection states; LAN | PROXY, for example, gives 6.
 */
using System;
namespace DalvoZa.Common
{
    [Flags()]
    public enum InternetConnectionState
    {
        INTERNET_CONNECTION_MODEM = 1,
        INTERNET_CONNECTION_LAN = 2,
        INTERNET_CONNECTION_PROXY = 4,
        INTERNET_RAS_INSTALLED = 16,
        INTERNET_CONNECTION_OFFLINE = 32,
        INTERNET_CONNECTION_CONFIGURED = 64
    }

}
