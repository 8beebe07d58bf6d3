using System.Configuration.Install;
using System.Reflection;

namespace DalvoZa.Popup.Service
{
    /// <summary>
    /// Registers and removes the service through the installers of this assembly
    /// (PopupServiceInstaller), as InstallUtil.exe does. Failures are thrown to the caller.
    /// </summary>
    public static class InstallUtil
    {
        public const string SERVICE_NAME = "Abacus.Popup.Agent";
        public const string SERVICE_DISPLAY_NAME = "Abacus Popup Agent";

        public static void Install()
        {
            ManagedInstallerClass.InstallHelper(new[] { Assembly.GetExecutingAssembly().Location });
        }

        public static void Uninstall()
        {
            ManagedInstallerClass.InstallHelper(new[] { "/u", Assembly.GetExecutingAssembly().Location });
        }
    }
}
