/*
 * Shows a dialog for entering a project number and an optional phase number for an unlisted item.
 * The constructor takes the data cache, labels the fields with the display names the cache's
 * enumerator supplies, and hooks up Save and Cancel. Callers set the starting values through
 * SetProject and SetPhase after construction, then read UserAction, ProjectNumber and PhaseNumber
 * once the window closes. Save only closes when the required fields are filled. When the
 * enumerator's NewProjectValidation is 1, both boxes accept digits and culture number symbols
 * only.
 */
#region "Using"

using System;
using System.Windows;
using System.Windows.Controls;

using DalvoZa.DataCache;
using System.Windows.Input;
using System.Globalization;

#endregion "Using"

namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// Interaction logic for UnlistedItemWindow.xaml
    /// </summary>
    public partial class UnlistedItemWindow
    {
        #region "Private Members"

        private DataCache.DataCache _dc = null;

        #endregion "Private Members"

        #region "Public Members
        /// <summary>
        /// Return result
        /// </summary>
        public MessageBoxResult UserAction { get { return _result; } }
        /// <summary>
        /// Starts as Cancel and only Save sets OK, so closing the window any other way reports
        /// Cancel.
        /// </summary>
        private MessageBoxResult _result = MessageBoxResult.Cancel;
        public string ProjectNumber { get; set; }
        public string PhaseNumber { get; set; }

        /// <summary>
        /// Holds the label text used in the title, the project label and the required-field
        /// message; the fallback "Project" is used when the enumerator gives no name.
        /// </summary>
        private string ProjectDisplay = string.Empty;
        /// <summary>
        /// Stays empty while the phase field is disabled, because RenderWindow only fills it in the
        /// enabled branch.
        /// </summary>
        public string PhaseDisplay = string.Empty;

        /// <summary>
        /// Write-only setters that keep the property and the visible text box in step; they are
        /// meant to be used after construction, once the controls exist.
        /// </summary>
        public string SetProject
        {
            set
            {
                ProjectNumber = value;
                TextBox_projectnumber.Text = value;
            }
        }

        public string SetPhase
        {
            set
            {
                PhaseNumber = value;
                TextBox_phasenumber.Text = value;
            }
        }

        #endregion "Public Members

        #region "Initialization"

        /// <summary>
        /// Initialize main setup of window
        /// </summary>
        public UnlistedItemWindow(DataCache.DataCache dc)
        {
            _dc = dc;

            // InitializeComponent must run before RenderWindow, which reads and writes the named
            // controls it creates.
            InitializeComponent();
            RenderWindow();
            RegisterControlEvents();
        }

        private void RegisterControlEvents()
        {
            Button_Cancel.Click += new RoutedEventHandler(Button_Cancel_Click);
            Button_Save.Click += new RoutedEventHandler(Button_Save_Click);

        }
        #endregion "Initialization"

        #region "Event Handlers"

        /// <summary>
        /// Returns true without checking anything when there is no cache or enumerator; the typed
        /// values are taken either way.
        /// </summary>
        private bool ValidateData()
        {
            if (_dc != null && _dc.Enumerator != null)
            {
                // Required flags are read on each Save, not cached at construction.
                bool isProjectRequired = _dc.Enumerator.IsFiledRequired(DataCache.DataCache._DefaultProjectFieldID);
                bool isPhaseRequired = _dc.Enumerator.IsFiledRequired(DataCache.DataCache._DefaultPhaseFieldID);

                if (isProjectRequired)
                {
                    // A whitespace-only entry counts as empty here, but the untrimmed text is what
                    // gets stored on success.
                    string projectValue = TextBox_projectnumber.Text.Trim();
                    if (string.IsNullOrEmpty(projectValue))
                    {
                        // The resource format string gets the field's display name, so the message
                        // names the field that is missing.
                        string messge = string.Format(ResourceManager.Instance.GetString("unlistedItem_messge_format"), ProjectDisplay);
                        ModalDialog.ShowMessageDialog(messge, this, ModalDialog.ModalButtons.Ok, false, ModalDialog.Severity.Information);
                        return false;
                    }
                }
                if (isPhaseRequired)
                {
                    string phaseValue = TextBox_phasenumber.Text.Trim();
                    if (string.IsNullOrEmpty(phaseValue))
                    {

                        string messge = string.Format(ResourceManager.Instance.GetString("unlistedItem_messge_format"), PhaseDisplay);
                        ModalDialog.ShowMessageDialog(messge, this, ModalDialog.ModalButtons.Ok, false, ModalDialog.Severity.Information);
                        return false;
                    }
                }
            }

            // Reached both after a passed check and when there is no cache or enumerator, so the
            // typed text is always copied before returning true.
            ProjectNumber = TextBox_projectnumber.Text;
            PhaseNumber = TextBox_phasenumber.Text;
            return true;
        }

        /// <summary>
        /// Update and close the form
        /// </summary>
        void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            if(ValidateData())
            {
                _result = MessageBoxResult.OK;
                // Close runs only on a passed check; on failure the window stays open with the
                // message already shown.
                Close();
            }
        }

        /// <summary>
        /// Close form without saving
        /// </summary>
        void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            _result = MessageBoxResult.Cancel;
            Close();
        }

        #endregion "Event Handlers"

        #region "Helper Methods"

        /// <summary>
        /// Setup form contents
        /// </summary>
        private void RenderWindow()
        {
            if (_dc != null)
            {
                //Set default labels for project and phase
                ProjectDisplay = _dc.Enumerator.GetDisplayName(DataCache.DataCache._DefaultProjectFieldID);
                if (string.IsNullOrEmpty(ProjectDisplay))
                {
                    ProjectDisplay = "Project";
                }

                bool isPhaseEnabled = _dc.Enumerator.IsFieldEnabled(DataCache.DataCache._DefaultPhaseFieldID);

                string title = string.Format(ResourceManager.Instance.GetString("unlistedproject_window_title_format"), ProjectDisplay);
                this.Title = title;
                // Lable_projectnumber and Lable_Phasenumber are the XAML control names, spelled as
                // they stand.
                Lable_projectnumber.Content = ProjectDisplay;

                // A disabled phase collapses both the label and the box, so the box takes no space
                // in the layout.
                if (!isPhaseEnabled)
                {
                    Lable_Phasenumber.Visibility = System.Windows.Visibility.Collapsed;
                    TextBox_phasenumber.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    PhaseDisplay = _dc.Enumerator.GetDisplayName(DataCache.DataCache._DefaultPhaseFieldID);
                    if (string.IsNullOrEmpty(PhaseDisplay))
                    {
                        PhaseDisplay = "Phase Number";
                    }

                    Lable_Phasenumber.Visibility = System.Windows.Visibility.Visible;
                    TextBox_phasenumber.Visibility = System.Windows.Visibility.Visible;
                    Lable_Phasenumber.Content = PhaseDisplay;
                }

                //Need to integers only for the New Job because the job name is generated after the job number creation.
                if (_dc.Enumerator.NewProjectValidation == 1)
                {
                    // Both boxes share one handler, so the phase box gets the same numeric filter
                    // as the project box.
                    TextBox_projectnumber.PreviewTextInput += TextBox_projectnumber_PreviewTextInput;
                    TextBox_phasenumber.PreviewTextInput += TextBox_projectnumber_PreviewTextInput;
                }
            }

            // At construction ProjectNumber and PhaseNumber are still unset, so the boxes start
            // empty until SetProject or SetPhase is called.
            TextBox_projectnumber.Text = ProjectNumber;
            TextBox_phasenumber.Text = PhaseNumber;

        }

        private bool AreAllValidNumericChars(string str)
        {
            bool ret = true;

            // A single culture symbol typed on its own is accepted, for example "." or "-" under
            // en-US. Non-short-circuit | evaluates every comparison.
            if (str == NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator | str == NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator
                | str == NumberFormatInfo.CurrentInfo.CurrencySymbol | str == NumberFormatInfo.CurrentInfo.NegativeSign | str == NumberFormatInfo.CurrentInfo.NegativeInfinitySymbol
                | str == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator | str == NumberFormatInfo.CurrentInfo.NumberGroupSeparator
                | str == NumberFormatInfo.CurrentInfo.PercentDecimalSeparator | str == NumberFormatInfo.CurrentInfo.PercentGroupSeparator
                | str == NumberFormatInfo.CurrentInfo.PercentSymbol | str == NumberFormatInfo.CurrentInfo.PerMilleSymbol
                | str == NumberFormatInfo.CurrentInfo.PositiveInfinitySymbol | str == NumberFormatInfo.CurrentInfo.PositiveSign)
                return ret;

            // Otherwise each character must be a Unicode decimal digit: "42" passes, "4a" fails.
            // An empty string skips the loop and returns true.
            int max = str.Length;
            for (int i = 0; i < max; i++)
            {
                char c = str[i];
                ret &= Char.IsDigit(c); //Calculate so that if one fails , all characters will fail
            }

            return ret;
        }

        private void TextBox_projectnumber_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            bool isOK = AreAllValidNumericChars(e.Text);

            // Setting Handled stops the typed text from reaching the text box, so a rejected key
            // leaves the content unchanged.
            e.Handled = !isOK;
            base.OnPreviewTextInput(e);
        }
        #endregion "Helper Methods"
    }
}
