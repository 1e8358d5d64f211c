/*
 * Builds Line and Rectangle shapes from EL_Line and EL_Rectangle models and highlights a selected
 * shape. The draw methods position the shape through GUI_Utils.updateControlMargin and take their
 * stroke, fill and corner settings from the model. renderFocusOnObject adds a blue glow effect and
 * gives ElementsManager.setClickedObject an action that clears it. The two button lists differ
 * only by the extra colour and radius buttons for rectangles.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;


namespace PelvaFen
{
    public static class ShapeRender
    {
        public static List<ActionButtonsEnums> getLineActionButtons()
        {
            return line_actionButtons;
        }


        public static List<ActionButtonsEnums> getRectangleActionButtons()
        {
            return rectangle_actionButtons;
        }


        /// <summary>
        /// The line's position comes from GUI_Utils.updateControlMargin; its thickness is the
        /// model's Border value, used without scaling.
        /// </summary>
        internal static FrameworkElement drawLine(EL_Line line)
        {
            Line renderLine = new Line();
            GUI_Utils.updateControlMargin(line, renderLine);
            renderLine.Stroke = Brushes.Black;
            renderLine.StrokeThickness = line.Border;

            // The model colour string is converted to a Color and wrapped in a brush, and that
            // brush replaces the black stroke set above.
            Color StrokeColor = (Color)ColorConverter.ConvertFromString(line.Color);
            SolidColorBrush brushStroke = new SolidColorBrush(StrokeColor);
            renderLine.Stroke = brushStroke;
            renderLine.Fill = Brushes.Red;
            return renderLine;
        }



        internal static FrameworkElement drawRectangle(EL_Rectangle rectangle)
        {
            Rectangle myRectangle = new Rectangle();
            GUI_Utils.updateControlMargin(rectangle, myRectangle);
            // Width and height are scaled from points to screen units; the border thickness is not
            // scaled.
            myRectangle.Height = rectangle.Height * CONSTS.POINT_TO_SCREEN_SCALE;
            myRectangle.Width = rectangle.Width * CONSTS.POINT_TO_SCREEN_SCALE;
            myRectangle.StrokeThickness = rectangle.Border;

            string colorName = "";
            // A missing outline colour falls back to black.
            if (rectangle.OutlineColor == null)
                colorName = "Black";
            else
                colorName = rectangle.OutlineColor;
            Color StrokeColor = (Color)ColorConverter.ConvertFromString(colorName);
            SolidColorBrush brushStroke = new SolidColorBrush(StrokeColor);
            myRectangle.Stroke = brushStroke;

            // Both a null fill and "#00FFFFFF", an ARGB value whose alpha is zero, give a null
            // Fill. In WPF a null Fill leaves the interior unpainted and not hit-testable.
            if (rectangle.FillColor == null || rectangle.FillColor == "#00FFFFFF")
                myRectangle.Fill = null;
            else
            {
                colorName = rectangle.FillColor;
                Color FillColor = (Color)ColorConverter.ConvertFromString(colorName);
                SolidColorBrush brushFill = new SolidColorBrush(FillColor);
                myRectangle.Fill = brushFill;
            }
            // The same radius on both axes gives circular corners; a radius of 0 gives square
            // ones.
            myRectangle.RadiusX = rectangle.Radius;
            myRectangle.RadiusY = rectangle.Radius;
            return myRectangle;
        }


        public static void renderFocusOnObject(FrameworkElement graphic_el)
        {
            var shape = (Shape)graphic_el;
            var _saved_stroke = shape.Stroke;


            // A zero-depth drop shadow acts as an even blue glow around the shape instead of an
            // offset shadow.
            shape.Effect = new DropShadowEffect
            {
                Color = Colors.Blue,
                Direction = 270,
                ShadowDepth = 0,
                Opacity = 2.0,
                RenderingBias = RenderingBias.Performance,
                BlurRadius = 2.5
            };


            // Clearing sets Effect to null, which also removes any effect the shape had before it
            // was selected.
            var clear_fn = new Action(
            () =>
            {
                shape.Effect = null;
            }
            );

            ElementsManager.setClickedObject(shape, clear_fn);
        }

        /// <summary>
        /// Buttons for a selected line: colour, border and the common object actions.
        /// </summary>
        private static readonly List<ActionButtonsEnums> line_actionButtons = new List<ActionButtonsEnums>
        {
            ActionButtonsEnums.ELineRec_color2,
            ActionButtonsEnums.ELineRec_border,
            ActionButtonsEnums.EObject_delete,
            ActionButtonsEnums.EObject_duplicate,
            ActionButtonsEnums.EObject_horizontal_center,
            ActionButtonsEnums.EObject_vertical_center,
            ActionButtonsEnums.EObject_top,
            ActionButtonsEnums.EObject_left,
            ActionButtonsEnums.EObject_width,
            ActionButtonsEnums.EObject_height
        };

        /// <summary>
        /// Rectangles also get a second colour button and a radius button.
        /// </summary>
        private static readonly List<ActionButtonsEnums> rectangle_actionButtons = new List<ActionButtonsEnums>
        {
            ActionButtonsEnums.ELineRec_color2,
            ActionButtonsEnums.ELineRec_color3,
            ActionButtonsEnums.ELineRec_radius,
            ActionButtonsEnums.ELineRec_border,
            ActionButtonsEnums.EObject_delete,
            ActionButtonsEnums.EObject_duplicate,
            ActionButtonsEnums.EObject_horizontal_center,
            ActionButtonsEnums.EObject_vertical_center,
            ActionButtonsEnums.EObject_top,
            ActionButtonsEnums.EObject_left,
            ActionButtonsEnums.EObject_width,
            ActionButtonsEnums.EObject_height
        };

    }
}
