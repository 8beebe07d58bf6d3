namespace DalvoZa.Common
{
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [Serializable]
    public enum HierarchicalEnableState
    {
        /// <remarks/>
        SetByParent = -1,
        /// <remarks/>
        Disabled = 0,
        /// <remarks/>
        Enabled = 1,
    }
}
