using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.DC
{
    /// <summary>
    /// One command for a plugin or the host, with its data as text.
    /// </summary>
    [Serializable]
    public class Message
    {
        public string PluginId { get; set; }

        public MessageType Type { get; set; }

        public string Command { get; set; }

        public string Data { get; set; }
    }
}
