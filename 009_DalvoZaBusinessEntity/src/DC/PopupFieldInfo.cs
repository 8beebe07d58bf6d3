using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.DC
{
    /// <summary>
    /// One field that the popup shows (PopupPluginConfig.ActiveFields).
    /// </summary>
    [Serializable]
    public class PopupFieldInfo
    {
        public Guid FieldId { get; set; }

        public FieldType FieldType { get; set; }
    }

    /// <summary>
    /// A logo of the popup (header or footer), carried as it is.
    /// </summary>
    [Serializable]
    public class CustomLogo
    {
    }
}
