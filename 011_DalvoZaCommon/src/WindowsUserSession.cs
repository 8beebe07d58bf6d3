using System;

namespace DalvoZa.Common
{
    /// <summary>
    /// One Windows (Terminal Services) session as listed by WinOSHelper.QueryWindowsSessions.
    /// </summary>
    [Serializable]
    public class WindowsUserSession
    {
        public int SessionID { get; set; }
        public string UserName { get; set; }
    }
}
