/*
 * Holds enums for email send status, priority, precedence, receive protocol and authentication,
 * plus a list of regions.
 */
using System;

namespace DalvoZa.Common
{
    public enum EmailSendStatus
    {
        Pending = 1,
        Sent = 2,
        Error = 3,
        Expired = 4,
        Discard = 5
    }

    public enum EmailPriority
    {
        /// <summary>
        /// The numbers do not follow rank: Normal is 0, Low 1 and High 2, so comparing values puts
        /// Normal below Low.
        /// </summary>
        Normal =0,
        Low=1,
        High=2
    }

    public enum EmailPrecedence
    {
        /// <summary>
        /// EmailPrecedence has no member at 0, so its default value matches no name.
        /// </summary>
        Low = 1,
        High = 2
    }
    public enum EmailReceiveProtocolType
    {
        Imap = 1,
        Pop3 = 2
    }
    [Serializable]
    public enum EmailAuthenticationType
    {
        BasicAuthentication=1,
        ModernAuthentication = 2
    }
    [Serializable]
    public enum EpremiumRegion
    {
        None=0,
        Region1=1,
        Region2=2,
        Region3=3,
        Region4=4,
        Region5=5,
        Region6=6,
        UK=7,
        Canada=8
    }
}
