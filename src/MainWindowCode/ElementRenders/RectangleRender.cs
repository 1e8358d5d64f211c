/*
 * Creates the WPF Rectangle for an EL_Rectangle. GUI_Utils positions it, and the method then sets
 * its size, border thickness, outline and fill colours, corner radius and dash style from the
 * element. It is the rectangle counterpart of LineRender.
 */
using PelvaFen.Code;
using PelvaFen.Code.XmlElements;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PelvaFen.MainWindowCode.ElementRenders
{
    internal static class RectangleRender
    {
        internal static FrameworkElement drawRectangle(EL_Rectangle rectangle)
        {
            Rectangle myRectangle = new Rectangle();
            GUI_Utils.updateControlMargin(rectangle, myRectangle);

            // updateControlMargin already set this size from the same values; both are scaled by
            // 3.79 like every element coordinate.
            myRectangle.Height = rectangle.Height * 3.79;
            myRectangle.Width = rectangle.Width * 3.79;
            myRectangle.StrokeThickness = rectangle.Border;
            // A null outline colour falls back to Black. FillColor is passed to BrushCache
            // unchanged.
            myRectangle.Stroke = BrushCache.Get(rectangle.OutlineColor ?? "Black");
            myRectangle.Fill = BrushCache.Get(rectangle.FillColor);
            // One Radius is used for both axes, so corners are circular arcs rather than
            // elliptical ones.
            myRectangle.RadiusX = rectangle.Radius;
            myRectangle.RadiusY = rectangle.Radius;
            // Same flag-to-dash table as LineRender and GUI_Utils.updateControlStyle. Unlisted
            // flags keep a solid outline.
            if (rectangle.Flag == "0") myRectangle.StrokeDashArray = null;
            if (rectangle.Flag == "1") myRectangle.StrokeDashArray = new DoubleCollection { 1, 1 };
            if (rectangle.Flag == "2") myRectangle.StrokeDashArray = new DoubleCollection { 1, 2 };
            if (rectangle.Flag == "3") myRectangle.StrokeDashArray = new DoubleCollection { 1, 3 };
            if (rectangle.Flag == "4") myRectangle.StrokeDashArray = new DoubleCollection { 2, 1 };
            if (rectangle.Flag == "5") myRectangle.StrokeDashArray = new DoubleCollection { 3, 1 };
            if (rectangle.Flag == "6") myRectangle.StrokeDashArray = new DoubleCollection { 4, 2 };
            return myRectangle;
        }

        /// <summary>
        /// These buttons are displayed in GUI in the template panel if this ELEMENT is selected
        /// </summary>
        public static readonly HashSet<ActionButtonsEnum> ActionButtons = new HashSet<ActionButtonsEnum>() {
            ActionButtonsEnum.ELineRec_color2, ActionButtonsEnum.ELineRec_color3, ActionButtonsEnum.ELineRec_radius, ActionButtonsEnum.ELineRec_type ,ActionButtonsEnum.ELineRec_border, 
            ActionButtonsEnum.EObject_delete, ActionButtonsEnum.EObject_duplicate, ActionButtonsEnum.EObject_horizontal_center, ActionButtonsEnum.EObject_vertical_center, ActionButtonsEnum.EObject_top, ActionButtonsEnum.EObject_left, ActionButtonsEnum.EObject_width, ActionButtonsEnum.EObject_height
        };
    }
}
