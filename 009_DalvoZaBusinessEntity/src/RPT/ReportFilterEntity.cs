using System;

namespace DalvoZa.Business.Entity.RPT
{
    /// <summary>
    /// Filter criteria of a report, kept with the report as it is.
    /// </summary>
    [Serializable]
    public class ReportFilterEntity
    {
    }
}
