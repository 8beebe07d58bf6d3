using System;

namespace DalvoZa.Business.Entity
{
    /// <summary>
    /// The "additionalinfo" element of a connector process; nothing here reads a member.
    /// </summary>
    [Serializable]
    public class TaskConnectorProcessAdditionalInfoEntity
    {
    }

    /// <summary>
    /// The "mediafilter" element of the connector process filters.
    /// </summary>
    [Serializable]
    public class TaskConnectorMediaFilterEntity
    {
    }

    /// <summary>
    /// The "pagesizefilter" element of the connector process filters.
    /// </summary>
    [Serializable]
    public class TaskConnectorPageSizeFilterEntity
    {
    }
}
