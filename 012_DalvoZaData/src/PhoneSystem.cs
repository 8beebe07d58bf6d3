using System;

namespace DalvoZa.Data
{
    /// <summary>
    /// Phone system identifier with its outside line prefix.
    /// </summary>
    public class PhoneSystem
    {
        public Guid SystemID { get; set; }
        public string OutsideLinePrefix { get; set; }
    }
}
