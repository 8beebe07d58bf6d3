using System;
using DalvoZa.LogManagement;

namespace DalvoZa.Common
{
    /// <summary>
    /// Base for the application's exceptions: the message is formatted once at construction and a
    /// contextual value is kept for the caller to show in a dialog.
    /// </summary>
    public abstract class AbacusBaseException : Exception
    {
        /// <summary>
        /// Stays "N/A" when the constructor receives null, so derived getters never see null from
        /// this base.
        /// </summary>
        protected readonly object _contextualData = "N/A";

        /// <summary>Parameterized constructor.</summary>
        /// <param name="contextualData">A contextual data which is can be used for pop-up dialog message</param>
        /// <param name="messageFormat">The message format</param>
        /// <param name="arg">The format params</param>
        protected AbacusBaseException(object contextualData, string messageFormat, params object[] arg)
            : base(((arg != null && arg.Length > 0) ? string.Format(messageFormat, arg) : messageFormat))
        {
            // A null contextual value keeps the "N/A" default rather than overwriting it.
            if (contextualData != null)
                _contextualData = contextualData;
        }

        /// <summary>Parameterized constructor including inner exception.</summary>
        /// <param name="contextualData">A contextual data which is can be used for pop-up dialog message</param>
        /// <param name="innerException">The inner exception</param>
        /// <param name="messageFormat">The message format</param>
        /// <param name="arg">The format params</param>
        protected AbacusBaseException(object contextualData, Exception innerException, string messageFormat, params object[] arg)
            : base(((arg != null && arg.Length > 0) ? string.Format(messageFormat, arg) : messageFormat), innerException)
        {
            if (contextualData != null)
                _contextualData = contextualData;
        }        
    }
}
