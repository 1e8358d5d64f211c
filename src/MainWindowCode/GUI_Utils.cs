/*
 * Shared layout helpers that copy element data onto the WPF controls built by the ElementRenders
 * classes. Element coordinates and sizes are multiplied by 3.79 before they reach the canvas. Text
 * boxes get rotation transforms that keep the rotated control inside the element's box. Lines get
 * their endpoints. Rectangles and graphics get a canvas position and size. Further helpers refresh
 * dash styles, line height and colours after an element changes, and removeFocus relies on the
 * panel stored by init.
 */
using PelvaFen.Code;
using PelvaFen.Code.XmlElements;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PelvaFen.MainWindowCode
{
    public static class GUI_Utils
    {
        /// <summary>
        /// Set by init. removeFocus moves focus onto it, so init must run before any focus is
        /// removed.
        /// </summary>
        static Panel mainPanel;

        /// <summary>
        /// Values of EL_TextBox.Vertical. Any other value gets no transform or offset in
        /// renderTextboxWithRotation.
        /// </summary>
        private const int NO_ROTATION = 0;
        private const int ROTATION_RIGHT = 1;
        private const int ROTATION_LEFT = 2;
        private const int ROTATION_UPSIDEDOWN = 3;

        internal static void init(Panel panel) 
        {
            mainPanel = panel;
        }

        /// <summary>
        /// function which catch pressed TAB and prevent further action
        /// for example, another element repaint which can cause program stall
        /// 
        /// this function only prevent action on PreviewKeyDown for TAB, 
        /// another key is not affected and can performed as usually
        /// </summary>
        public static void onKeyDown_preventTab(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {
                System.Diagnostics.Debug.WriteLine("button TAB was pressed and performed");
                // Marking the event handled stops the Tab key from being routed further, so it
                // does not move focus to another control.
                e.Handled = true;
            }
        }

        public static void removeFocus(Control control)
        {
            // Focus goes to the main panel first, so the control has somewhere else to hand it.
            mainPanel.Focus();

            bool tabStop = control.IsTabStop;
            // Disabling the control drops it from focus. IsTabStop is turned off during the toggle
            // and then restored, so the control keeps its original tab-stop setting.
            control.IsTabStop = false;
            control.IsEnabled = false;
            control.IsEnabled = true;
            control.IsTabStop = tabStop;
        }

        public static void renderTextboxWithRotation(Element_AllData element)
        {
            EL_TextBox textBox = (EL_TextBox)element.element;
            FrameworkElement framework_textBox = element.framework_element;

            /// update MARGIN
            /// update Margin if the textbox is rotated
            renderTextboxWithRotation(textBox, framework_textBox);
        }
        public static void renderTextboxWithRotation(EL_TextBox textBox, FrameworkElement framework_textBox)
        {
            // Rotation turns the control about its top-left corner. Right and upside-down turns
            // would swing it left of its anchor and left and upside-down turns would swing it
            // above it, so the anchor is shifted by the box width or height. Example,
            // ROTATION_RIGHT with X=10, W=30, H=5: Left is 151.6, the control is 18.95 wide and
            // 113.7 tall, and turned 90 degrees it spans X 10..40 and Y..Y+5, the original box.
            double x = textBox.X, y = textBox.Y;
            double h = textBox.Height, w = textBox.Width;
            switch (textBox.Vertical)
            {
                case NO_ROTATION:
                    framework_textBox.RenderTransform = new RotateTransform(0);
                    break;
                case ROTATION_RIGHT:
                    x = textBox.X + textBox.Width;
                    framework_textBox.RenderTransform = new RotateTransform(90);
                    // For quarter turns the unrotated control takes the element's height as its
                    // width and its width as its height, so after turning it fills the element's
                    // box.
                    h = textBox.Width;
                    w = textBox.Height;
                    break;
                case ROTATION_LEFT:
                    y = textBox.Y + textBox.Height;
                    framework_textBox.RenderTransform = new RotateTransform(270);
                    h = textBox.Width;
                    w = textBox.Height;
                    break;
                case ROTATION_UPSIDEDOWN:
                    x = textBox.X + textBox.Width;
                    y = textBox.Y + textBox.Height;
                    framework_textBox.RenderTransform = new RotateTransform(180);
                    break;
            }

            //the scale is 3.79, "floating" - because of the use of zoom
            framework_textBox.Height = h * 3.79;
            framework_textBox.Width = w * 3.79;
            x = x * 3.79;
            y = y * 3.79;
            Canvas.SetLeft(framework_textBox, x);
            Canvas.SetTop(framework_textBox, y);
        }


        /// <summary>
        /// update the framework_element (i.g. example textbox) according to the change in element
        /// update the Margin and width, height
        /// </summary>
        /// <param name="element">the element with new data</param>
        /// <param name="framework_element">FrameworkElement associated with the element</param>
        public static void updateControlMargin(Element_AllData element)
        {
            updateControlMargin(element.element, element.framework_element);
        }
        /// <summary>
        /// The shape is handled according to the element's type. For a Line only the endpoints are
        /// set. For a text box the work goes to renderTextboxWithRotation. The cast to Line assumes
        /// the paired control really is a Line.
        /// </summary>
        public static void updateControlMargin(Element element, FrameworkElement framework_element)
        {
            if (element is EL_Line)
            {
                Line li = (Line)framework_element;
                EL_Line data = (EL_Line)element;
                li.X1 = data.X1 * 3.79;
                li.X2 = data.X2 * 3.79;
                li.Y1 = data.Y1 * 3.79;
                li.Y2 = data.Y2 * 3.79;
                return;
            }
            else if (element is EL_TextBox)
            {
                renderTextboxWithRotation((EL_TextBox)element, framework_element);
                return;
            }

            //all the other elements
            double x = 0, y = 0;
            if (element is EL_Rectangle)
            {
                x = ((EL_Rectangle)element).X;
                y = ((EL_Rectangle)element).Y;
                framework_element.Width = ((EL_Rectangle)element).Width * 3.79;
                framework_element.Height = ((EL_Rectangle)element).Height * 3.79;
            }
            if (element is EL_Graphics)
            {
                x = ((EL_Graphics)element).X;
                y = ((EL_Graphics)element).Y;
                framework_element.Width = ((EL_Graphics)element).Width * 3.79;
                framework_element.Height = ((EL_Graphics)element).Height * 3.79;
            }

            //the scale is 3.79, "floating" - because of the use of zoom
            x = x * 3.79;
            y = y * 3.79;
            Canvas.SetLeft(framework_element, x);
            Canvas.SetTop(framework_element, y);
        }
        public static void updateControlStyle(Element element, FrameworkElement framework_element) {

            // Just Line and Rectangle have this property
            if (element is EL_Line)
            {
                Line li = (Line)framework_element;
                EL_Line data = (EL_Line)element;
                // This table matches the ones in LineRender and RectangleRender. Flags outside "0"
                // to "6" leave the current dash array in place, not a solid stroke.
                if (data.Flag == "0") li.StrokeDashArray = null;
                if (data.Flag == "1") li.StrokeDashArray = new DoubleCollection { 1, 1 };
                if (data.Flag == "2") li.StrokeDashArray = new DoubleCollection { 1, 2 };
                if (data.Flag == "3") li.StrokeDashArray = new DoubleCollection { 1, 3 };
                if (data.Flag == "4") li.StrokeDashArray = new DoubleCollection { 2, 1 };
                if (data.Flag == "5") li.StrokeDashArray = new DoubleCollection { 3, 1 };
                if (data.Flag == "6") li.StrokeDashArray = new DoubleCollection { 4, 2 };
            }
            if (element is EL_Rectangle)
            {
                Rectangle rec = (Rectangle)framework_element;
                EL_Rectangle data = (EL_Rectangle)element;
                if (data.Flag == "0") rec.StrokeDashArray = null;
                if (data.Flag == "1") rec.StrokeDashArray = new DoubleCollection { 1, 1 };
                if (data.Flag == "2") rec.StrokeDashArray = new DoubleCollection { 1, 2 };
                if (data.Flag == "3") rec.StrokeDashArray = new DoubleCollection { 1, 3 };
                if (data.Flag == "4") rec.StrokeDashArray = new DoubleCollection { 2, 1 };
                if (data.Flag == "5") rec.StrokeDashArray = new DoubleCollection { 3, 1 };
                if (data.Flag == "6") rec.StrokeDashArray = new DoubleCollection { 4, 2 };
            }
        }
        public static void updateInterline(FrameworkElement myTextBox, EL_TextBox textBox)
        {
            // Line height equals FontSize times Interline times FONT_SCALE; FontSize 10 with
            // Interline 1.2 gives 12 * FONT_SCALE.
            myTextBox.SetValue(TextBlock.LineHeightProperty, textBox.FontSize * textBox.Interline * CONSTS.FONT_SCALE);
        }
        public static void updateControlColor(Element_AllData allData)
        {
            updateControlColor(allData.element, allData.framework_element);
        }
        public static void updateControlColor(Element element, FrameworkElement framework_element)
        {
            // Text colour falls back to Black when it is null, for both a TextBox and a Label. A
            // line colour is passed on unchanged. Control types that do not match their element
            // are left as they are.
            if (element is EL_TextBox data_textbox)
            {
                if (framework_element is TextBox t) t.Foreground = BrushCache.Get(data_textbox.Color ?? "Black");
                else if (framework_element is Label l) l.Foreground = BrushCache.Get(data_textbox.Color ?? "Black");
            }
            else if (element is EL_Line data_line)
            {
                if (framework_element is Line l) l.Stroke = BrushCache.Get(data_line.Color);
            }
            else if (element is EL_Rectangle data_rect)
            {
                if (framework_element is Rectangle rec) {
                    // Outline and fill are refreshed together, with the same Black default for the
                    // outline that RectangleRender uses.
                    rec.Stroke = BrushCache.Get(data_rect.OutlineColor ?? "Black");
                    rec.Fill = BrushCache.Get(data_rect.FillColor);
                }
            }
        }
    }
}
