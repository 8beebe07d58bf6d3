/*
 * Lists device installation states from 0 to 6, each with a Description attribute that gives its
 * display text.
 */
using System;
using System.ComponentModel;

namespace DalvoZa.Common
{
    [Serializable]
    public enum DeviceInstallationStatus
    {
        [Description("Idle")]
        Idle = 0,
        [Description("Pending")]
        Pending = 1,
        [Description("In Progress")]
        InProgress = 2,
        [Description("Installed")]
        Installed = 3,
        [Description("Uninstalling")]
        Uninstalling = 4,
        /// <summary>
        /// NotAvailable is shown as "NA", not as its member name.
        /// </summary>
        [Description("NA")]
        NotAvailable = 5,
        [Description("Failed")]
        Failed = 6,
    }
    
}
