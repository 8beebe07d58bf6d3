namespace DalvoZa.Popup.Host.Runtime.resources.Locale
{
    /// <summary>
    /// The host's texts, from Resources.resx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("DalvoZa.Popup.Host.Runtime.resources.Locale.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string text_snooze
        {
            get { return ResourceManager.GetString("text_snooze", resourceCulture); }
        }

        internal static string text_cancel
        {
            get { return ResourceManager.GetString("text_cancel", resourceCulture); }
        }

        internal static string text_save
        {
            get { return ResourceManager.GetString("text_save", resourceCulture); }
        }

        internal static string text_serversettings
        {
            get { return ResourceManager.GetString("text_serversettings", resourceCulture); }
        }

        internal static string text_PluginScanToDesk
        {
            get { return ResourceManager.GetString("text_PluginScanToDesk", resourceCulture); }
        }

        internal static string text_PluginAbacusPopup
        {
            get { return ResourceManager.GetString("text_PluginAbacusPopup", resourceCulture); }
        }

        internal static string mnu_Title_RefreshData
        {
            get { return ResourceManager.GetString("mnu_Title_RefreshData", resourceCulture); }
        }

        internal static string mnu_Title_RQMShowPrinter
        {
            get { return ResourceManager.GetString("mnu_Title_RQMShowPrinter", resourceCulture); }
        }

        internal static string mnu_Title_About
        {
            get { return ResourceManager.GetString("mnu_Title_About", resourceCulture); }
        }

        internal static string mnu_Title_MellatiaLink
        {
            get { return ResourceManager.GetString("mnu_Title_MellatiaLink", resourceCulture); }
        }

        internal static string mnu_Title_EmailRegister
        {
            get { return ResourceManager.GetString("mnu_Title_EmailRegister", resourceCulture); }
        }

        internal static string menu_showsettings
        {
            get { return ResourceManager.GetString("menu_showsettings", resourceCulture); }
        }

        internal static string menu_showdebug
        {
            get { return ResourceManager.GetString("menu_showdebug", resourceCulture); }
        }

        internal static string message_NoUpdateAvalible
        {
            get { return ResourceManager.GetString("message_NoUpdateAvalible", resourceCulture); }
        }

        internal static string Title_PrinterDiagnostic
        {
            get { return ResourceManager.GetString("Title_PrinterDiagnostic", resourceCulture); }
        }

        internal static string Title_SetDefaultPrinter
        {
            get { return ResourceManager.GetString("Title_SetDefaultPrinter", resourceCulture); }
        }

        internal static string text_UpdattingNewVersionTitle
        {
            get { return ResourceManager.GetString("text_UpdattingNewVersionTitle", resourceCulture); }
        }

        internal static string text_UpdatingNewVersionContent
        {
            get { return ResourceManager.GetString("text_UpdatingNewVersionContent", resourceCulture); }
        }

        internal static string text_ReconfiguringSettingsTitle
        {
            get { return ResourceManager.GetString("text_ReconfiguringSettingsTitle", resourceCulture); }
        }

        internal static string text_ReconfiguringSettingsContent
        {
            get { return ResourceManager.GetString("text_ReconfiguringSettingsContent", resourceCulture); }
        }

        internal static string text_NewVersionQueued
        {
            get { return ResourceManager.GetString("text_NewVersionQueued", resourceCulture); }
        }

        internal static string text_NewPluginVersionAvailable
        {
            get { return ResourceManager.GetString("text_NewPluginVersionAvailable", resourceCulture); }
        }

        internal static string text_CommunicationError
        {
            get { return ResourceManager.GetString("text_CommunicationError", resourceCulture); }
        }

        internal static string text_AccountChange
        {
            get { return ResourceManager.GetString("text_AccountChange", resourceCulture); }
        }
    }
}
