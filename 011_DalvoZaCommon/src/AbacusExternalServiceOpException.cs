using System;

namespace DalvoZa.Common
{
    /// <summary>
    /// Raised when an operation on an external service fails; carries the service name and the host
    /// address.
    /// </summary>
    public sealed class AbacusExternalServiceOpException : AbacusBaseException
    {
        /// <summary>
        /// Key under which the host address is stored in the exception's Data dictionary.
        /// </summary>
        private const string _tagServiceHostAddress = "ServiceHostAddress";
     
        /// <summary>Initializes a new instance of the <see cref="T:AbacusExternalServiceOpException" /> class.</summary>
        /// <param name="serviceName">Name of the service.</param>
        /// <param name="serviceHostAddress">The service host address.</param>
        /// <param name="messageFormat">The message format.</param>
        /// <param name="arg">The format params.</param>
        public AbacusExternalServiceOpException(string serviceName, string serviceHostAddress, string messageFormat, params object[] arg)
            : this(serviceName, serviceHostAddress, null, messageFormat, arg)
        { }

        /// <summary>Initializes a new instance of the <see cref="T:AbacusExternalServiceOpException" /> class.</summary>
        /// <param name="serviceName">Name of the service.</param>
        /// <param name="serviceHostAddress">The service host address.</param>
        /// <param name="innerException">The inner exception.</param>
        /// <param name="messageFormat">The message format.</param>
        /// <param name="arg">The format params.</param>
        public AbacusExternalServiceOpException(
            string serviceName, 
            string serviceHostAddress, 
            Exception innerException, 
            string messageFormat, 
            params object[] arg)
            : base(serviceName, innerException, messageFormat, arg)
        {           
            // Data.Add throws if the key already exists; a fresh instance has only this one entry.
            Data.Add(_tagServiceHostAddress, serviceHostAddress);
        }


        /// <summary>Gets the name of the service.</summary>
        public string ServiceName
        {
            get { return _contextualData as string; }
        }

        /// <summary>Gets the Service host address.</summary>
        public string ServiceHostAddress
        {
            // Data[...] is null when a null host address was stored, so ToString would throw
            // NullReferenceException here.
            get { return Data[_tagServiceHostAddress].ToString(); }
        }

    }
}
