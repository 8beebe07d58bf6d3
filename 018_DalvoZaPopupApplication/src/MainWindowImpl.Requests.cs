/*
 * Drives the popup window through one request at a time. A request taken from the UIController
 * queue is checked, given a _dc (reused for the primary server while its version still matches,
 * otherwise fetched again), and the window is then shown, rendered and positioned. While a request
 * is open, later requests with the same sender and type are merged into it, and the activity list
 * is re-rendered only when the merge changed something. Ending a request resets the selections,
 * clears bindings, disposes _dc and hides the window, unless the queue already holds another
 * request, which is started instead. The render helpers fill the project, phase, billing-code,
 * note and custom-field combo boxes from _dc.Enumerator and give each an ascending sort on its
 * display property.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Collections;

using DalvoZa.Common.PopupApplication;
using DalvoZa.DataCache;
using DalvoZa.Data;
using DalvoZa.Net;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using DalvoZa.PluginManagement;
using System.Windows.Controls;
using DalvoZa.PluginManagement.Events;
using System.Linq;
using System.IO;
using Cyvaro.FrameWork.LogManagement;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace DalvoZa.Popup.Application
{
    public partial class MainWindow
    {
        /// <summary>
        /// Fills the billing-code combo box from _dc.Enumerator; when _dc is null the box is left
        /// as it was.
        /// </summary>
        private void RenderBillingCodes()
        {
            if (_dc != null)
            {
                this.Combobox_reimbursable.ItemsSource = _dc.Enumerator.GetBillingCodes();
                this.Combobox_reimbursable.DisplayMemberPath = "Name";
                // Display and value paths are both "Name", so SelectedValue is the code's name
                // string; ProcessBillingCodeOnProjectChange clears the box by setting that value
                // to an empty string.
                this.Combobox_reimbursable.SelectedValuePath = "Name";
                SortDescription sortByName = new SortDescription("Name", ListSortDirection.Ascending);
                Combobox_reimbursable.Items.SortDescriptions.Add(sortByName);
            }
        }

        /// <summary>
        /// Fills the notes combo box and preselects the note that GetNotes hands back through its
        /// out parameter, if there is one.
        /// </summary>
        private void RenderNotes()
        {
            DalvoZa.DataCache.GlobalComment selectedNote = null;
            if (_dc != null)
            {
                this.Combobox_comments.ItemsSource = _dc.Enumerator.GetNotes(out selectedNote);
                this.Combobox_comments.DisplayMemberPath = "Comment";
                // A null selectedNote leaves the current selection untouched rather than clearing
                // it.
                if (selectedNote != null)
                {
                    this.Combobox_comments.SelectedItem = selectedNote;
                }

                SortDescription sortByComment = new SortDescription("Comment", ListSortDirection.Ascending);
                Combobox_comments.Items.SortDescriptions.Add(sortByComment);

            }
        }

        /// <summary>
        /// Wraps raw image bytes in a MemoryStream and decodes them into a BitmapImage between
        /// BeginInit and EndInit; the bytes must hold an image format WPF can decode, or EndInit
        /// throws.
        /// </summary>
        public static BitmapImage GetBitmapImage(byte[] imageBytes)
        {
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = new MemoryStream(imageBytes);
            image.EndInit();

            return image;

        }

        /// <summary>
        /// Shows the logo file named by CustomerLogoHandler when it exists on disk, and otherwise
        /// the bundled Resources/Images/Customer_logo.png; any exception is logged and the logo
        /// keeps its previous source.
        /// </summary>
        private void SetCustomerLogo()
        {
            try
            {
                CustomerLogoHandler logoHandler = new CustomerLogoHandler((IApplicationSettings)this.ProgramInstance);

                string fileFullPath = logoHandler.GetFilePath();
                FileInfo finfo = new FileInfo(fileFullPath);
                if (finfo.Exists)
                {
                    // The file is read fully into memory and passed to GetBitmapImage, so the
                    // image is built from a copy of the bytes rather than from an open file
                    // handle.
                    byte[] imgBytes = System.IO.File.ReadAllBytes(fileFullPath);
                    customer_logo.Source = GetBitmapImage(imgBytes);
                }
                else
                {
                    // Relative pack URI resolved against the application's resources, used when no
                    // logo file is found at the path from the handler.
                    Uri dudeUri = new Uri("Resources/Images/Customer_logo.png", UriKind.Relative);
                    System.Windows.Media.Imaging.BitmapImage image = new System.Windows.Media.Imaging.BitmapImage();

                    image.BeginInit();
                    image.UriSource = dudeUri;
                    image.EndInit();

                    customer_logo.Source = image;
                }
            }
            catch (Exception exc)
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("MainWindowImpl.SetCustomerLogo", exc);
            }



        }

        #region "Private methods"


        /// <summary>
        /// Prepares the window for a newly shown request. Buttons, favourite-list mode and batch
        /// mode are set only when _dc exists, while the version label, snooze state, activity
        /// selection, logo and unlisted-project reset always run.
        /// </summary>
        private void PreprocessUI()
        {
            if (_dc != null)
            {
                Program prg = ((App)System.Windows.Application.Current).ProgramInstance;

                // The record-and-archive button is shown only once the program reports its plugins
                // as initialized; Hidden keeps its layout space.
                Button_recordandarchive.Visibility = (prg.PluginsInitialized ? Visibility.Visible : Visibility.Hidden);
                _favDisplay = FavListDisplay.AllFavourites;

                if (prg.UserPrefManager.ShowFavorites)
                {
                    _favDisplay = FavListDisplay.AllFavourites;
                }

                // The favourites list is limited to the user's department only when the user asked
                // for it, a department is known, and the settings do not disable the department
                // filter; in every other case all favourites are listed.
                if (prg.UserPrefManager.LimitListBydept &&
                    prg.UserPrefManager.HasDepartment)
                {
                    if (_dc != null &&
                        _dc.Enumerator != null &&
                        _dc.Settings.DisableDepartmentFilter)
                    {
                        _favDisplay = FavListDisplay.AllFavourites;
                    }
                    else
                    {
                        _favDisplay = FavListDisplay.ProjectsLimitToDept;
                    }
                }

                // RenderControls runs after _favDisplay is chosen, so the lists it builds can use
                // the mode set above.
                RenderControls();
                this.Button_cancel.Visibility = Visibility.Collapsed;

                // hide the snooze buttons when snoozing is not allowed
                if (_dc.Settings.MaxSnoozeTimeInSeconds == 0)
                {
                    Button_snooze.Visibility = Visibility.Collapsed;
                    Button_snooze_notification.Visibility = Visibility.Collapsed;
                }

                //show hide batch button
                Button_bacthmode.Visibility = BatchButtonVisibility();

                // Every new request starts with batch mode switched off, whatever the batch
                // button's visibility.
                IsBatchModeEnabled = false;
            }

            // The localized version text is formatted with 0 as its only argument and the
            // application version is appended after it.
            Lable_version.Content = string.Format(ResourceManager.Instance.GetString("text_version"), 0) + SettingsReader.GetApplicationVersion();
            // Snooze clicks are counted per request, so the count goes back to zero here; the main
            // snooze button starts enabled and the notification one disabled.
            _CurrentSnoozeClicksCount = 0;
            Button_snooze.IsEnabled = true;
            Button_snooze_notification.IsEnabled = false;
            string buttonText = string.Empty;
            
            buttonText = ResourceManager.Instance.GetString("text_snooze");
            // The localized snooze caption is applied only when the resource lookup returns text,
            // so a missing entry keeps the captions set in markup.
            if (!string.IsNullOrEmpty(buttonText))
            {
                Button_snooze.Content = buttonText;
                Button_snooze_notification.Content = buttonText;
            }

            // The UI is first laid out as if a file had been selected
            // (EnumMessageType.FileSelected).
            ProcessUIForCurrentActivitySelection(DalvoZa.Data.EnumMessageType.FileSelected);

            SetCustomerLogo();


            //unlisted item check
            if (!_IsUnlistedItemSelected)
            {
                ResetUIForUnlistedProject();
            }
            ProcessUIFordalsaRixJob();
        }

        /// <summary>
        /// The user's stored project display option, replaced by _dc's default for the project
        /// field when DataCache.IsValidProjectDisplay rejects it; with _dc null an invalid value is
        /// returned unchanged.
        /// </summary>
        private int ProjectDisplay
        {
            get
            {
                int projectDisplay = ProgramInstance.UserPrefManager.ProjectDisplay;
                if (!DalvoZa.DataCache.DataCache.IsValidProjectDisplay(projectDisplay) && _dc != null)
                {
                    projectDisplay = _dc.Enumerator.GetDisplayOption(DalvoZa.DataCache.DataCache._DefaultProjectFieldID);
                }
                return projectDisplay;
            }
        }

        /// <summary>
        /// Same fallback as ProjectDisplay, applied to the phase display option and the default
        /// phase field.
        /// </summary>
        private int PhaseDisplay
        {
            get
            {
                int phaseDisplay = ProgramInstance.UserPrefManager.PhaseDisplay;
                if (!DalvoZa.DataCache.DataCache.IsValidPhaseDisplay(phaseDisplay) && _dc != null)
                {
                    phaseDisplay = _dc.Enumerator.GetDisplayOption(DalvoZa.DataCache.DataCache._DefaultPhaseFieldID);
                }
                return phaseDisplay;
            }
        }

        /// <summary>
        /// Loads the project combo box, filtered by the user's department only in
        /// ProjectsLimitToDept mode, and sorts it by the property that matches the display option.
        /// A wait cursor is shown meanwhile and is restored in finally; exceptions are swallowed
        /// without logging.
        /// </summary>
        private void RenderProejctList()
        {

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {


                if (_favDisplay == FavListDisplay.ProjectsLimitToDept)
                {
                    if (_dc != null)
                    {
                        this.ComboBox_project.ItemsSource = _dc.Enumerator.GetFieldValues(DalvoZa.DataCache.DataCache._DefaultProjectFieldID, this.ProjectDisplay, _userSettingsReader.DepartmentFilter);
                        this.ComboBox_project.DisplayMemberPath = "DisplayByOption";
                        // Items show their DisplayByOption text while SelectedValue is the project
                        // Number.
                        this.ComboBox_project.SelectedValuePath = "Number";
                    }
                }
                else
                {
                    if (_dc != null)
                    {
                        this.ComboBox_project.ItemsSource = _dc.Enumerator.GetFieldValues(DalvoZa.DataCache.DataCache._DefaultProjectFieldID, this.ProjectDisplay);
                        this.ComboBox_project.DisplayMemberPath = "DisplayByOption";
                        this.ComboBox_project.SelectedValuePath = "Number";
                    }
                }

                // Display options 1 and 3 sort by ProjectName; 2, 4 and any other value keep the
                // ProjectNumber default. For example, ProjectDisplay 3 adds an ascending
                // ProjectName sort.
                string sortKey = "ProjectNumber";
                switch (ProjectDisplay)
                {
                    case 1:
                    case 3:
                        sortKey = "ProjectName";
                        break;
                    case 2:
                    case 4:
                        sortKey = "ProjectNumber";
                        break;
                    default:
                        break;
                }
                SortDescription sortProjByNumber = new SortDescription(sortKey, ListSortDirection.Ascending);
                ComboBox_project.Items.SortDescriptions.Add(sortProjByNumber);


            }
            catch (System.Exception)
            {

            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Rebuilds the phase combo box from the project selected now, so it must run after the
        /// project selection has changed. Errors are logged and the wait cursor is restored in
        /// finally.
        /// </summary>
        private void RenderPhases()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                // iec stays null when _dc is null or no project is selected, and assigning it as
                // ItemsSource then empties the phase list.
                IList<PopupBillingFieldValue> iec = null;
                PopupBillingFieldValue selectedPhase = null;
                if (_dc != null)
                {
                    PopupBillingFieldValue projectField = (PopupBillingFieldValue)this.ComboBox_project.SelectedItem;
                    if (projectField != null)
                    {
                        // Phase values come from the selected project's sub-field values; the out
                        // parameter names a phase to preselect.
                        iec = projectField.GetSubFiledValues(DalvoZa.DataCache.DataCache._DefaultPhaseFieldID, this.PhaseDisplay, out selectedPhase);
                    }
                }
                this.Combobox_phase.ItemsSource = iec;
                this.Combobox_phase.DisplayMemberPath = "PhaseDisplay";
                this.Combobox_phase.SelectedValuePath = "Number";
                if (selectedPhase != null)
                {
                    this.Combobox_phase.SelectedItem = selectedPhase;
                }

                SortDescription sortByPhase = new SortDescription("PhaseDisplay", ListSortDirection.Ascending);
                Combobox_phase.Items.SortDescriptions.Add(sortByPhase);

                PopupBillingField phaseFieldDef = _dc.Enumerator.GetFieldDef(DalvoZa.DataCache.DataCache._DefaultPhaseFieldID);
                // For a STANDARD phase field the box accepts typed text only when there are phases
                // to pick from, e.g. 0 phases gives IsEditable false and 3 phases gives true; any
                // other field type is always editable.
                if (phaseFieldDef.FieldType == eFiledSelectionType.STANDARD)
                {
                    if (iec == null || iec.Count < 1)
                    {
                        this.Combobox_phase.IsEditable = false;
                    }
                    else
                    {
                        this.Combobox_phase.IsEditable = true;
                    }
                }
                else
                {
                    this.Combobox_phase.IsEditable = true;
                }

            }
            catch (System.Exception exc)
            {
                LogManager.Trace("MainWindo.LoadPhases", exc);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Fills the custom-field combo box only when custom fields are enabled, _dc exists and the
        /// field definition is found. Errors are swallowed and the wait cursor is restored in
        /// finally.
        /// </summary>
        private void RenderCustomFields()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (IsCustomFiledEnabled && _dc != null)
                {
                    PopupBillingField custField = _dc.Enumerator.GetFieldDef(DalvoZa.DataCache.DataCache._DefaultCustomFieldFiledID);
                    if (custField != null)
                    {
                        {
                            // Values are loaded only for a field whose ParentFieldID is "none" in
                            // any letter case; with any other parent the items are left as they
                            // were, yet the sort below is still added.
                            if (custField.ParentFieldID.ToLower() == "none")
                            {
                                this.ComboBox_customfield.ItemsSource = _dc.Enumerator.GetFieldValues(DalvoZa.DataCache.DataCache._DefaultCustomFieldFiledID, 0);
                                this.ComboBox_customfield.DisplayMemberPath = "CustomDisplay";
                                this.ComboBox_customfield.SelectedValuePath = "Number";
                            }
                            SortDescription sortByCustom = new SortDescription("CustomDisplay", ListSortDirection.Ascending);
                            ComboBox_customfield.Items.SortDescriptions.Add(sortByCustom);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Selects the billing code that belongs to the newly selected project and sets whether the
        /// user may change it. The combo box ends up disabled, with its image hidden, only when a
        /// code is found and canBeEmpty is true. When canBeEmpty is false it stays enabled with the
        /// image shown, found code or not. When no code is found but canBeEmpty is true, the box
        /// stays enabled and the image keeps its earlier visibility.
        /// </summary>
        private void ProcessBillingCodeOnProjectChange()
        {
            PopupBillingFieldValue projvalue = (PopupBillingFieldValue)this.ComboBox_project.SelectedItem;
            Combobox_reimbursable.IsEnabled = true;
            if (projvalue != null && _dc != null)
            {
                // The previous project's code is cleared before the lookup, so a project with no
                // code leaves the box empty.
                this.Combobox_reimbursable.SelectedValue = string.Empty;
                bool canBeEmpty = false;
                DataCache.BillingTypeCode billValue = _dc.Enumerator.GetBillingCodeDetails(projvalue, out canBeEmpty);


                if (billValue != null)
                {
                    this.Combobox_reimbursable.SelectedItem = billValue;
                    if (canBeEmpty)
                    {
                        Combobox_reimbursable.IsEnabled = false;
                        this.Image_reimbursable.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        Combobox_reimbursable.IsEnabled = true;
                        this.Image_reimbursable.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                // Runs whether or not billValue was found, so any project whose code may not be
                // left empty keeps the box editable and the image visible.
                if (!canBeEmpty)
                {
                    Combobox_reimbursable.IsEnabled = true;
                    this.Image_reimbursable.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Reacts to a new project selection. The steps run in order: unlisted input is reset,
        /// phases are rebuilt from the new project, the billing code is chosen, and then the change
        /// is announced as "project".
        /// </summary>
        private void OnProjectSelectionChange()
        {
            //reset the if unlisted item is selected
            ResetUIForUnlistedProject();
            this.RenderPhases();
            this.ProcessBillingCodeOnProjectChange();
            Event_OnchangeProejctOrPhase("project");
        }

        /// <summary>
        /// Sends the current request's archival items to the plugins. It returns early when there
        /// is no request or no archival item. Otherwise BPHelperWrapper turns the items into file
        /// paths, one module event is raised per path, and the extension dialog is opened once
        /// after all events are sent. Errors are logged.
        /// </summary>
        private void ProcessCurrentRequestForExternalPluings()
        {
            IList<string> pathList;
            try
            {
                if (_currentRequest == null ||
                    !_currentRequest.List.HasArchivalItems ||
                    _currentRequest.List.ArchivalList == null ||
                    _currentRequest.List.ArchivalList.Count() < 1)
                {
                    return;
                }

                LogManager.Trace("MainWindow.ProcessCurrentRequestForExternalPluings", TraceCategoryType.Information,
                    _currentRequest.List.ArchivalList.Count + " archivallist items received");

                pathList = null;
                // Nothing is sent, and no dialog is shown, when ComputeFileListForActive returns
                // false or gives back a null list.
                if (BPHelperWrapper.ComputeFileListForActive(_currentRequest.List.ArchivalList, out pathList))
                {
                    if (pathList != null)
                    {
                        LogManager.Trace("MainWindow.ProcessCurrentRequestForExternalPluings", TraceCategoryType.Information,
                            pathList.Count + " items sent to plugin");
                        List<string> archivalList = pathList.ToList();
                        archivalList.ForEach(f =>
                        {
                            // Each event carries a two-item read-only list whose second item is
                            // the file path.
                            ProgramInstance.ModuleEvent(new FileSystemInfoEventArg(
                            new System.Collections.ObjectModel.ReadOnlyCollection<string>(new List<string> { "i", f }))
                                , null);
                        });
                        ProgramInstance.ShowExtensionDialog("PlanwellCollaborate");

                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.Trace("MainWindow.ProcessCurrentRequestForExternalPluings", exc);
            }
        }

        /// <summary>
        /// Clears every selection and typed entry so the window holds nothing from the last
        /// request; errors are logged and the rest of the reset is then skipped.
        /// </summary>
        private void ResetCurrentSelection()
        {
            try
            {
                ComboBox_project.SelectedIndex = -1;
                Combobox_phase.SelectedIndex = -1;
                Combobox_printtype.SelectedIndex = -1;
                Combobox_reimbursable.SelectedIndex = -1;
                Combobox_comments.SelectedIndex = -1;
                Combobox_comments.Text = string.Empty;
                ComboBox_customfield.SelectedIndex = -1;
                ComboBox_customfield.Text = string.Empty;
                // Unlisted projects and phases are typed text rather than list items, so the text
                // is cleared through the combo box's PART_EditableTextBox template part, or
                // through Text when the template has no such part.
                if (_IsUnlistedItemSelected)
                {
                    var _entryProj = (System.Windows.Controls.TextBox)ComboBox_project.Template.FindName("PART_EditableTextBox", ComboBox_project);
                    if (_entryProj != null)
                    {
                        _entryProj.Text = string.Empty;
                    }
                    else
                    {
                        ComboBox_project.Text = string.Empty;
                    }

                    var _entryPhase = (System.Windows.Controls.TextBox)Combobox_phase.Template.FindName("PART_EditableTextBox", Combobox_phase);
                    if (_entryPhase != null)
                    {
                        _entryPhase.Text = string.Empty;
                    }
                    else
                    {
                        Combobox_phase.Text = string.Empty;
                    }
                }
                // The unlisted flags are cleared only after the typed text, since the branch above
                // reads _IsUnlistedItemSelected.
                _IsUnlistedItemSelected = false;
                _UnlistedProjectNumber = string.Empty;
                _UnlistedPhaseNumber = string.Empty;
                ListBox_favourites.SelectedIndex = -1;
                // The search box is reset to its localized prompt text rather than left empty.
                TextBox_searchfavourites.Text = ResourceManager.Instance.GetString("mesage_enter_projectnumber");
            }
            catch (System.Exception exc)
            {
                LogManager.Trace("MaiNWindowImpl.ResetCurrentSelection", exc);
            }
        }

        /// <summary>
        /// Ends the current request. If _currentRequest is already null and the queue holds another
        /// request, that request is started instead and _dc and the window are kept. Otherwise
        /// selections are reset, bindings are cleared before _dc is disposed, _dc is nulled, a GC
        /// release is recorded and the window is hidden. Callers set _currentRequest to null first
        /// so that the queue is checked.
        /// </summary>
        private void OnEndRequest()
        {
            if (_currentRequest == null)
            {
                _currentRequest = UIController.Instance.Queue.GetNext();

                if (_currentRequest != null)
                {
                    OnStartNewRequest();
                    return;
                }
            }

            ResetCurrentSelection();

            if (_dc != null)
            {
                // Bindings are cleared before DisposeEx so that no control still reads from _dc
                // after it is disposed.
                ClearAllBindings();

                _dc.DisposeEx();
            }
            _dc = null;
            ProcessMemoryManager.Instance.AddGCReleaseRef();

            HideWindow();

        }

        /// <summary>
        /// Downloads only the favourite-projects preference for the user, then redraws the
        /// favourites list. A failed download is logged at debug level and the list is still drawn
        /// from the favourites already held.
        /// </summary>
        private void RefreshUserFavorites()
        {
            try
            {
                DalvoZa.DataCache.PreferencesStatusFlags status = new DalvoZa.DataCache.PreferencesStatusFlags();
                status.FavoriteProjectsFlag = true;
                if (!ProgramInstance.UserPrefManager.Download(status))
                {
                    LogManager.Trace("MainWindow.RefreshUserFavorites", TraceCategoryType.Debug,
                        "failed to download the favourites for new requst");
                }
                this.RenderProejctFavourites();
            }
            catch (Exception exc)
            {
                LogManager.Trace("MainWindow.RefreshUserFavorites", exc);
            }
        }

        /// <summary>
        /// Starts _currentRequest. A null request just hides the window. A request without
        /// activities, or without pending items, is completed at once through _onCompleteRequest
        /// and OnEndRequest, which may pull and start the next queued request, so a run of empty
        /// requests is skipped one after another. Valid requests get a _dc, fresh favourites, and
        /// the window is shown, rendered, positioned and polled.
        /// </summary>
        private void OnStartNewRequest()
        {
            try
            {
                if (_currentRequest == null)
                {
                    this.HideWindow();
                    return;
                }

                if (_currentRequest.List == null ||
                    _currentRequest.List.Activities == null ||
                    _currentRequest.List.Activities.Count <= 0)
                {
                    LogManager.Trace("mainWindiwImpl.OnStartNewRequest", TraceCategoryType.Information, "--Invalid activities with 0 count");
                    // The handler is copied to a local first, so a subscriber removed between the
                    // null check and the call cannot cause a null call.
                    EventHandler<EventArgs> h1 = this._onCompleteRequest;
                    if (h1 != null)
                    {
                        h1(this, new EventArgs());
                    }
                    _currentRequest = null;

                    this.OnEndRequest();

                    return;
                }

                // With no pending items the popup would show an empty list, so the request is
                // completed and ended just as an empty one is.
                if (!_currentRequest.List.HasPendingItems)
                // If there are no pending files, then all the files in the request are unfiled since another client unfiled the last pending file in the request
                {
                    // there are no pending activities. Cannot pop back the UI since it will go blank
                    LogManager.Trace("OnStartNewRequest", TraceCategoryType.Debug, "--o pending activities endging request onstartup");
                    EventHandler<EventArgs> h1 = this._onCompleteRequest;
                    if (h1 != null)
                    {
                        h1(this, new EventArgs());
                    }
                    _currentRequest = null;
                    this.OnEndRequest();
                    return;
                }
                _RequestType = _currentRequest.RequestType;
                Program prog = ((App)System.Windows.Application.Current).ProgramInstance;
                bool IsRequestForPrimary = this.IsRequestForPrimaryServer();
                bool needNewDC = true;
                // The existing _dc is kept only for a primary-server request whose
                // DataCacheVersion still equals the manager's current version; any remote request,
                // missing _dc or version mismatch fetches a new one.
                if (IsRequestForPrimary && _dc != null)
                {
                    if (_dc.DataCacheVersion == prog.DataCacheManager.GetDataCacheVersion())
                        needNewDC = false;
                }
                if (needNewDC)
                {
                    if (IsRequestForPrimary)
                    {
                        if (_dc != null)
                        {
                            // The outdated _dc is unbound and disposed before the primary server's
                            // instance replaces it.
                            ClearAllBindings();
                            _dc.DisposeEx();
                            _dc = null;
                            ProcessMemoryManager.Instance.AddGCReleaseRef();
                        }
                        _dc = prog.DataCacheManager.GetDatCacheForPrimaryServer();
                        // wrf2dc is a WeakReference that is created once and then retargeted to
                        // each new primary _dc.
                        if (wrf2dc != null)
                        {
                            wrf2dc.Target = (object)_dc;
                        }
                        else
                        {
                            wrf2dc = new WeakReference(_dc);
                        }
                    }
                    else
                    {
                        // dataNodeType is 1 when the sender's binding is "iisapi" in any letter
                        // case and 2 for any other binding.
                        int dataNodeType = 1;
                        if (_currentRequest.Sender.Binding.ToLower() != "iisapi")
                        {
                            dataNodeType = 2;
                        }
                        _dc = prog.DataCacheManager.GetDataCacheForRemoteServer(dataNodeType, _currentRequest.Sender.Name, _currentRequest.Sender.Port);
                    }
                }

                // Favourites are refreshed before the window is shown and rendered, so the first
                // render uses the downloaded list.
                RefreshUserFavorites();

                ShowWindow();

                this.RenderWindow();

                // A positioning failure is logged on its own, so local polling still starts for
                // the request.
                try
                {
                    this.PositionWindow();
                }
                catch (System.Exception exc)
                {
                    LogManager.Trace("OnStartNewRequest.PositionWindow", exc);
                }

                this.StartLocalPoling();
            }
            catch (System.Exception exc)
            {
                LogManager.Trace("OnStartNewRequest", exc);

            }
        }

        /// <summary>
        /// The window is made visible only when a _dc exists, so a request that failed to get one
        /// stays hidden.
        /// </summary>
        private void ShowWindow()
        {
            if (_dc != null)
            {
                this.Visibility = Visibility.Visible;
            }
        }
        private void HideWindow()
        {
            this.Visibility = System.Windows.Visibility.Hidden;
        }



        // If there is at least 1 new unconfirmed file or change to current request, then update List and batch UI if required and return true. Otherwise return false

        private bool MergeRequestAndCheckIsUIUpdateRequired(ActivityDispatchRequest newRequest)
        {
            // Merges newRequest into _currentRequest and reports whether the activity list must be
            // redrawn. It returns false when there is no current request, when the sender name or
            // request type differs, or when an exception is caught.
            try
            {
                if (_currentRequest == null)
                {
                    LogManager.Trace("MergeRequests", TraceCategoryType.Information, "--currentrquest is null");
                    return false;
                }
                if (newRequest == null)
                {
                    LogManager.Trace("MergeRequest", TraceCategoryType.Information, "-- new rquest is null");
                }

                if (_currentRequest.Sender.Name != newRequest.Sender.Name)
                {
                    LogManager.Trace("MergeRequest", TraceCategoryType.Information, "-- request is not for the current server", "cs=" + _currentRequest.Sender.Name + " news=" + newRequest.Sender.Name);
                    return false;
                }
                if (_currentRequest.RequestType != newRequest.RequestType)
                {
                    LogManager.Trace("MergeRequest", TraceCategoryType.Information, "-- request is not for the current type", "ct=" + _currentRequest.RequestType.ToString(), "nt=" + newRequest.RequestType.ToString());
                    return false;
                }

                // FileChecked requests are matched by LocalFilePath, and only additions count:
                // unseen paths are appended at the end and nothing is removed. For example,
                // current paths {a, b} and new paths {b, c} append c and return true.
                if (_currentRequest.RequestType == RequestType.FileChecked)
                {
                    List<DalvoZa.Data.ActivityDispatch> newitems = new List<ActivityDispatch>();

                    foreach (DalvoZa.Data.ActivityDispatch newactivity in newRequest.List.Activities)
                    {
                        bool existing = false;
                        foreach (DalvoZa.Data.ActivityDispatch currentRequestActivity in _currentRequest.List.Activities)
                        {
                            if (currentRequestActivity.LocalFilePath == newactivity.LocalFilePath)
                            {
                                existing = true;
                                break;
                            }
                        }
                        if (!existing)
                        {
                            newitems.Add(newactivity);
                        }
                    }

                    foreach (ActivityDispatch act in newitems)
                    {
                        _currentRequest.List.Activities.Add(act);
                    }

                    if (newitems.Count > 0)
                    {
                        return true;
                    }
                    return false;
                }

                // Other request types match activities by Id together with NotifyType. New ones
                // are inserted, and current ones missing from newRequest are removed unless the
                // user has selected them for archiving.
                List<string> newIdlist = new List<string>();
                // removelist maps Id to NotifyType. Being a SortedList it accepts each Id once, so
                // two removed activities with the same Id make Add throw, and the catch then
                // returns false.
                SortedList removelist = new SortedList();
                {
                    bool snoozeFilechecked = false;
                    foreach (DalvoZa.Data.ActivityDispatch act in newRequest.List.Activities)
                    {
                        bool existing = false;
                        foreach (DalvoZa.Data.ActivityDispatch curract in _currentRequest.List.Activities)
                        {
                            if (act.Id == curract.Id && act.NotifyType == curract.NotifyType)
                            {
                                existing = true;
                                break;
                            }
                        }
                        if (!existing)
                        {
                            // The snooze is ended only when an added activity has the FileFiled
                            // notify type.
                            if (act.NotifyType == EnumMessageType.FileFiled)
                            {
                                snoozeFilechecked = true;
                            }
                            newIdlist.Add(act.Id);
                        }
                    }
                    foreach (DalvoZa.Data.ActivityDispatch act in _currentRequest.List.Activities)
                    {
                        bool existing = false;
                        foreach (DalvoZa.Data.ActivityDispatch newact in newRequest.List.Activities)
                        {
                            if (newact.Id == act.Id && act.NotifyType == newact.NotifyType)
                            {
                                existing = true;
                                break;
                            }
                        }
                        if (!existing)
                        {
                            if (!act.IsSelectedForArchive)
                            {
                                // Activities the user has marked for archiving are kept even when
                                // the server no longer lists them, so that the marked work is not
                                // lost.
                                removelist.Add(act.Id, act.NotifyType);
                            }
                        }
                    }
                    if (removelist.Count > 0)
                    {
                        foreach (string key in removelist.Keys)
                        {

                            EnumMessageType notify = (EnumMessageType)removelist[key];
                            _currentRequest.List.Remove(key, notify);
                        }
                    }
                    if (newIdlist.Count > 0)
                    {
                        foreach (string key in newIdlist)
                        {
                            // Each new Id is looked up again in newRequest and inserted at index
                            // 0, so later Ids end up first. For example, new Ids A then B give a
                            // list starting B, A.
                            ActivityDispatch insertNew = newRequest.List.GetActivity(key);
                            if (insertNew != null)
                            {
                                _currentRequest.List.Activities.Insert(0, insertNew);
                            }
                        }
                    }

                    if (newIdlist.Count > 0)
                    {
                        if (snoozeFilechecked)
                        {
                            if (UIController.Instance.IsSnoozed)
                            {
                                //there is a new file to be processed. snooze has to be aborted.
                                ProcessEndSnoozeRequest();
                            }
                        }
                    }

                    // A redraw is needed when at least one activity was removed or added; when
                    // neither happened, false is returned.
                    if (removelist.Count > 0 || newIdlist.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.Trace("MainWindow.MergeRequestAndCheckIsUIUpdateRequired", exc);
            }
            return false;
        }

        /// <summary>
        /// Force-closes the current request after the server reports no update for it. Completion
        /// is signalled, OnPreEndRequest runs while _currentRequest is still set, and the request
        /// is then cleared. An active snooze is stopped and its tick handler removed, and
        /// OnEndRequest either starts the next queued request or tears the window down. Errors are
        /// logged.
        /// </summary>
        private void OnNoUpdateForCurrentRequest()
        {
            try
            {
                LogManager.Trace("OnNoUpdateForCurrentRequest", TraceCategoryType.Information, "-- Force closing the current request as no update aval request received from server");
                EventHandler<EventArgs> h1 = this._onCompleteRequest;
                if (h1 != null)
                {
                    h1(this, new EventArgs());
                }

                this.OnPreEndRequest();
                _currentRequest = null;
                if (UIController.Instance.IsSnoozed)
                {
                    UIController.Instance.IsSnoozed = false;
                    // The tick handler is detached before the timer stops, so a later snooze does
                    // not subscribe the handler a second time.
                    this._SnoozeTimer.Tick -= this.OnEnd_SnoozeTimer_Tick;
                    this._SnoozeTimer.Stop();
                }

                this.OnEndRequest();
            }
            catch (System.Exception exc)
            {
                LogManager.Trace("MainWindowImpl.OnNoUpdateForCurrentRequest", exc);
            }
        }
        /// <summary>
        /// Merges a follow-up request into the open one and re-renders the activities only when the
        /// merge reports a change; it does nothing when either request is null, and errors are
        /// logged.
        /// </summary>
        private void OnProcessForUpdateCurrentRequest(ActivityDispatchRequest newRequest)
        {
            LogManager.Trace("MainWnd.OnProcessForUpdateCurrentRequest", TraceCategoryType.Information, "new request received");

            try
            {
                if (newRequest != null && _currentRequest != null)
                {
                    bool IsUIUpdateRequired = MergeRequestAndCheckIsUIUpdateRequired(newRequest);
                    if (IsUIUpdateRequired)
                    {
                        LogManager.Trace("OnProcessForUpdateCurrentRequest", TraceCategoryType.Information, "-- update for current request updaing the activities");

                        this.RenderActivities();
                    }
                    else
                    {
                        LogManager.Trace("OnProcessForUpdateCurrentRequest", TraceCategoryType.Information, "-- noupdate to current request");
                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.Trace("OnProcessForUpdateCurrentRequest", exc);

            }
        }
        /// <summary>
        /// Routes an incoming request event. With no open request the next queued request is taken
        /// and started, whatever the event carries. With a request open, only events whose
        /// RequestType casts to 2 are merged as updates, and all other events are logged and
        /// ignored.
        /// </summary>
        private void ProcessOnNewRequest(ActivityEventArgs args)
        {
            try
            {
                if (_currentRequest == null)
                {
                    _currentRequest = UIController.Instance.Queue.GetNext();
                    OnStartNewRequest();
                }
                else
                {
                    if ((int)args.RequestType == 2)
                    {
                        // RequestData must hold an ActivityDispatchRequest for this cast; any
                        // other object throws, and the outer catch logs it.
                        DalvoZa.Data.ActivityDispatchRequest newRequest = (DalvoZa.Data.ActivityDispatchRequest)args.RequestData;

                        this.OnProcessForUpdateCurrentRequest(newRequest);

                    }
                    else
                    {
                        LogManager.Trace("Mainwindow.ProcessOnNewRequest", TraceCategoryType.Debug, "-- Current request is not null and the new request type 1. Ignoring the request");


                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.Trace("ProcessOnNewRequest", exc);
            }
        }

        /// <summary>
        /// True only when there is a current request with a sender and a non-empty configured
        /// server address that matches the sender's name (ignoring case), IP address or FQDN. The
        /// lowercased setting is compared exactly with the IP address and FQDN as they are stored.
        /// </summary>
        private bool IsRequestForPrimaryServer()
        {
            if (_currentRequest != null)
            {
                string settingsString = SettingsReader.GetServerAddress();

                if (!string.IsNullOrEmpty(settingsString))
                {
                    if (_currentRequest.Sender != null)
                    {
                        string settingsstringlow = settingsString.ToLower();
                        if (settingsstringlow == _currentRequest.Sender.Name.ToLower()
                            || settingsstringlow == _currentRequest.Sender.IPAddress
                            || settingsstringlow == _currentRequest.Sender.Fqdn)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }





        /// <summary>
        /// Shows an OK dialog through the window's Dispatcher, so it can be called from a thread
        /// other than the UI thread; Invoke blocks the caller until the dialog has been closed.
        /// </summary>
        private void ShowErrorDialog(string message, ModalDialog.Severity severity = ModalDialog.Severity.Error, bool showRememberChoice = false)
        {
            this.Dispatcher.Invoke(new System.Action(() =>
            {
                ModalDialog.ShowMessageDialog(message, this, ModalDialog.ModalButtons.Ok, showRememberChoice, severity);
            }));
        }

        /// <summary>
        /// Asks a yes/no question and returns the dialog's result; unlike ShowErrorDialog it does
        /// not go through the Dispatcher, so it must be called on the UI thread.
        /// </summary>
        private bool ShowYesNoDialog(string message, bool showRememberChoice = false)
        {
            return ModalDialog.ShowMessageDialog(message, this, ModalDialog.ModalButtons.YesNo, showRememberChoice, ModalDialog.Severity.Question);
        }
        /// <summary>
        /// Same question dialog as ShowYesNoDialog, shown through ShowMessageDialogEx; it also
        /// needs the UI thread.
        /// </summary>
        private bool ShowYesNoDialogEx(string message, bool showRememberChoice = false)
        {
            return ModalDialog.ShowMessageDialogEx(message, this, ModalDialog.ModalButtons.YesNo, showRememberChoice, ModalDialog.Severity.Question);
        }
        #endregion
    }
}
