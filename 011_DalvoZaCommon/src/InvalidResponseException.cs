using System;

namespace DalvoZa.Common
{
    /// <summary>
    /// An invalid response exception
    /// </summary>
    [Serializable]
    public class InvalidResponseException : Exception
    {
        /// <summary>
        /// Null unless a non-empty message was given; ResponseMessage then yields an empty string.
        /// </summary>
        protected readonly object _responseMessage = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidResponseException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public InvalidResponseException(string message)
            : base(message)
        {
            if (!string.IsNullOrEmpty(message))
                _responseMessage = message;
        }

        /// <summary>Gets the response message.</summary>
        public string ResponseMessage
        {
            get { return _responseMessage == null ? string.Empty : _responseMessage.ToString(); }
        }
    }
}
