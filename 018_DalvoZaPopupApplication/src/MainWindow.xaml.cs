/*
 * Builds the billing-field rows of a WPF popup window in code and wires their behaviour.
 * CreateControls makes a combo box and label for each field and calls CreateImageControlsForClear
 * to make a small clear image per field. RenderBillingField then sizes each trio and stacks it on
 * a canvas. Loaded and key handlers reach into each combo's editable text box so that typing opens
 * the drop-down, and a department filter hides items that don't contain the typed text. Batch mode
 * and the WindowHeight property lock the window to one of two fixed heights and raise
 * PropertyChanged for bindings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DalvoZa.Common;
using DalvoZa.Data;
using DalvoZa.DataCache;
using DalvoZa.Net;
using DalvoZa.PluginManagement;
using DalvoZa.PluginManagement.Menu;
using Cyvaro.FrameWork.LogManagement;
using System.ComponentModel;

using Microsoft.Win32;
using DalvoZa.Popup.Application.NotificationIcon;
using Newtonsoft.Json;
using System.Windows.Interop;


namespace DalvoZa.Popup.Application {
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, IActivityDownloadCallback, INotifyPropertyChanged {
        // BatchMode Support. PCPOPUP-1204
        const int _DefaultHeight = 430;

        // BatchMode Support. PCPOPUP-1204
        const int _BatchDefaultHeight = 470;
        // Estimate Cost
        const int _iShipDefaultHeight = 770;

        /// <summary>
        /// Stores the value in _height and sets MinHeight, MaxHeight and Height all to it, so the
        /// user can't resize the window vertically; assigning 470 pins the window at exactly 470.
        /// </summary>
        public int WindowHeight {
            get { return _height; }
            set {
                _height = value;
                this.MinHeight = _height;
                this.MaxHeight = _height;
                this.Height = _height;
            }
        }

        /// <summary>
        /// Standard Win32 values: WM_SYSCOMMAND is the system-command window message, and
        /// SC_KEYMENU is the command it carries when the window menu is opened from the keyboard.
        /// </summary>
        const int WM_SYSCOMMAND = 0x0112;

        const int SC_KEYMENU = 0xF100;

        // BatchMode Support. PCPOPUP-1204
        bool _isBatchModeEnabled;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Enabling shows the batch drawer and fixes the height at 470. Disabling hides the drawer,
        /// fixes the height at 430 and resets the batch count text to "0". The change is announced
        /// only after the UI has been updated. Hidden, unlike Collapsed, keeps the drawer's layout
        /// space.
        /// </summary>
        public bool IsBatchModeEnabled {
            get {
                return _isBatchModeEnabled;
            }
            set {
                _isBatchModeEnabled = value;
                if (value == true) {
                    Batchmode_drawer.Visibility = System.Windows.Visibility.Visible;
                    WindowHeight = _BatchDefaultHeight;
                }
                else {
                    Batchmode_drawer.Visibility = System.Windows.Visibility.Hidden;
                    WindowHeight = _DefaultHeight;
                    TextBox_batchcount.Text = "0";
                }
                NotifyPropertyChanged("IsBatchModeEnabled");
            }
        }

        /// <summary>
        /// With no subscribers the event is null, so the check skips raising it instead of
        /// throwing.
        /// </summary>
        private void NotifyPropertyChanged(String property) {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        private bool IsDisableSelectionChangeEvent = false;

        /// <summary>
        /// These controls are created in code by CreateControls rather than declared in XAML. Each
        /// billing field is a combo, label and clear-image trio that RenderBillingField lays out
        /// together.
        /// </summary>
        private ComboBox ComboBox_project;
        private Label Lable_project;
        private Image Image_project;
        private ComboBox Combobox_phase;
        private Label Lable_phase;
        private Image Image_phase;
        private ComboBox Combobox_reimbursable;
        private Label Lable_reimbursable;
        private Image Image_reimbursable;
        private ComboBox Combobox_printtype;
        private Label Lable_printtype;
        private Image Image_printtype;
        private ComboBox Combobox_comments;
        private Label Lable_comments;
        private Image Image_comments;
        private ComboBox ComboBox_customfield;
        private Label Lable_customfield;
        private Image Image_customfield;
        private ComboBox ComboBox_customfield_e1;
        private Label Lable_customfield_e1;
        private Image Image_customfield_e1;
       
        /// <summary>
        /// Shared click handler for every clear image. It maps the image's Tag to the combo box of
        /// that row and empties its selection; a Tag that matches no case does nothing. For project
        /// and phase, the editable text is also blanked when _IsUnlistedItemSelected is set, since
        /// removing the selection alone does not empty typed text. Comments and the two custom
        /// fields clear their text only when the combo is editable.
        /// </summary>
        private void Image_clear_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            var imageControl = (Image)sender;
            if (imageControl != null) {
                // Every image made in CreateImageControlsForClear gets a non-empty Tag, and that
                // Tag is what this switch matches on.
                string tagValue = imageControl.Tag.ToString();

                if (string.IsNullOrEmpty(tagValue))
                    return;

                switch (tagValue) {
                    case "project":
                        if (ComboBox_project != null) {
                            ComboBox_project.SelectedItem = null;
                            if (_IsUnlistedItemSelected) {
                                if (TextBox_Project_ComboBox != null) {
                                    TextBox_Project_ComboBox.Text = string.Empty;
                                }
                            }
                        }
                        break;
                    case "phase":
                        if (Combobox_phase != null) {
                            Combobox_phase.SelectedValue = null;
                            if (_IsUnlistedItemSelected) {
                                TextBox_Phase_CombobBox.Text = string.Empty;
                            }
                        }
                        break;
                    case "reimbursable":
                        if (Combobox_reimbursable != null) {
                            Combobox_reimbursable.SelectedItem = null;
                        }
                        break;
                    case "printtype":
                        if (Combobox_printtype != null) {
                            Combobox_printtype.SelectedItem = null;
                        }
                        break;
                    case "comments":
                        if (Combobox_comments != null) {
                            Combobox_comments.SelectedItem = null;
                            if (Combobox_comments.IsEditable) {
                                Combobox_comments.Text = string.Empty;
                            }
                        }
                        break;
                    case "cs1":
                        if (ComboBox_customfield != null) {
                            ComboBox_customfield.SelectedValue = null;
                            if (ComboBox_customfield.IsEditable) {
                                ComboBox_customfield.Text = string.Empty;
                            }
                        }
                        break;
                    case "cs2":
                        if (ComboBox_customfield_e1 != null) {
                            ComboBox_customfield_e1.SelectedItem = null;
                            if (ComboBox_customfield_e1.IsEditable) {
                                ComboBox_customfield_e1.Text = string.Empty;
                            }
                        }
                        break;
                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Builds one 7x7 clear image per billing field. All share the same gray delete bitmap and
        /// the same click handler. Each gets a Tag ("project", "phase", "reimbursable",
        /// "printtype", "comments", "cs1", "cs2") that tells Image_clear_MouseLeftButtonDown which
        /// combo to clear. The bitmap path is relative, so it resolves against the application's
        /// own resources.
        /// </summary>
        void CreateImageControlsForClear() {
            Image_project = new System.Windows.Controls.Image();
            Image_project.Width = 7;
            Image_project.Height = 7;
            Image_project.Tag = "project";
            Image_project.Source = new BitmapImage(new Uri("/resources/Images/delete_x_gray_7x.png", UriKind.RelativeOrAbsolute));
            Image_project.MouseLeftButtonDown += Image_clear_MouseLeftButtonDown;

            Image_phase = new System.Windows.Controls.Image();
            Image_phase.Width = 7;
            Image_phase.Height = 7;
            Image_phase.Tag = "phase";
            Image_phase.Source = new BitmapImage(new Uri("/resources/Images/delete_x_gray_7x.png", UriKind.RelativeOrAbsolute));
            Image_phase.MouseLeftButtonDown += Image_clear_MouseLeftButtonDown;

            Image_reimbursable = new System.Windows.Controls.Image();
            Image_reimbursable.Width = 7;
            Image_reimbursable.Height = 7;
            Image_reimbursable.Tag = "reimbursable";
            Image_reimbursable.Source = new BitmapImage(new Uri("/resources/Images/delete_x_gray_7x.png", UriKind.RelativeOrAbsolute));
            Image_reimbursable.MouseLeftButtonDown += Image_clear_MouseLeftButtonDown;

            Image_printtype = new System.Windows.Controls.Image();
            Image_printtype.Width = 7;
            Image_printtype.Height = 7;
            Image_printtype.Tag = "printtype";
            Image_printtype.Source = new BitmapImage(new Uri("/resources/Images/delete_x_gray_7x.png", UriKind.RelativeOrAbsolute));
            Image_printtype.MouseLeftButtonDown += Image_clear_MouseLeftButtonDown;

            Image_comments = new System.Windows.Controls.Image();
            Image_comments.Width = 7;
            Image_comments.Height = 7;
            Image_comments.Tag = "comments";
            Image_comments.Source = new BitmapImage(new Uri("/resources/Images/delete_x_gray_7x.png", UriKind.RelativeOrAbsolute));
            Image_comments.MouseLeftButtonDown += Image_clear_MouseLeftButtonDown;

            Image_customfield = new System.Windows.Controls.Image();
            Image_customfield.Width = 7;
            Image_customfield.Height = 7;
            Image_customfield.Source = new BitmapImage(new Uri("/resources/Images/delete_x_gray_7x.png", UriKind.RelativeOrAbsolute));
            Image_customfield.MouseLeftButtonDown += Image_clear_MouseLeftButtonDown;
            Image_customfield.Tag = "cs1";

            Image_customfield_e1 = new System.Windows.Controls.Image();
            Image_customfield_e1.Width = 7;
            Image_customfield_e1.Height = 7;
            Image_customfield_e1.Source = new BitmapImage(new Uri("/resources/Images/delete_x_gray_7x.png", UriKind.RelativeOrAbsolute));
            Image_customfield_e1.MouseLeftButtonDown += Image_clear_MouseLeftButtonDown;
            Image_customfield_e1.Tag = "cs2";
        }
        /// <summary>
        /// Creates the combo and label for each field and names each control after its field.
        /// Project, phase, reimbursable and print type are made editable here. Comments and the
        /// custom fields keep the default, although RenderBillingField later sets IsEditable on
        /// every combo it lays out. An exception is logged and stops creation, leaving the later
        /// fields null; the null checks in the clear handler cover that case.
        /// </summary>
        void CreateControls() {
            try {
                ComboBox_project = new System.Windows.Controls.ComboBox();
                ComboBox_project.Name = "ComboBox_project";
                Lable_project = new System.Windows.Controls.Label();
                Lable_project.Name = "Lable_project";
                ComboBox_project.IsEditable = true;
                ComboBox_project.IsReadOnly = false;

                Combobox_phase = new System.Windows.Controls.ComboBox();
                Combobox_phase.Name = "Combobox_phase";
                Lable_phase = new System.Windows.Controls.Label();
                Lable_phase.Name = "Lable_phase";
                Combobox_phase.IsEditable = true;
                Combobox_phase.IsReadOnly = false;

                // The clear images are created here, so every field has its image before any
                // rendering is done.
                CreateImageControlsForClear();

                Combobox_reimbursable = new System.Windows.Controls.ComboBox();
                Combobox_reimbursable.Name = "Combobox_reimbursable";
                Lable_reimbursable = new System.Windows.Controls.Label();
                Lable_reimbursable.Name = "Lable_reimbursable";
                Combobox_reimbursable.IsEditable = true;
                Combobox_reimbursable.IsReadOnly = false;

                // Print type control
                Combobox_printtype = new System.Windows.Controls.ComboBox();
                Combobox_printtype.Name = "Combobox_printtype";
                Lable_printtype = new System.Windows.Controls.Label();
                Lable_printtype.Name = "Lable_printtype";
                Combobox_printtype.IsEditable = true;
                Combobox_printtype.IsReadOnly = false;

                Combobox_comments = new System.Windows.Controls.ComboBox();
                Combobox_comments.Name = "Combobox_comments";
                Lable_comments = new System.Windows.Controls.Label();
                Lable_comments.Name = "Lable_comments";

                ComboBox_customfield = new System.Windows.Controls.ComboBox();
                ComboBox_customfield.Name = "ComboBox_customfield";
                Lable_customfield = new System.Windows.Controls.Label();
                Lable_customfield.Name = "Lable_customfield";

                ComboBox_customfield_e1 = new System.Windows.Controls.ComboBox();
                ComboBox_customfield_e1.Name = "ComboBox_customfield_e1";
                Lable_customfield_e1 = new System.Windows.Controls.Label();
                Lable_customfield_e1.Name = "Lable_customfield_e1";
            }
            catch (Exception ex) {
                LogManager.Trace("MainWindowImpl.CreateControls", ex);
            }

        }

        /// <summary>
        /// Lays out one field row at the labelleft/labeltop cursor: an 80-wide label, then a
        /// 189-wide combo 1 unit to its right, then the clear image 2 units past the combo and 12
        /// units lower. For example, with left 10 and top 0, the label sits at (10,0), the combo at
        /// (91,0) and the image at (282,12), and labeltop becomes 31 (a 28-high row plus a 3-unit
        /// gap). labeltop is passed by ref so that successive calls stack rows downward. If an
        /// exception occurs, labeltop is not advanced, so the next row takes the same slot.
        /// </summary>
        void RenderBillingField(ComboBox cbCtrl, Label lbCtrl, Image imgCtrl, string displayName, ref double labelleft, ref double labeltop) {
            try {
                //Label
                lbCtrl.Width = 80;
                lbCtrl.Height = 28;
                // Style_billinglable and virtual_template must be resources reachable from this
                // window; FindResource throws if they are not, and the catch block below logs
                // that.
                lbCtrl.Style = this.FindResource("Style_billinglable") as Style;
                lbCtrl.Content = displayName;

                //Combobox
                cbCtrl.ItemsPanel = this.FindResource("virtual_template") as ItemsPanelTemplate;
                cbCtrl.Width = 189;
                cbCtrl.Height = 28;
                cbCtrl.IsEditable = true;
                cbCtrl.StaysOpenOnEdit = true; 
                // Each call subscribes these handlers again, so render a given combo only once or
                // its handlers will run more than once.
                cbCtrl.LostFocus += cmbBillingFields_LostFocus;
                cbCtrl.Loaded += cmbBillingFields_Loaded;

                //image
                imgCtrl.Width = 7;
                imgCtrl.Height = 7;

                //Label Position
                Canvas.SetLeft(lbCtrl, labelleft);
                Canvas.SetTop(lbCtrl, labeltop);

                //Combobox Position
                Canvas.SetLeft(cbCtrl, labelleft + lbCtrl.Width + 1);
                Canvas.SetTop(cbCtrl, labeltop);

                //image position
                Canvas.SetLeft(imgCtrl, labelleft + lbCtrl.Width + 1 + cbCtrl.Width + 2);
                Canvas.SetTop(imgCtrl, labeltop + 12);

                //Render Controls
                Canvas_billingfieldsContainer.Children.Add(lbCtrl);
                Canvas_billingfieldsContainer.Children.Add(cbCtrl);
                Canvas_billingfieldsContainer.Children.Add(imgCtrl);

                //increment the top position for the next render..
                labeltop = labeltop + 31;
            }
            catch (Exception ex) {
                LogManager.Trace("MainWIndwoImpl.RenderBillingField", TraceCategoryType.ERROR, "failed to render item" + displayName);
                LogManager.Trace("MainWIndwoImpl.RenderBillingField", ex);
            }
            Canvas_billingfieldsContainer.Background = Brushes.Red;
        }

        

        /// <summary>
        /// By the time a combo is loaded its template has been applied, so PART_EditableTextBox can
        /// be found and given the open-on-type KeyDown handler. For the project and phase combos,
        /// the text boxes are cached for the clear handler, and their default foreground is saved
        /// in Brush_default_projectphase. The phase combo only stores its brush if the project
        /// combo has not already done so, so whichever loads first supplies the shared default.
        /// </summary>
        void cmbBillingFields_Loaded(object sender, RoutedEventArgs e) {
            var textbox = (System.Windows.Controls.TextBox)((System.Windows.Controls.ComboBox)sender).Template.FindName("PART_EditableTextBox", (System.Windows.Controls.ComboBox)sender);
            if (textbox != null) {
                textbox.KeyDown += TxtBox_KeyDown;
            }

            var combo = (System.Windows.Controls.ComboBox)sender;

            // Save of default foreground color used.
            if (combo == ComboBox_project) {
                TextBox_Project_ComboBox = (System.Windows.Controls.TextBox)combo.Template.FindName("PART_EditableTextBox", combo);
                if (TextBox_Project_ComboBox != null) {
                    Brush_default_projectphase = TextBox_Project_ComboBox.Foreground;
                }
            }

            if (combo == Combobox_phase) {
                TextBox_Phase_CombobBox = (System.Windows.Controls.TextBox)combo.Template.FindName("PART_EditableTextBox", combo);
                if (TextBox_Phase_CombobBox != null && Brush_default_projectphase == null) {
                    Brush_default_projectphase = TextBox_Phase_CombobBox.Foreground;
                }
            }
        }

        /// <summary>
        /// Attached to KeyUp rather than KeyDown, so the text box already contains the key just
        /// typed. Only a text-box sender is handled; its owning combo is found through
        /// TemplatedParent and opened if it has items.
        /// </summary>
        void TxtBox_KeyDownDepartment(object sender, System.Windows.Input.KeyEventArgs e) {
            var textbox = (sender as System.Windows.Controls.TextBox);
            ComboBox combobox = (sender as ComboBox);

            if (textbox != null) {
                combobox = (ComboBox)textbox.TemplatedParent;
            }
            else {
                return;
            }

            if (combobox != null && !combobox.IsDropDownOpen) {
                if (combobox.HasItems) {
                    combobox.IsDropDownOpen = true;
                }
            }

            // Filters Combobox_departmentfilter's own items by case-insensitive substring. Empty
            // text shows every item. For example, "fin" keeps "Finance" and "Refinery" visible and
            // collapses "Sales". The filter sets each DepartmentDisplay.IsVisible instead of
            // changing the item list.
            var fuilteritems = Combobox_departmentfilter.ItemsSource;
            if (fuilteritems != null) {
                foreach (DepartmentDisplay items in ((System.Collections.IList)fuilteritems)) {
                    if (textbox.Text.Length == 0) {
                        items.IsVisible = Visibility.Visible;
                    }
                    else if (items.Name.IndexOf(textbox.Text, StringComparison.OrdinalIgnoreCase) == -1) {
                        items.IsVisible = Visibility.Collapsed;
                    }
                    else {
                        items.IsVisible = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Hooks the filter onto the department combo's editable text box. The combo is read from
        /// the field rather than from the arguments, so this handler also works when called
        /// directly with null arguments.
        /// </summary>
        void Combobox_departmentfilter_Loaded(object sender, RoutedEventArgs e) {
            var textbox = (System.Windows.Controls.TextBox)Combobox_departmentfilter.Template.FindName("PART_EditableTextBox", Combobox_departmentfilter);
            if (textbox != null) {
                textbox.KeyUp += TxtBox_KeyDownDepartment;
            }

        }
        /// <summary>
        /// Reruns the Loaded hookup with null arguments whenever the combo gains keyboard focus.
        /// Each run adds another KeyUp subscription; running the filter twice gives the same
        /// visibility, so the result is the same.
        /// </summary>
        void Combobox_departmentfilter_GotKBDFocus(object sender, KeyboardFocusChangedEventArgs e) {
            Combobox_departmentfilter_Loaded(null, null);
        }
        void Combobox_departmentfilter_LostFocus(object sender, RoutedEventArgs e) {
        }

        /// <summary>
        /// Opens a billing combo's drop-down on the first key press while it is closed, so matches
        /// show as the user types. A combo with no items stays closed. The sender is always the
        /// editable text box wired in cmbBillingFields_Loaded, so its TemplatedParent is the combo.
        /// </summary>
        void TxtBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e) {
            var textbox = (System.Windows.Controls.TextBox)sender;
            ComboBox combobox = (ComboBox)textbox.TemplatedParent;

            if (combobox != null && !combobox.IsDropDownOpen) {
                if (combobox.HasItems) {
                    combobox.IsDropDownOpen = true;
                }
            }
        }
    }
}
