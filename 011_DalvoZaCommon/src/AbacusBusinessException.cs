using System;
using System.Collections.Generic;

namespace DalvoZa.Common
{
    /// <summary>
    /// Business error whose contextual data is the error code used as the dialog title key, plus
    /// optional arguments for the dialog text.
    /// </summary>
    public class AbacusBusinessException : AbacusBaseException
    {
        private readonly object[] _errorMessageFormatParams;

        /// <summary>Initializes a new instance of the <see cref="T:AbacusBusinessException" /> class to be used to generate dialog box message.
        /// </summary>
        /// <param name="errorCode">Title key for dialog box</param>
        /// <param name="logMessageFormat">The log message format</param>
        /// <param name="logMessageFormatArgs">The log message format params</param>
        public AbacusBusinessException(string errorCode, string logMessageFormat, params object[] logMessageFormatArgs)
            : this(errorCode, null, null, logMessageFormat, logMessageFormatArgs)
        { }

        /// <summary>Initializes a new instance of the <see cref="T:AbacusBusinessException" /> class to be used to generate dialog box message.
        /// </summary>
        /// <param name="errorCode">Title key for dialog box</param>
        /// <param name="errorMessageFormatArgs">Content format parameters</param>
        /// <param name="logMessageFormat">The log message format</param>
        /// <param name="logMessageFormatArgs">The log message format params</param>
        public AbacusBusinessException(string errorCode, string[] errorMessageFormatArgs, string logMessageFormat, params object[] logMessageFormatArgs)
            : this(errorCode, errorMessageFormatArgs, null, logMessageFormat, logMessageFormatArgs)
        { }


        /// <summary>Initializes a new instance of the <see cref="T:AbacusBusinessException" /> class to be used to generate dialog box message.
        /// </summary>
        /// <param name="errorCode">Title key for dialog box</param>
        /// <param name="innerException">Inner Exception.</param>
        /// <param name="logMessageFormat">The log message format</param>
        /// <param name="logMessageFormatArgs">The log message format params</param>
        public AbacusBusinessException(string errorCode, Exception innerException, string logMessageFormat, params object[] logMessageFormatArgs)
            : this(errorCode, null, innerException, logMessageFormat, logMessageFormatArgs)
        { }


        /// <summary>Parameterized constructor.</summary>
        /// <param name="errorCode">Title key for dialog box</param>
        /// <param name="errorMessageFormatArgs">Content format parameters</param>
        /// <param name="innerException">Inner Exception.</param>
        /// <param name="logMessageFormat">The log message format</param>
        /// <param name="logMessageFormatArgs">The log message format params</param>
        public AbacusBusinessException(string errorCode, string[] errorMessageFormatArgs, Exception innerException, string logMessageFormat, params object[] logMessageFormatArgs)
            : base(errorCode, innerException, logMessageFormat, logMessageFormatArgs)
        {
            // Copies the caller's array so later changes to it do not change this exception.
            if (errorMessageFormatArgs != null)
            {
                _errorMessageFormatParams = new List<string>(errorMessageFormatArgs).ToArray();
            }
            else
            {
                _errorMessageFormatParams = null;
            }
        }


        /// <summary>Gets the error code.</summary>
        public string ErrorCode
        {
            // A null error code is stored as "N/A" by the base, so this returns "N/A" rather than
            // empty.
            get { return _contextualData == null ? string.Empty : _contextualData.ToString(); }
        }

        /// <summary>Gets a copy the dialog box message parameters.</summary>
        public object[] ErrorMessageParameters
        {
            // Returns a new array on each call so callers cannot change the stored parameters.
            get
            {
                if (_errorMessageFormatParams == null)
                    return null;

                List<object> list = new List<object>(_errorMessageFormatParams);

                return list.ToArray();
            }
        }
    }
}
