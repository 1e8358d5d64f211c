/*
 * Static helpers that copy position, size, rotation, line height and colour from label element
 * models onto the WPF controls drawn for them on the canvas. Model values are multiplied by scale
 * constants to get screen units. Three of the helpers also take an Element_AllData and only unpack
 * its model and control before forwarding. init must store the main panel before removeFocus is
 * used.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Input;

// Helpers to draw/update objects

namespace PelvaFen
{
    public static class GUI_Utils
    {
        private static Panel mainPanel;

        internal static void init(Panel panel)
        {
            mainPanel = panel;
        }

        /// <summary>
        /// Meant as a KeyDown handler: marking Tab as handled stops the key from being processed
        /// further.
        /// </summary>
        public static void onKeyDown_preventTab(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Moves focus to the main panel, then briefly disables the control so it gives up keyboard
        /// focus. IsTabStop is turned off during the toggle and restored afterwards, so the control
        /// ends enabled and keeps its old tab setting.
        /// </summary>
        public static void removeFocus(Control control)
        {
            mainPanel.Focus();
            bool isTabStop = control.IsTabStop;
            control.IsTabStop = false;
            control.IsEnabled = false;
            control.IsEnabled = true;
            control.IsTabStop = isTabStop;
        }

        public static void renderTextboxWithRotation(Element_AllData element)
        {
            var textBox = (EL_TextBox)element.element;
            var framework_textBox = element.framework_element;

            renderTextboxWithRotation(textBox, framework_textBox);
        }

        /// <summary>
        /// Vertical 1 rotates the control 90 degrees and 2 rotates it 270 degrees; both swap width
        /// and height and move X or Y by the model's Width or Height. For example, X 10, Width 30
        /// and Vertical 1 give left 40, and 40 × 3.82 = 152.8. Any other Vertical value leaves the
        /// current transform in place and keeps the size unswapped.
        /// </summary>
        public static void renderTextboxWithRotation(EL_TextBox textBox, FrameworkElement framework_textBox)
        {
            double left = textBox.X;
            double top = textBox.Y;
            double height = textBox.Height;
            double width = textBox.Width;
            switch ( textBox.Vertical )
            {
                case 0:
                    framework_textBox.RenderTransform = new RotateTransform(0);
                    break;
                case 1:
                    left = textBox.X + textBox.Width;
                    framework_textBox.RenderTransform = new RotateTransform(90);
                    height = textBox.Width;
                    width = textBox.Height;
                    break;
                case 2:
                    top = textBox.Y + textBox.Height;
                    framework_textBox.RenderTransform = new RotateTransform(270);
                    height = textBox.Width;
                    width = textBox.Height;
                    break;
            }

            // and only then fixes left, top according to 3.82
            framework_textBox.Height = height * CONSTS.POINT_TO_SCREEN_SCALE;
            framework_textBox.Width = width * CONSTS.POINT_TO_SCREEN_SCALE;

            // The position uses the literal 3.82, while the size above uses
            // CONSTS.POINT_TO_SCREEN_SCALE.
            left *= 3.82;
            top *= 3.82;

            Canvas.SetLeft(framework_textBox, left);
            Canvas.SetTop(framework_textBox, top);
        }

        /// <summary>
        /// Upon element modification this methods takes the Element and updates its visualization
        /// </summary>
        public static void updateControlMargin(Element_AllData element)
        {
            updateControlMargin(element.element, element.framework_element);
        }

        /// <summary>
        /// Lines get their end points scaled, and text boxes go through the rotation routine.
        /// Rectangles and graphics get their size and canvas position scaled. Any other element
        /// type keeps its size and is placed at left 0, top 0.
        /// </summary>
        public static void updateControlMargin(Element element, FrameworkElement framework_element)
        {
            // When we click control and drag, control already have updated X,Y properties, but we need to set
            // Margin.
            if (element is EL_Line)
            {
                Line line = (Line)framework_element;
                EL_Line el_line = (EL_Line)element;
                line.X1 = el_line.X1 * CONSTS.POINT_TO_SCREEN_SCALE;
                line.X2 = el_line.X2 * CONSTS.POINT_TO_SCREEN_SCALE;
                line.Y1 = el_line.Y1 * CONSTS.POINT_TO_SCREEN_SCALE;
                line.Y2 = el_line.Y2 * CONSTS.POINT_TO_SCREEN_SCALE;
            }
            else if ( element is EL_TextBox )
            {
                renderTextboxWithRotation((EL_TextBox)element, framework_element);
            }
            else
            {
                // Rectangle, Label
                FrameworkElement element_temp = framework_element;
                double left = 0, top = 0;

                if (element is EL_Rectangle)
                {
                    left = ((EL_Rectangle)element).X;
                    top = ((EL_Rectangle)element).Y;
                    framework_element.Width = ((EL_Rectangle)element).Width * CONSTS.POINT_TO_SCREEN_SCALE;
                    framework_element.Height = ((EL_Rectangle)element).Height * CONSTS.POINT_TO_SCREEN_SCALE;
                }
                if (element is EL_Graphics)
                {
                    left = ((EL_Graphics)element).X;
                    top = ((EL_Graphics)element).Y;
                    framework_element.Width = ((EL_Graphics)element).Width * CONSTS.POINT_TO_SCREEN_SCALE;
                    framework_element.Height = ((EL_Graphics)element).Height * CONSTS.POINT_TO_SCREEN_SCALE;
                }


                left = left * CONSTS.POINT_TO_SCREEN_SCALE;
                top = top * CONSTS.POINT_TO_SCREEN_SCALE;

                Canvas.SetLeft(framework_element, left);
                Canvas.SetTop(framework_element, top);
            }
        }

        public static void updateInterline(FrameworkElement myTextBox, EL_TextBox textBox)
        {
            // Line height is FontSize × Interline × FONT_SCALE, so font 10 with interline 1.5
            // gives 15 × FONT_SCALE.
            myTextBox.SetValue(TextBlock.LineHeightProperty, (textBox.FontSize * textBox.Interline) * CONSTS.FONT_SCALE);
        }


        public static void updateControlColor(Element_AllData element)
        {
            updateControlColor(element.element, element.framework_element);
        }

        /// <summary>
        /// Colour strings are parsed with ColorConverter, which throws on a string it cannot read.
        /// </summary>
        public static void updateControlColor(Element element, FrameworkElement framework_element)
        {
            if (element is EL_Line)
            {
                Line myLine = (Line)framework_element;
                EL_Line z = (EL_Line)element;

                Color color = (Color)ColorConverter.ConvertFromString(z.Color);
                SolidColorBrush brush = new SolidColorBrush(color);
                myLine.Stroke = brush;
            }
            if (element is EL_Rectangle)
            {
                Rectangle myRectangle = (Rectangle)framework_element;
                EL_Rectangle z = (EL_Rectangle)element;

                // object has no Color valuye, set to Black.
                string colorstr = "";
                if (z.OutlineColor == null)
                    colorstr = "Black";
                else
                    colorstr = z.OutlineColor;
                Color color = (Color)ColorConverter.ConvertFromString(colorstr);
                SolidColorBrush brush = new SolidColorBrush(color);
                myRectangle.Stroke = brush;

                // A null fill, or #00FFFFFF, whose alpha byte is zero, leaves the rectangle with
                // no fill brush at all.
                if (z.FillColor == null || z.FillColor == "#00FFFFFF")
                {
                    myRectangle.Fill = null;
                } else { 
                    colorstr = z.FillColor;
                    color = (Color)ColorConverter.ConvertFromString(colorstr);
                    brush = new SolidColorBrush(color);
                    myRectangle.Fill = brush;
                }
            }
            if ( element is EL_TextBox )
            {
                // Text colour is applied only while ElementsManager reports a clicked element;
                // with none, the method returns without recolouring.
                Element_AllData extra_data = ElementsManager.getClicked_ExtraData();
                if (extra_data == null) return;

                EL_TextBox gui_text = (EL_TextBox)extra_data.element;
                string strColD = "";

                // Editable text is drawn as a TextBox and fixed text as a Label; in either case a
                // null Color falls back to black.
                if (framework_element is TextBox)
                {
                    System.Windows.Controls.TextBox myTextBox = (System.Windows.Controls.TextBox)framework_element;
                    EL_TextBox z = (EL_TextBox)element;
                    if (z.Color == null)
                        strColD = "Black";
                    else
                        strColD = z.Color;

                    Color chColor = (Color)ColorConverter.ConvertFromString(strColD);
                    SolidColorBrush chBrush = new SolidColorBrush(chColor);
                    myTextBox.Foreground = chBrush;
                }

                if (framework_element is Label)
                {
                    System.Windows.Controls.Label myLabel = (System.Windows.Controls.Label)framework_element;
                    EL_TextBox z = (EL_TextBox)element;

                    strColD = "";
                    if (z.Color == null)
                        strColD = "Black";
                    else
                        strColD = z.Color;

                    Color chColor = (Color)ColorConverter.ConvertFromString(strColD);
                    SolidColorBrush chBrush = new SolidColorBrush(chColor);
                    myLabel.Foreground = chBrush;
                }
            }
        } //  public static void updateControlColor()

    } // class
}
