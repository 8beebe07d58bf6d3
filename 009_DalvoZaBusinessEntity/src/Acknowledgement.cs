using System;

namespace DalvoZa.Business.Entity
{
    /// <summary>
    /// Acknowledgement Enum
    /// </summary>
    [Serializable]
    public enum Acknowledgement
    {
        /// <summary>
        /// Fail
        /// </summary>
        Fail = 0,
        /// <summary>
        /// Success
        /// </summary>
        Success = 1,
        /// <summary>
        /// Duplicate
        /// </summary>
        Duplicate = 3
    }
}
