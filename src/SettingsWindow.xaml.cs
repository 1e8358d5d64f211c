/*
 * A settings dialog that keeps the application's shared static Globals in step with its controls
 * and changes the owning main window directly. Window_Loaded copies Globals into the checkboxes
 * and numeric inputs. Each change handler writes its value back to Globals at once, and some also
 * restyle the main window's canvas or toolbar. Save_params_Click copies the current control values
 * into a PelvaFenParams object and serializes it to a config file. Closing rebuilds the shared
 * context menu only when the special-character text was edited.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Win32;
using PelvaFen.Translations;
using PelvaFen.Code.XmlElements;
using PelvaFen.MainWindowCode;

namespace PelvaFen
{
    /// <summary>
    /// Lógica de interacción para SettingsWindow.xaml
    /// </summary>
    public partial class SettingsWindow : Window
    {
        //Class variables ***

        //MainWindow
        private MainWindow mainWindow;

        //Class Common methods ***

        private void checkBox_textbox_outlines_Checked(object sender, RoutedEventArgs e)
        {
            // One handler covers both states by branching on IsChecked. When outlines are off, the
            // TextBox style is swapped to the TextBoxPrint resource. When they are on, it is
            // swapped to TextBoxNormal. The (bool) cast requires IsChecked to be non-null.
            if (!(bool)checkBox_textbox_outlines.IsChecked)
            {
                // The resource is keyed by type, so it acts as the implicit style for every
                // TextBox inside EL_Canvas. Remove must come first because ResourceDictionary.Add
                // throws when the key already exists.
                mainWindow.EL_Canvas.Resources.Remove(typeof(TextBox));
                mainWindow.EL_Canvas.Resources.Add(
                    typeof(TextBox),
                    Application.Current.FindResource("TextBoxPrint")
                );

                // Recording the state in Globals lets Window_Loaded show the same checkbox state
                // the next time the dialog opens.
                Globals.elpTextboxOutlines = false;
            }
            else
            {
                mainWindow.EL_Canvas.Resources.Remove(typeof(TextBox));
                mainWindow.EL_Canvas.Resources.Add(
                    typeof(TextBox),
                    Application.Current.FindResource("TextBoxNormal")
                );
                Globals.elpTextboxOutlines = true;
            }
        }

        private void checkBox_where_add_Checked(object sender, RoutedEventArgs e)
        {
            // This is read elsewhere to decide where new labels are placed. The cast assumes a
            // two-state checkbox.
            Globals.add_labels_on_end_of_list = (bool)checkBox_where_add.IsChecked;
        }

        private void checkBox_toolbar_lock_Checked(object sender, RoutedEventArgs e)
        {
            // The lifted `!` applies to the nullable IsChecked. Checked gives !true == true, which
            // is false, so the button is disabled. Unchecked gives true, so it is enabled. Null
            // stays null, and null == true is false, so the button is disabled. Each Left/Right
            // button of toolbars A (four panels) and B (five panels) follows the same rule.
            mainWindow.AALeft.IsEnabled = !checkBox_toolbar_lock.IsChecked == true;
            mainWindow.AARight.IsEnabled = !checkBox_toolbar_lock.IsChecked == true;
            mainWindow.ABLeft.IsEnabled = !checkBox_toolbar_lock.IsChecked == true;
            mainWindow.ABRight.IsEnabled = !checkBox_toolbar_lock.IsChecked == true;
            mainWindow.ACLeft.IsEnabled = !checkBox_toolbar_lock.IsChecked == true;
            mainWindow.ACRight.IsEnabled = !checkBox_toolbar_lock.IsChecked == true;
            mainWindow.ADLeft.IsEnabled = !checkBox_toolbar_lock.IsChecked == true;
            mainWindow.ADRight.IsEnabled = !checkBox_toolbar_lock.IsChecked == true;

            mainWindow.BALeft.IsEnabled = !checkBox_toolbar_lock.IsChecked == true;
            mainWindow.BARight.IsEnabled = !checkBox_toolbar_lock.IsChecked == true;
            mainWindow.BBLeft.IsEnabled = !checkBox_toolbar_lock.IsChecked == true;
            mainWindow.BBRight.IsEnabled = !checkBox_toolbar_lock.IsChecked == true;
            mainWindow.BCLeft.IsEnabled = !checkBox_toolbar_lock.IsChecked == true;
            mainWindow.BCRight.IsEnabled = !checkBox_toolbar_lock.IsChecked == true;
            mainWindow.BDLeft.IsEnabled = !checkBox_toolbar_lock.IsChecked == true;
            mainWindow.BDRight.IsEnabled = !checkBox_toolbar_lock.IsChecked == true;
            mainWindow.BELeft.IsEnabled = !checkBox_toolbar_lock.IsChecked == true;
            mainWindow.BERight.IsEnabled = !checkBox_toolbar_lock.IsChecked == true;

            // This uses the same condition as the IsEnabled lines, so the label colours always
            // agree with whether the arrow buttons are enabled. This branch is the unlocked state.
            if (!checkBox_toolbar_lock.IsChecked == true) 
            {
                mainWindow.AALabel.Background = (Brush)Application.Current.Resources["toolbarUnlockBackgroundBrush"];
                mainWindow.ABLabel.Background = (Brush)Application.Current.Resources["toolbarUnlockBackgroundBrush"];
                mainWindow.ACLabel.Background = (Brush)Application.Current.Resources["toolbarUnlockBackgroundBrush"];
                mainWindow.ADLabel.Background = (Brush)Application.Current.Resources["toolbarUnlockBackgroundBrush"];

                mainWindow.BALabel.Background = (Brush)Application.Current.Resources["toolbarUnlockBackgroundBrush"];
                mainWindow.BBLabel.Background = (Brush)Application.Current.Resources["toolbarUnlockBackgroundBrush"];
                mainWindow.BCLabel.Background = (Brush)Application.Current.Resources["toolbarUnlockBackgroundBrush"];
                mainWindow.BDLabel.Background = (Brush)Application.Current.Resources["toolbarUnlockBackgroundBrush"];
                mainWindow.BELabel.Background = (Brush)Application.Current.Resources["toolbarUnlockBackgroundBrush"];

                mainWindow.AALabel.Foreground = (Brush)Application.Current.Resources["toolbarUnlockForegroundBrush"];
                mainWindow.ABLabel.Foreground = (Brush)Application.Current.Resources["toolbarUnlockForegroundBrush"];
                mainWindow.ACLabel.Foreground = (Brush)Application.Current.Resources["toolbarUnlockForegroundBrush"];
                mainWindow.ADLabel.Foreground = (Brush)Application.Current.Resources["toolbarUnlockForegroundBrush"];

                mainWindow.BALabel.Foreground = (Brush)Application.Current.Resources["toolbarUnlockForegroundBrush"];
                mainWindow.BBLabel.Foreground = (Brush)Application.Current.Resources["toolbarUnlockForegroundBrush"];
                mainWindow.BCLabel.Foreground = (Brush)Application.Current.Resources["toolbarUnlockForegroundBrush"];
                mainWindow.BDLabel.Foreground = (Brush)Application.Current.Resources["toolbarUnlockForegroundBrush"];
                mainWindow.BELabel.Foreground = (Brush)Application.Current.Resources["toolbarUnlockForegroundBrush"];
            }
            else
            {
                // Locked or indeterminate state: labels take the lock brushes from application
                // resources. The cast throws if a key resolves to something other than a Brush.
                mainWindow.AALabel.Background = (Brush)Application.Current.Resources["toolbarLockBackgroundBrush"];
                mainWindow.ABLabel.Background = (Brush)Application.Current.Resources["toolbarLockBackgroundBrush"];
                mainWindow.ACLabel.Background = (Brush)Application.Current.Resources["toolbarLockBackgroundBrush"];
                mainWindow.ADLabel.Background = (Brush)Application.Current.Resources["toolbarLockBackgroundBrush"];

                mainWindow.BALabel.Background = (Brush)Application.Current.Resources["toolbarLockBackgroundBrush"];
                mainWindow.BBLabel.Background = (Brush)Application.Current.Resources["toolbarLockBackgroundBrush"];
                mainWindow.BCLabel.Background = (Brush)Application.Current.Resources["toolbarLockBackgroundBrush"];
                mainWindow.BDLabel.Background = (Brush)Application.Current.Resources["toolbarLockBackgroundBrush"];
                mainWindow.BELabel.Background = (Brush)Application.Current.Resources["toolbarLockBackgroundBrush"];

                mainWindow.AALabel.Foreground = (Brush)Application.Current.Resources["toolbarLockForegroundBrush"];
                mainWindow.ABLabel.Foreground = (Brush)Application.Current.Resources["toolbarLockForegroundBrush"];
                mainWindow.ACLabel.Foreground = (Brush)Application.Current.Resources["toolbarLockForegroundBrush"];
                mainWindow.ADLabel.Foreground = (Brush)Application.Current.Resources["toolbarLockForegroundBrush"];

                mainWindow.BALabel.Foreground = (Brush)Application.Current.Resources["toolbarLockForegroundBrush"];
                mainWindow.BBLabel.Foreground = (Brush)Application.Current.Resources["toolbarLockForegroundBrush"];
                mainWindow.BCLabel.Foreground = (Brush)Application.Current.Resources["toolbarLockForegroundBrush"];
                mainWindow.BDLabel.Foreground = (Brush)Application.Current.Resources["toolbarLockForegroundBrush"];
                mainWindow.BELabel.Foreground = (Brush)Application.Current.Resources["toolbarLockForegroundBrush"];

            }

            // Stored as `== true`, so an indeterminate checkbox is saved as unlocked (false).
            // However, the buttons above treat that same state as locked.
            Globals.elpToolBarLock = checkBox_toolbar_lock.IsChecked == true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            checkBox_textbox_outlines.IsChecked = Globals.elpTextboxOutlines;
            checkBox_where_add.IsChecked = Globals.add_labels_on_end_of_list;
            checkBox_toolbar_save.IsChecked = Globals.elpSaveToolbar;
            checkBox_toolbar_lock.IsChecked = Globals.elpToolBarLock;
            checkBox_toolbar_save.IsChecked = Globals.elpSaveToolbar;
            StartZoomLevel.Text = Globals.elpZoomLevel.ToString();
            StartPrintPreviewZoom.Text = Globals.elpPrintZoomLevel.ToString();
            CalibrateRuler.Text = Globals.RulerScaling.ToString();
            QuietZoneTop.Text = Globals.TopMarginQuietZone.ToString();
            QuietZoneLeft.Text = Globals.LeftMarginQuietZone.ToString();
            QuietZoneRight.Text = Globals.RightMarginQuietZone.ToString();
            QuietZoneBottom.Text = Globals.BottomMarginQuietZone.ToString();
            specialChars.Text = Globals.specialchars;
        }

        private void Restore_toolbar_Click(object sender, RoutedEventArgs e)
        {
            // The default layout is "ABCD" for toolbar A and "ABCDE" for toolbar B. Concatenated,
            // they are compared against "ABCDABCDE", so the confirmation is skipped when nothing
            // would change.
            if (Globals.TBA_PanelOrder + Globals.TBB_PanelOrder == "ABCDABCDE")
                MessageBox.Show("The current toolbar layout is the same as the default !", GeneralStrings.ApplicationName, MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);
            else
            {
                MessageBoxResult res = MessageBox.Show("Are you sure you want to restore the default toolbar layout?", GeneralStrings.ApplicationName,
                    MessageBoxButton.YesNo, MessageBoxImage.Exclamation);

                if (res == MessageBoxResult.Yes)
                {
                    // Both orders are reset before both redraws, because each DrawPanels call lays
                    // out its toolbar from the matching Globals order string.
                    Globals.TBA_PanelOrder = "ABCD"; Globals.TBB_PanelOrder = "ABCDE";
                    mainWindow.DrawPanelsA(); mainWindow.DrawPanelsB();
                }
            }
        }

        private void Save_params_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult res = MessageBox.Show("Do you want to save current settings as default ?", GeneralStrings.ApplicationName,
                        MessageBoxButton.YesNo, MessageBoxImage.Question);

            // The box offers only Yes and No, so any answer but No falls through to saving.
            // Closing the box returns No here.
            if (res == MessageBoxResult.No) return;

            PelvaFenParams pelvaFenParams = new PelvaFenParams();
            // Convert.ToBoolean on a boxed null returns false, so an indeterminate checkbox is
            // saved as false.
            pelvaFenParams.TextboxOutlines = Convert.ToBoolean(checkBox_textbox_outlines.IsChecked);
            pelvaFenParams.WhereAdd = Convert.ToBoolean(checkBox_where_add.IsChecked);
            pelvaFenParams.SaveToolbar = Convert.ToBoolean(checkBox_toolbar_save.IsChecked);
            pelvaFenParams.ToolBarLock = Convert.ToBoolean(checkBox_toolbar_lock.IsChecked);

            // When toolbar saving is off, the default orders "ABCD"/"ABCDE" are written instead.
            // The next load therefore starts from the default layout rather than the current
            // arrangement.
            if (pelvaFenParams.SaveToolbar)
            {
                pelvaFenParams.ToolBarAOrder = Globals.TBA_PanelOrder;
                pelvaFenParams.ToolBarBOrder = Globals.TBB_PanelOrder;
            }
            else
            {
                pelvaFenParams.ToolBarAOrder = "ABCD";
                pelvaFenParams.ToolBarBOrder = "ABCDE";
            }

            pelvaFenParams.ZoomLevel = Convert.ToDouble(StartZoomLevel.Text);
            pelvaFenParams.PrintZoomLevel = Convert.ToDouble(StartPrintPreviewZoom.Text);
            pelvaFenParams.RulerCorrection = Convert.ToDouble(CalibrateRuler.Text);
            pelvaFenParams.SpecialChars = specialChars.Text;

            pelvaFenParams.TopMarginQuietZone = Convert.ToDouble(QuietZoneTop.Text);
            pelvaFenParams.LeftMarginQuietZone = Convert.ToDouble(QuietZoneLeft.Text);
            pelvaFenParams.RightMarginQuietZone = Convert.ToDouble(QuietZoneRight.Text);
            pelvaFenParams.BottomMarginQuietZone = Convert.ToDouble(QuietZoneBottom.Text);

            // Combines to baseDir\Config\pelvafen.cfg; for example, a baseDir of C:\App gives
            // C:\App\Config\pelvafen.cfg. The Config folder is not created here.
            string path = System.IO.Path.Combine(Globals.baseDir, "Config", "pelvafen.cfg");

            //XMLSerializer
            Utils.Serialize<PelvaFenParams>(pelvaFenParams, path);
        }

        /// <summary>
        /// The control's Value is nullable; GetValueOrDefault turns a cleared field into 0.
        /// </summary>
        private void StartZoomLevel_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            //Control IsInitialized property
            if (!IsInitialized) return;

            Globals.elpZoomLevel = StartZoomLevel.Value.GetValueOrDefault();
        }

        /// <summary>
        /// Unlike the other checkboxes, this one uses separate Checked and Unchecked handlers, each
        /// storing a fixed value.
        /// </summary>
        private void checkBox_toolbar_save_Checked(object sender, RoutedEventArgs e)
        {
            Globals.elpSaveToolbar = true;
        }

        private void checkBox_toolbar_save_Unchecked(object sender, RoutedEventArgs e)
        {
            Globals.elpSaveToolbar = false;
        }

        /// <summary>
        /// Edits to specialChars are not applied live; they take effect only here, when the window
        /// closes.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //Update context menu
            if (specialChars.Text != Globals.specialchars)
            {
                // The menu is cleared first so the default and extension items are not appended a
                // second time to the existing ones. The rebuild then adds the default items,
                // followed by the items built from the new special-character text.
                Globals.el_ContextMenu.Items.Clear();
                ELContextMenu.MakeDefaultContextMenu();
                ELContextMenu.CreateExtensionContextMenu(specialChars.Text);
                // Globals is updated last. Until this point it holds the old text that the
                // comparison above relied on, and the next comparison will use the new value.
                Globals.specialchars = specialChars.Text;
            }
        }

        private void StartPrintPreviewZoom_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            //Control IsInitialized property
            if (!IsInitialized) return;

            // Same pattern as StartZoomLevel: skip writes during XAML load, and store 0 when the
            // field is empty.
            Globals.elpPrintZoomLevel = StartPrintPreviewZoom.Value.GetValueOrDefault();
        }

        private void QuietZoneTop_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            //Control IsInitialized property
            if (!IsInitialized) return;

            // The four quiet-zone margins are written to Globals straight away, each with the same
            // load guard and null-to-0 fallback.
            Globals.TopMarginQuietZone = QuietZoneTop.Value.GetValueOrDefault();
        }

        private void QuietZoneLeft_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            //Control IsInitialized property
            if (!IsInitialized) return;

            Globals.LeftMarginQuietZone = QuietZoneLeft.Value.GetValueOrDefault();
        }

        private void QuietZoneRight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            //Control IsInitialized property
            if (!IsInitialized) return;

            Globals.RightMarginQuietZone = QuietZoneRight.Value.GetValueOrDefault();
        }

        private void QuietZoneBottom_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            //Control IsInitialized property
            if (!IsInitialized) return;

            Globals.BottomMarginQuietZone = QuietZoneBottom.Value.GetValueOrDefault();
        }

        #region Constructors

        /// <summary>
        /// Requires the owning main window, because the handlers restyle its canvas, toolbar and
        /// rulers.
        /// </summary>
        public SettingsWindow(MainWindow mainWindow)
        {
            // mainWindow is stored before InitializeComponent, so any handler raised while the
            // XAML loads can already reach it. Setting DataContext to the window itself lets XAML
            // bindings target its own properties, such as RulerScaling.
            this.mainWindow = mainWindow;

            //Load InitializeComponent
            InitializeComponent();

            //Assign the window itself to the DataContext
            this.DataContext = this;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The value is kept in Globals, not in a field. The setter also asks the main window to
        /// recalculate its rulers, so a changed calibration shows at once.
        /// </summary>
        public double RulerScaling {
            set { 
                Globals.RulerScaling = value; 
                mainWindow.RecalculateRulers(); 
            }
            get { return Globals.RulerScaling; }
        }

        #endregion
    }
}
