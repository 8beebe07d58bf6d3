using System;

namespace DalvoZa.Common
{
    /// <summary>
    /// Cache failure with no contextual data, so the base default "N/A" is kept.
    /// </summary>
    public sealed class AbacusCacheException : AbacusBaseException
    {
        /// <summary>Initializes a new instance of the <see cref="T:AbacusCacheException" /> class.</summary>
        /// <param name="messageFormat">The message format.</param>
        /// <param name="arg">The format params.</param>
        public AbacusCacheException(string messageFormat, params object[] arg)
            : base(null, messageFormat, arg)
        { }

        /// <summary>Initializes a new instance of the <see cref="T:AbacusCacheException" /> class.</summary>
        /// <param name="innerException">The inner exception.</param>
        /// <param name="messageFormat">The message format.</param>
        /// <param name="arg">The format params.</param>
        public AbacusCacheException(Exception innerException, string messageFormat, params object[] arg)
            : base(null, innerException, messageFormat, arg)
        { }
    }
}
