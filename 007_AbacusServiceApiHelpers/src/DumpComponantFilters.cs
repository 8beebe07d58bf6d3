using System;

using DalvoZa.Common;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary> Service entity which holds the Job store related filters </summary>
    [Serializable]
    public class DumpComponantFilters : BaseFilter
    {
        /// <summary> Job store filters constructor </summary>
        public DumpComponantFilters() { }
        /// <summary> Job store filter request </summary>
        public DumpComponentTypes DumpComponantTypes { get; set; }
    }
}
