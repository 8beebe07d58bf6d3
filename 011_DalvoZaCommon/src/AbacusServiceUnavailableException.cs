using System;

namespace DalvoZa.Common
{
    /// <summary>
    /// Raised when a named service cannot be reached; the service name is stored as the contextual
    /// data.
    /// </summary>
    public sealed class AbacusServiceUnavailableException : AbacusBaseException
    {
        /// <summary>Initializes a new instance of the <see cref="T:AbacusServiceUnavailableException" /> class.</summary>
        /// <param name="serviceName">Name of the service.</param>
        /// <param name="messageFormat">The message format.</param>
        /// <param name="arg">The format parmas.</param>
        public AbacusServiceUnavailableException(string serviceName, string messageFormat, params object[] arg)
            : base(serviceName, messageFormat, arg)
        { }

        /// <summary>Initializes a new instance of the <see cref="T:AbacusServiceUnavailableException" /> class.</summary>
        /// <param name="serviceName">Name of the service.</param>
        /// <param name="innerException">The inner exception.</param>
        /// <param name="messageFormat">The message format.</param>
        /// <param name="arg">The format params.</param>
        public AbacusServiceUnavailableException(string serviceName, Exception innerException, string messageFormat, params object[] arg)
            : base(serviceName, innerException, messageFormat, arg)
        { }

        /// <summary>Gets the name of the service.</summary>
        public string ServiceName
        {
            // Returns "N/A" when null was passed for the service name, because the base keeps its
            // default.
            get { return _contextualData as string; }
        }
    }
}
