using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

using DalvoZa.Data;

using Cyvaro.FrameWork.LogManagement;


namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// Start up class of the application
    /// </summary>
    public partial class App : System.Windows.Application
    {
        /// <summary>
        /// Loads the resources of App.xaml (converters, styles, brushes).
        /// </summary>
        public App()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Program matcher of the MVC
        /// </summary>
        public Program ProgramInstance { get; private set; }

        /// <summary>
        /// startup
        /// </summary>
        /// <param name="e"></param>
        protected override void OnStartup(StartupEventArgs e)
        {
            // Software rendering is chosen before base startup so it applies to every window the
            // application creates.
            if (SettingsReader.GetWPFRenderModeSoftware())
            {
                System.Windows.Media.RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
            }

            base.OnStartup(e);

            // Touching the singleton here creates it on the application thread, so its dispatcher
            // belongs to the UI thread rather than to a worker.
            UIController ui = UIController.Instance;      // initialize singleton in application thread
            if (ProgramInstance == null)
            {
                ProgramInstance = new Program();
                ProgramInstance.InitApplication();
                if (e.Args.Length > 0)
                {
                    // Startup arguments are handled on a worker after a fixed ten second wait, so
                    // InitApplication and the main window are in place before Activate runs.
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        System.Threading.Thread.Sleep(10000);
                        Activate(new ReadOnlyCollection<string>(e.Args.ToList()));
                    });
                }
            }
        }

        /// <summary>
        /// Activate the application with commands
        /// </summary>
        /// <param name="commandLine"></param>
        public void Activate(ReadOnlyCollection<string> commandLine)
        {
            var fseaInfo = new DalvoZa.PluginManagement.Events.FileSystemInfoEventArg(commandLine);
            // Only requests with a "t" value are acted on; anything else is ignored without a
            // message.
            var type = fseaInfo.GetValue("t");
            if (type != null)
            {
                ProgramInstance.ModuleEvent(fseaInfo, type);
                // The comparison ignores case, so "DALSARIX" also skips the extension dialog.
                if (string.Compare(type, "dalsarix", true) != 0)
                    ProgramInstance.ShowExtensionDialog(type);
            }
        }

        /// <summary>
        /// exit from the application
        /// </summary>
        /// <param name="e"></param>
        protected override void OnExit(ExitEventArgs e)
        {
            if (ProgramInstance != null)
            {
                // Null when startup never got as far as creating the program, so there is nothing
                // to release.
                ProgramInstance.UnInitApplication();
            }
            base.OnExit(e);
        }
    }
}
