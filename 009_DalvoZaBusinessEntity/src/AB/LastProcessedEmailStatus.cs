using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AB
{
    /// <summary>
    /// Class to serialize last processed email status
    /// </summary>
    public class LastProcessedEmailStatus
    {
        /// <summary>
        /// Property to get or set last email received datatime.
        /// </summary>
        public DateTime? LastReceivedDateTime { get; set; }

        /// <summary>
        /// Property to get or set receive email provider.
        /// </summary>
        public GetMailProvider ReceiveEmailProvider { get; set; }

        /// <summary>
        /// Property to get or set receive email protocol.
        /// </summary>
        public GetMailProtocol ReceiveEmailProtocol { get; set; }        

        /// <summary>
        /// Property to get or set receive email hostname.
        /// </summary>
        public string ReceiveEmailHostName { get; set; }

        /// <summary>
        /// Property to get or set receive email port.
        /// </summary>
        public int ReceiveEmailPortNumber { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public LastProcessedEmailStatus()
        {
            // Null means no e-mail has been received yet, which callers must handle before
            // comparing dates.
            LastReceivedDateTime = null;
            // Defaults to POP3 over SSL, so an instance that is never filled in still carries
            // these provider and protocol values.
            ReceiveEmailProvider = GetMailProvider.Pop3;
            ReceiveEmailProtocol = GetMailProtocol.Ssl;
            // Host name starts empty, not null, and port 0 is not a usable port, so both need real
            // values before connecting.
            ReceiveEmailHostName = string.Empty;
            ReceiveEmailPortNumber = 0;
        }
    }
}
