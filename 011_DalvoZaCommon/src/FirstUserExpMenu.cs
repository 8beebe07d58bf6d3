/*
 * Menu entries as integers; the first eight are numbered implicitly from 0 to 7.
 */
namespace DalvoZa.Common
{
    using System;

    /// <remarks/>
    [Serializable]
    public enum FirstUserExpMenu
    {
        /// <remarks/>
        None,
        /// <remarks/>
        Dashboard,
        /// <remarks/>
        RemoteServers,
        /// <remarks/>
        Equipments,
        /// <summary>
        /// Implicit value 4.
        /// </summary>
        InstallWorkStation,
        /// <remarks/>
        Users,
        /// <remarks/>
        PopupBuilder,
        /// <remarks/>
        BillingFields,
        /// <summary>
        /// Explicit 9 leaves a gap at 8, and Media at 11 leaves one at 10.
        /// </summary>
        InstallPopupInWorkStation = 9,
        /// <remarks/>
        Media = 11
    }
}
