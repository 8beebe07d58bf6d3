using System;
using System.Collections.Generic;

namespace DalvoZa.Business.Entity.DC
{
    /// <summary>
    /// The messages for one plugin; the PluginID "host" addresses the host itself.
    /// </summary>
    [Serializable]
    public class PluginMessage
    {
        public string PluginID { get; set; }

        public List<Message> MessageList { get; set; }
    }
}
