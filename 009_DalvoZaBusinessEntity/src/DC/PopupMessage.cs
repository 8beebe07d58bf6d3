using System;
using System.Collections.Generic;

namespace DalvoZa.Business.Entity.DC
{
    /// <summary>
    /// A batch of plugin messages sent to the popup host over its pipe.
    /// </summary>
    [Serializable]
    public class PopupMessage
    {
        public List<PluginMessage> MessageList { get; set; }
    }
}
