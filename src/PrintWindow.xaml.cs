/*
 * Runs a print setup window: it fills the paper, orientation, template and saved-settings lists
 * from the base directory's Templates and Config folders, loads a saved parameter set into the
 * controls, and redraws a page preview whenever a setting changes. Control events go through
 * DrawPagePreview, which sizes the page rectangle and margin guide lines in millimetre units and
 * then hands drawing to a PreviewImpl built around this window. Several choices are also copied
 * into static Globals fields, so they are visible outside this window. Printing packs paper size
 * and orientation into PrintArgs and passes the window itself to PrintingImpl, where public
 * members such as getOption and setupPrintProperties are reachable. Nothing is drawn until
 * Window_Loaded sets loaded, so change events raised while the lists are still being filled are
 * ignored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.IO;
using System.Windows.Media;
using PelvaFen.Code;
using PelvaFen.Code.XmlElements;
using PelvaFen.Translations;
using Path = System.IO.Path;

namespace PelvaFen
{
    public partial class PrintWindow : Window, IPrintGUI
    {
        MainWindow mainWindow = null;
        /// <summary>
        /// Preview helper that gets this window at construction; preview drawing and the four
        /// preview buttons go through it.
        /// </summary>
        PreviewImpl previewImpl = null;
        /// <summary>
        /// Gate for DrawPagePreview; false until Window_Loaded has filled the paper and settings
        /// lists, so selection and value events raised during start-up do not try to draw against
        /// half-filled controls.
        /// </summary>
        bool loaded = false;

        public PrintWindow(MainWindow mainWindow)
        {
            this.mainWindow = mainWindow;
            this.previewImpl = new PreviewImpl(this);
            InitializeComponent();
			this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            // The preview zoom is read from Globals once, here, and applied as a layout scale on
            // the preview area; it is not recomputed later in this window.
            this.previewArea.LayoutTransform = new ScaleTransform(Globals.elpPrintZoomLevel / 100, Globals.elpPrintZoomLevel / 100);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Each paper name added here must match a case label in getPreviewPaperWidthHeight
            // exactly, or the preview page gets a size of 0 by 0.
            prn_PaperSizesList.Items.Add("A3");
            prn_PaperSizesList.Items.Add("A4");
            prn_PaperSizesList.Items.Add("A5");
            prn_PaperSizesList.Items.Add("A6");
            prn_PaperSizesList.Items.Add("B4 (JIS)");
            prn_PaperSizesList.Items.Add("B5 (JIS)");
            prn_PaperSizesList.Items.Add("B6 (JIS)");
            prn_PaperSizesList.Items.Add("Hagaki");
            prn_PaperSizesList.Items.Add("Half Letter");
            prn_PaperSizesList.Items.Add("Legal");
            prn_PaperSizesList.Items.Add("Letter");
            prn_PaperSizesList.SelectedValue = "A4";
            prn_PaperOrientation.Items.Add("Portrait");
            prn_PaperOrientation.Items.Add("Landscape");
            prn_PaperOrientation.SelectedValue = "Portrait";
            // The template and config folders are resolved from the base directory, like the
            // files loaded and saved below.
            // Directory.GetFiles throws if either folder does not exist.
            string[] fileList = Directory.GetFiles(Path.Combine(Globals.baseDir, "Templates"), "*.ELT");
            foreach (string file in fileList)
            {
                string fileName = Path.GetFileNameWithoutExtension(file);
                // Template names are listed without the .ELT extension; the chosen name is later
                // stored as SpecialTemplateName in a PrintParams.
                special_template_name.Items.Add(fileName);
            }
            string[] configList = Directory.GetFiles(Path.Combine(Globals.baseDir, "Config"), "*.cfg");
            foreach (string file in configList)
            {
                string fileName = Path.GetFileNameWithoutExtension(file);
                // The "pelvafen" config is reserved and never offered as a named setting. The
                // comparison here is case-sensitive.
                if (fileName != "pelvafen")
                    Settings_list.Items.Add(fileName);
            }
            // If "Default" is listed, selecting it raises Settings_list_SelectionChanged, which
            // loads Default.cfg while loaded is still false, so its closing DrawPagePreview does
            // nothing; the block below then applies Default.cfg again with drawing enabled.
            Settings_list.SelectedItem = "Default";
            this.loaded = true;

            // When Default.cfg is missing, the defaults of a new PrintParams are applied instead.
            PrintParams pp = new PrintParams();
            string fName = Path.Combine(Globals.baseDir, "Config", "Default.cfg");
            if (File.Exists(fName))
                Utils.Deserialize<PrintParams>(fName, out pp);
            // Setting the controls raises their own change handlers; bypass is on while they are
            // filled, and the single DrawPagePreview at the end draws with all loaded values in
            // place.
            this.previewImpl.setBypassEvents(true);
            this.prn_PaperSizesList.SelectedItem = pp.PaperSize;
            this.prn_PaperOrientation.SelectedItem = pp.PageOrientation;
            this.myLeftMargin.Value = pp.PageLeftMargin;
            this.myTopMargin.Value = pp.PageTopMargin;
            this.myRightMargin.Value = pp.PageRightMargin;
            this.myBottomMargin.Value = pp.PageBottomMargin;
            this.myLabelRightMargin.Value = pp.LabelRightMargin;
            this.myLabelBottomMargin.Value = pp.LabelBottomMargin;
            this.line_break.IsChecked = pp.LineBreak;
            this.special_template.IsChecked = pp.SpecialTemplate;
            this.special_template_name.SelectedValue = pp.SpecialTemplateName;
            this.special_template_name.IsEnabled = pp.SpecialTemplate;
            this.special_template_name.SelectedValue = pp.SpecialTemplateName;
            // Assigned directly because WPF raises Checked, Unchecked and SelectionChanged only
            // when a value actually changes, so the handlers alone would not update Globals when a
            // loaded value equals the current one.
            Globals.line_break = pp.LineBreak;
            Globals.special_template = pp.SpecialTemplate;
            Globals.special_template_name = pp.SpecialTemplateName;
            this.previewImpl.setBypassEvents(false);
            // Rendering options are not part of PrintParams, so they go back to their fixed
            // defaults after every settings load.
            initRenderingOptions();
            DrawPagePreview();
        }

        private void initRenderingOptions()
        {
            // Cleared first because this also runs on each settings load, and adding again would
            // duplicate the three choices.
            cbBitmapScalingMode.Items.Clear();
            cbBitmapScalingMode.Items.Add("NearestNeighbor");
            cbBitmapScalingMode.Items.Add("LowQuality");
            cbBitmapScalingMode.Items.Add("HighQuality");
            cbBitmapScalingMode.SelectedValue = "HighQuality";
            chUseLayoutRounding.IsChecked = false;
            chVisualBrush.IsChecked = false;
            // Checking the XPS box raises ch_XPS_Checked only when it was unchecked, which is what
            // sets Globals.ch_xps to true.
            ch_XPS.IsChecked = true;
        }

        /// <summary>
        /// Public so that code given this window can set the preview caption, place added elements
        /// and reach the page rectangle; addToGrid puts elements in the same preview area that the
        /// zoom transform scales.
        /// </summary>
        public void setPreviewLabelContent(string arg)
        {
            this.previewLabel.Content = arg;
        }

        public Rectangle getPagePreview()
        {
            return this.PagePreview;
        }

        public void addToGrid(UIElement elem)
        {
            this.previewArea.Children.Add(elem);
        }
        
        /// <summary>
        /// Returns values of mixed types: the four page margins as the spin boxes' raw text, the
        /// two label margins as double, and the rendering flags as bool or BitmapScalingMode, so
        /// callers must convert by option.
        /// </summary>
        public object getOption(PrintShared.PrintOptionEnum _enum)
        {
            switch (_enum)
            {
                case PrintShared.PrintOptionEnum.Arrange_Rect_Margin_Top:
                    return this.myTopMargin.Text;
                case PrintShared.PrintOptionEnum.Arrange_Rect_Margin_Left:
                    return this.myLeftMargin.Text;
                case PrintShared.PrintOptionEnum.Arrange_Rect_Margin_Right:
                    return this.myRightMargin.Text;
                case PrintShared.PrintOptionEnum.Arrange_Rect_Margin_Bottom:
                    return this.myBottomMargin.Text;
                case PrintShared.PrintOptionEnum.UseLayoutRounding:
                    return this.chUseLayoutRounding.IsChecked.Value;
                case PrintShared.PrintOptionEnum.BitmapScalingMode:
                    // Any value other than the three added in initRenderingOptions yields null, and
                    // the caller must handle that.
                    if (this.cbBitmapScalingMode.SelectedValue.Equals("NearestNeighbor"))
                        return BitmapScalingMode.NearestNeighbor;
                    else if (this.cbBitmapScalingMode.SelectedValue.Equals("LowQuality"))
                        return BitmapScalingMode.LowQuality;
                    else if (this.cbBitmapScalingMode.SelectedValue.Equals("HighQuality"))
                        return BitmapScalingMode.HighQuality;
                    else return null;
                case PrintShared.PrintOptionEnum.VisualBrush:
                    return chVisualBrush.IsChecked.Value;
                case PrintShared.PrintOptionEnum.Label_Margin_Right:
                    return Convert.ToDouble(this.myLabelRightMargin.Value);
                case PrintShared.PrintOptionEnum.Label_Margin_Bottom:
                    return Convert.ToDouble(this.myLabelBottomMargin.Value);
                default:
                    // Any enum value without a case here throws, so a newly added option needs a
                    // case before it is requested.
                    throw new NotImplementedException(_enum.ToString());
            }
        }

        private void printBtn_Click(object sender, RoutedEventArgs e)
        {
            PrintingImpl.PrintArgs printArgs = new PrintingImpl.PrintArgs();
            printArgs.paperOrientation = (string) this.prn_PaperOrientation.SelectedValue;
            printArgs.paperSize = (string)this.prn_PaperSizesList.SelectedValue;
            // The preview size is sent in millimetres, already swapped for landscape.
            printArgs.previewPaperWidthHeight = this.getPreviewPaperWidthHeight();
            PrintingImpl.print(this, printArgs);
        }

        /// <summary>
        /// Gives the selected paper's width and height in millimetres, for example A4 gives {210,
        /// 297}. A name with no case leaves {0, 0}.
        /// </summary>
        public double[] getPreviewPaperWidthHeight()
        {
            double[] ret = new double[] { 0.0, 0.0 };
            String paperSize = (String)this.prn_PaperSizesList.SelectedItem;
            switch (paperSize)
            {
                case "Letter":
                    ret[0] = 215.9;
                    ret[1] = 279.4;
                    break;
                case "Half Letter":
                    ret[0] = 139.7;
                    ret[1] = 215.9;
                    break;
                case "Legal":
                    ret[0] = 215.9;
                    ret[1] = 355.6;
                    break;
                case "A3":
                    ret[0] = 297;
                    ret[1] = 420;
                    break;
                case "A4":
                    ret[0] = 210;
                    ret[1] = 297;
                    break;
                case "A5":
                    ret[0] = 148;
                    ret[1] = 210;
                    break;
                case "A6":
                    ret[0] = 105;
                    ret[1] = 148;
                    break;
                case "B4 (JIS)":
                    ret[0] = 257;
                    ret[1] = 364;
                    break;
                case "B5 (JIS)":
                    ret[0] = 182;
                    ret[1] = 257;
                    break;
                case "B6 (JIS)":
                    ret[0] = 128;
                    ret[1] = 182;
                    break;
                case "Hagaki":
                    ret[0] = 100;
                    ret[1] = 148;
                    break;
            }
            // Any orientation other than "Portrait", including no selection, swaps the pair, so A4
            // landscape becomes {297, 210}.
            if ((String)this.prn_PaperOrientation.SelectedItem != "Portrait")
            {
                double swap = ret[0];
                ret[0] = ret[1];
                ret[1] = swap;
            }
            return ret;
        }

        /// <summary>
        /// The reload flag is passed straight to previewImpl.draw_preview; every caller in this
        /// window uses the default of true.
        /// </summary>
        private void DrawPagePreview(bool reload= true)
        {
            if (!this.loaded) return;
            this.preparePageAndLabels();
            this.previewImpl.draw_preview(reload);
        }

        /// <summary>
        /// Sizes the page rectangle with the millimetre numbers as layout units, so a 210 mm width
        /// becomes 210 units before the preview zoom. Each margin guide line is then placed from
        /// the page rectangle's own margin offset.
        /// </summary>
        private void preparePageAndLabels()
        {
            if ((string)this.prn_PaperOrientation.SelectedItem == "Portrait")
            {
                this.PagePreview.Width = getPreviewPaperWidthHeight()[0];
                this.PagePreview.Height = getPreviewPaperWidthHeight()[1];
            }
            else
            {
                this.PagePreview.Width = getPreviewPaperWidthHeight()[0];
                this.PagePreview.Height = getPreviewPaperWidthHeight()[1];
            }
            // The size captions are formatted with the current culture, so the decimal separator
            // follows the user's locale, for example "215,9 mm" under a comma locale.
            this.HorizontalLabel.Content = PagePreview.Width.ToString(System.Globalization.CultureInfo.CurrentCulture) + " mm";
            this.VerticalLabel.Content = PagePreview.Height.ToString(System.Globalization.CultureInfo.CurrentCulture) + " mm";
            this.HorizontalLine.Width = PagePreview.Width;
            this.HorizontalLabel.Width = PagePreview.Width;
            this.TopMarginLine.Width = this.HorizontalLine.Width;
            this.TopMarginLine.Margin = new Thickness(PagePreview.Margin.Left, PagePreview.Margin.Top + Convert.ToDouble(myTopMargin.Value), 0, 0);
            this.BottomMarginLine.Width = this.HorizontalLine.Width;
            // The bottom guide sits at the page top plus height minus the bottom margin; for A4
            // portrait with a 5 mm margin that is 292 units below the page's top edge.
            this.BottomMarginLine.Margin = new Thickness(PagePreview.Margin.Left, PagePreview.Margin.Top + PagePreview.Height - Convert.ToDouble(myBottomMargin.Value), 0, 0);
            this.LeftMarginLine.Height = PagePreview.Height;
            this.LeftMarginLine.Margin = new Thickness(PagePreview.Margin.Left + Convert.ToDouble(myLeftMargin.Value), PagePreview.Margin.Top, 0, 0);
            this.RightMarginLine.Height = PagePreview.Height;
            // In the same way, the right guide sits at page left plus width minus the right
            // margin, for example 210 − 5 = 205 units in from the left edge on A4 portrait.
            this.RightMarginLine.Margin = new Thickness(PagePreview.Margin.Left + PagePreview.Width - Convert.ToDouble(myRightMargin.Value), PagePreview.Margin.Top, 0, 0);
            this.VerticalLine.Height = PagePreview.Height;
            this.VerticalLabel.Margin = new Thickness(10, (this.VerticalLine.Height + 45), 0, 0);
            this.VerticalLabel.Width = this.VerticalLine.Height;
            // The arrows and the vertical caption are placed by fixed offsets plus the current
            // page width or height, so they move with the page edges when the paper size or
            // orientation changes.
            this.prn_RightArrow.Margin = new Thickness(35 + HorizontalLine.Width, 25, 0, 0);
            this.prn_BottomArrow.Margin = new Thickness(22, (38 + this.VerticalLine.Height), 0, 0);
        }



        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void saveAsDefault_Click(object sender, RoutedEventArgs e)
        {
            // The reserved-name check ignores case, while the list filter elsewhere compares
            // case-sensitively.
            if (string.Equals(Settings_filename.Text, "pelvafen", StringComparison.CurrentCultureIgnoreCase))
            {
                MessageBox.Show("The name 'pelvafen' is reserved, please choose another name.");
                return;
            }
            // The typed name is used as is for the file name, with ".cfg" added, and an existing
            // file of that name is written over.
            MessageBoxResult result = MessageBox.Show("Do you want to save current print parameters in file " + Settings_filename.Text +" ?", GeneralStrings.ApplicationName, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                PrintParams pp = new PrintParams();
                pp.PaperSize = Convert.ToString(this.prn_PaperSizesList.SelectedValue);
                pp.PageOrientation = Convert.ToString(this.prn_PaperOrientation.SelectedItem);
                pp.PageLeftMargin = Convert.ToDouble(myLeftMargin.Value);
                pp.PageTopMargin = Convert.ToDouble(myTopMargin.Value);
                pp.PageRightMargin = Convert.ToDouble(myRightMargin.Value);
                pp.PageBottomMargin = Convert.ToDouble(myBottomMargin.Value);
                pp.LabelRightMargin = Convert.ToDouble(myLabelRightMargin.Value);
                pp.LabelBottomMargin = Convert.ToDouble(myLabelBottomMargin.Value);
                pp.LineBreak = Convert.ToBoolean(line_break.IsChecked);
                pp.SpecialTemplate = Convert.ToBoolean(special_template.IsChecked);
                pp.SpecialTemplateName = Convert.ToString(special_template_name.SelectedValue);
                string fName = Path.Combine(Globals.baseDir, "Config", Settings_filename.Text + ".cfg");
                Utils.Serialize<PrintParams>(pp, fName);
                // Clearing the list raises SelectionChanged with no items, which
                // Settings_list_SelectionChanged skips through its count check.
                Settings_list.Items.Clear();
                string[] configList = Directory.GetFiles(Path.Combine(Globals.baseDir, "Config"), "*.cfg");
                foreach (string file in configList)
                {
                    string fileName = Path.GetFileNameWithoutExtension(file);
                    if (fileName != "pelvafen")
                        Settings_list.Items.Add(fileName);
                }
                // Selecting the saved name raises Settings_list_SelectionChanged, which reads back
                // the file just written and reapplies it to the controls.
                if (Settings_list.Items.IndexOf(Settings_filename.Text) >= 0)
                    Settings_list.SelectedItem = Settings_filename.Text;
                else Settings_list.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Builds the printable area in layout units: page size and margins are both scaled by the
        /// same constant, and max_x and max_y are what is left after subtracting the margins.
        /// </summary>
        public PrintShared.PrintProperties setupPrintProperties()
        {
            PrintShared.PrintProperties ret = new PrintShared.PrintProperties();

            // Margins are read as millimetre text from the spin boxes and turned into layout units
            // with the same factor as the page size below.
            ret.left = Convert.ToDouble(getOption(PrintShared.PrintOptionEnum.Arrange_Rect_Margin_Left)) * CONSTS.universal_PointToPrintMilimeter;
            ret.top = Convert.ToDouble(getOption(PrintShared.PrintOptionEnum.Arrange_Rect_Margin_Top)) * CONSTS.universal_PointToPrintMilimeter;
            ret.right = Convert.ToDouble(getOption(PrintShared.PrintOptionEnum.Arrange_Rect_Margin_Right)) * CONSTS.universal_PointToPrintMilimeter;
            ret.bottom = Convert.ToDouble(getOption(PrintShared.PrintOptionEnum.Arrange_Rect_Margin_Bottom)) * CONSTS.universal_PointToPrintMilimeter;

            double[] doubleArray = this.getPreviewPaperWidthHeight();
            // 3.7795275593333 is 96 / 25.4, which turns millimetres into WPF device-independent
            // units at 96 per inch. For portrait A4 this is 210 × 3.7795 ≈ 793.7 wide. With 5 mm
            // side margins (5 × 3.7795 ≈ 18.9 each), max_x ≈ 793.7 − 37.8 = 755.9.
            double pageWidth = doubleArray[0] * CONSTS.universal_PointToPrintMilimeter;
            double pageHeight = doubleArray[1] * CONSTS.universal_PointToPrintMilimeter;
            ret.max_x = pageWidth - ret.left - ret.right;
            // For A4 portrait with 5 mm top and bottom margins: 297 × 3.7795 ≈ 1122.5, minus 2 ×
            // 18.9, gives max_y ≈ 1084.7.
            ret.max_y = pageHeight - ret.top - ret.bottom;
            return ret;
        }

        /** Events */
        private void myLeftMargin_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // An emptied page-margin box is refilled with 5 so that getOption and the guide-line
            // placement always have a number to convert.
            if (this.myLeftMargin.Text == "")
                this.myLeftMargin.Text = "5";
            DrawPagePreview();
        }

        private void myBottomMargin_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.myBottomMargin.Text == "")
                this.myBottomMargin.Text = "5";
            DrawPagePreview();
        }

        private void myTopMargin_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.myTopMargin.Text == "")
                this.myTopMargin.Text = "5";
            DrawPagePreview();
        }

        private void myRightMargin_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.myRightMargin.Text == "")
                this.myRightMargin.Text = "5";
            DrawPagePreview();
        }

        private void myLabelRightMargin_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Label margins fall back to 0 instead of the 5 used for page margins.
            if (this.myLabelRightMargin.Text == "")
                this.myLabelRightMargin.Text = "0";
            DrawPagePreview();
        }

        private void myLabelBottomMargin_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.myLabelBottomMargin.Text == "")
                this.myLabelBottomMargin.Text = "0";
            DrawPagePreview();
        }

        /// <summary>
        /// Orientation and paper size both affect the page rectangle, so each change redraws the
        /// preview. These are ignored until loaded is set.
        /// </summary>
        private void prn_PaperOrientation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DrawPagePreview();
        }

        private void prn_PaperSizesList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DrawPagePreview();
        }

        private void previewMinus_Click(object sender, RoutedEventArgs e)
        {
            this.previewImpl.previewMinus_Click();
        }

        private void previewPlus_Click(object sender, RoutedEventArgs e)
        {
            this.previewImpl.previewPlus_Click();
        }


        private void previewTop_Click(object sender, RoutedEventArgs e)
        {
            this.previewImpl.previewTop_Click();
        }

        private void previewBottom_Click(object sender, RoutedEventArgs e)
        {
            this.previewImpl.previewBottom_Click();
        }

        /// <summary>
        /// The checked and unchecked handlers both read the control's state rather than assume it,
        /// so the Globals value follows the box either way.
        /// </summary>
        private void line_break_Checked(object sender, RoutedEventArgs e)
        {
            Globals.line_break = Convert.ToBoolean(line_break.IsChecked);
            DrawPagePreview();
        }

        private void special_template_Checked(object sender, RoutedEventArgs e)
        {
            // The template name list can be used only while special templates are on; its selected
            // name stays in Globals either way.
            this.special_template_name.IsEnabled = true;
            Globals.special_template = Convert.ToBoolean(special_template.IsChecked);
            DrawPagePreview();
        }

        private void special_template_Unchecked(object sender, RoutedEventArgs e)
        {
            this.special_template_name.IsEnabled = false;
            Globals.special_template = Convert.ToBoolean(special_template.IsChecked);
            DrawPagePreview();
        }

        private void line_break_Unchecked(object sender, RoutedEventArgs e)
        {
            Globals.line_break = Convert.ToBoolean(line_break.IsChecked);
            DrawPagePreview();
        }

        private void special_template_name_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Globals.special_template_name = Convert.ToString(special_template_name.SelectedValue);
            DrawPagePreview();
        }

        /// <summary>
        /// This flag is copied only to Globals and does not trigger a redraw.
        /// </summary>
        private void ch_XPS_Checked(Object sender, RoutedEventArgs e)
        {
            Globals.ch_xps = true;
        }

        private void ch_XPS_Unchecked(Object sender, RoutedEventArgs e)
        {
            Globals.ch_xps = false;
        }

        private void Settings_list_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Guards against the SelectionChanged raised by Items.Clear while the list is rebuilt
            // after a save or delete.
            if (Settings_list.Items.Count > 0)
            {
                // The chosen name also goes into the file name box, so a following save writes to
                // the same file unless the name is edited.
                Settings_filename.Text = Settings_list.SelectedItem.ToString();
                PrintParams pp = new PrintParams();
                String fName = Path.Combine(Globals.baseDir, "Config", Settings_filename.Text + ".cfg");
                if (File.Exists(fName))
                {
                    Utils.Deserialize<PrintParams>(fName, out pp);
                    // The same load sequence as in Window_Loaded: controls are filled with bypass
                    // on, Globals are set directly, rendering options are reset and one redraw
                    // follows.
                    this.previewImpl.setBypassEvents(true);
                    this.prn_PaperSizesList.SelectedItem = pp.PaperSize;
                    this.prn_PaperOrientation.SelectedItem = pp.PageOrientation;
                    this.myLeftMargin.Value = pp.PageLeftMargin;
                    this.myTopMargin.Value = pp.PageTopMargin;
                    this.myRightMargin.Value = pp.PageRightMargin;
                    this.myBottomMargin.Value = pp.PageBottomMargin;
                    this.myLabelRightMargin.Value = pp.LabelRightMargin;
                    this.myLabelBottomMargin.Value = pp.LabelBottomMargin;
                    this.line_break.IsChecked = pp.LineBreak;
                    this.special_template.IsChecked = pp.SpecialTemplate;
                    this.special_template_name.SelectedValue = pp.SpecialTemplateName;
                    this.special_template_name.IsEnabled = pp.SpecialTemplate;
                    this.special_template_name.SelectedValue = pp.SpecialTemplateName;
                    Globals.line_break = pp.LineBreak;
                    Globals.special_template = pp.SpecialTemplate;
                    Globals.special_template_name = pp.SpecialTemplateName;
                    this.previewImpl.setBypassEvents(false);
                    initRenderingOptions();
                    DrawPagePreview();
                }
                else
                    MessageBox.Show("File " + Settings_filename.Text + ".cfg does not exist.", "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Settings_delete_Click(object sender, RoutedEventArgs e)
        {
            // The selection is remembered before the dialog opens so it can be restored if that
            // file survives the deletion.
            string selected = Convert.ToString(Settings_list.SelectedItem);
            DeleteWindow deleteWindow = new DeleteWindow();
            deleteWindow.Title = "Delete settings file";
            deleteWindow.FileDirectory = Path.Combine(Globals.baseDir, "Config");
            deleteWindow.FileFilter = "*.cfg";
            // The dialog only raises FileDeleted; the file itself is removed in
            // LabelSettings_FileDeleted.
            deleteWindow.FileDeleted += new FileDeletedEventHandler(LabelSettings_FileDeleted);
            // Shown modally, so the list is rebuilt only after the dialog closes, once any
            // deletions are done.
            deleteWindow.ShowDialog();
            Settings_list.Items.Clear();
            string[] configList = Directory.GetFiles(Path.Combine(Globals.baseDir, "Config"), "*.cfg");
            foreach (string file in configList)
            {
                string fileName = Path.GetFileNameWithoutExtension(file);
                if (fileName != "pelvafen")
                    Settings_list.Items.Add(fileName);
            }
            // If the remembered file is gone, the first remaining entry is selected instead, which
            // loads that file through Settings_list_SelectionChanged.
            if (Settings_list.Items.IndexOf(selected) >= 0)
                Settings_list.SelectedItem = selected;
            else Settings_list.SelectedIndex = 0;
        }

        private void LabelSettings_FileDeleted(object sender, FileDeletedEventArgs e)
        {
            // The path comes from the dialog's event arguments, taken from the Config folder and
            // *.cfg filter set above; a failing delete throws here before the success message is
            // shown.
            File.Delete(e.DeletedFile);
            MessageBox.Show("Settings deleted: " + e.DeletedFile, "Success", MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
