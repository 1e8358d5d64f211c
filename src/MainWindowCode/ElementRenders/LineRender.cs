/*
 * Creates the WPF Line for an EL_Line, taking its endpoints from GUI_Utils and its thickness,
 * colour and dash style from the element's Border, Color and Flag values.
 */
using PelvaFen.Code;
using PelvaFen.Code.XmlElements;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PelvaFen.MainWindowCode.ElementRenders
{
    internal static class LineRender
    {

        internal static FrameworkElement drawLine(EL_Line line)
        {
            Line myLine = new Line();
            // For a Line this sets X1, Y1, X2 and Y2 only. No Canvas.Left or Canvas.Top is set, so
            // the endpoints are canvas coordinates.
            GUI_Utils.updateControlMargin(line, myLine);

            myLine.StrokeThickness = line.Border;
            myLine.Stroke = BrushCache.Get(line.Color);
            // Flags "0" to "6" choose dash/gap pairs, measured in multiples of StrokeThickness;
            // "4" gives dashes two units long with one-unit gaps. Any other flag leaves the array
            // unset, which draws a solid stroke. GUI_Utils.updateControlStyle repeats this table,
            // so the two must be changed together.
            if (line.Flag == "0") myLine.StrokeDashArray = null;
            if (line.Flag == "1") myLine.StrokeDashArray = new DoubleCollection { 1, 1 };
            if (line.Flag == "2") myLine.StrokeDashArray = new DoubleCollection { 1, 2 };
            if (line.Flag == "3") myLine.StrokeDashArray = new DoubleCollection { 1, 3 };
            if (line.Flag == "4") myLine.StrokeDashArray = new DoubleCollection { 2, 1 };
            if (line.Flag == "5") myLine.StrokeDashArray = new DoubleCollection { 3, 1 };
            if (line.Flag == "6") myLine.StrokeDashArray = new DoubleCollection { 4, 2 };
            myLine.Fill = Brushes.Red;
            return myLine;
        }

        /// <summary>
        /// These buttons are displayed in GUI in the template panel if this ELEMENT is selected
        /// </summary>
        public static readonly HashSet<ActionButtonsEnum> ActionButtons = new HashSet<ActionButtonsEnum>() {
            ActionButtonsEnum.ELineRec_color2, ActionButtonsEnum.ELineRec_border, ActionButtonsEnum.ELineRec_type ,
            ActionButtonsEnum.EObject_delete, ActionButtonsEnum.EObject_duplicate, ActionButtonsEnum.EObject_horizontal_center, ActionButtonsEnum.EObject_vertical_center, ActionButtonsEnum.EObject_top, ActionButtonsEnum.EObject_left, ActionButtonsEnum.EObject_width, ActionButtonsEnum.EObject_height
        };
    }
}
