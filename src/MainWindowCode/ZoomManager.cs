/*
 * Applies the zoom level to the label canvas, the border rectangle and the panel that holds them.
 * The constructor installs ScaleTransform objects, and updateZoomScale later edits them in place.
 * zoom_in and zoom_out step the level by 0.5, and updateZoomScale clamps it and pushes it to all
 * three controls.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PelvaFen.MainWindowCode
{
    internal class ZoomManager
    {
        /// <summary>
        /// Public, so code that sets it directly must call updateZoomScale to clamp and apply it.
        /// </summary>
        public double zoom_scale = 4;
        private const double GUI_scale_multiply = 0.25; //how much the scale should be smaller, compared to the canvas

        private readonly Canvas canvas;
        private readonly Rectangle l_border;
        private readonly StackPanel CanvasPanel;

        public ZoomManager(Canvas _canvas, Rectangle _l_border, StackPanel _CanvasPanel)
        {
            canvas = _canvas;
            l_border = _l_border;
            CanvasPanel = _CanvasPanel;
            // The ScaleTransforms must exist before updateZoomScale runs, because it casts
            // LayoutTransform to ScaleTransform.
            canvas.LayoutTransform = new ScaleTransform(zoom_scale, zoom_scale);
            double GUI_scale = zoom_scale * GUI_scale_multiply;
            l_border.LayoutTransform = new ScaleTransform(GUI_scale, GUI_scale);
            updateZoomScale();
        }

        public void zoom_in()
        {
            zoom_scale += 0.5;
            updateZoomScale();
        }

        public void zoom_out()
        {
            zoom_scale -= 0.5;
            updateZoomScale();
        }

        public void updateZoomScale()
        {
            // The clamp is applied after a step, so zooming in from 6 gives 6.5, which is cut back
            // to 6.
            if (zoom_scale < 1) zoom_scale = 1;
            if (zoom_scale > 6) zoom_scale = 6;
            
            ScaleTransform scale = (ScaleTransform)canvas.LayoutTransform;
            scale.ScaleX = zoom_scale;
            scale.ScaleY = zoom_scale;

            // The border scales at a quarter of the canvas zoom; zoom 4 gives 1.
            double GUI_scale = zoom_scale * GUI_scale_multiply;
            scale = (ScaleTransform)l_border.LayoutTransform;
            scale.ScaleX = GUI_scale;
            scale.ScaleY = GUI_scale;

            int l_width = 555;
            int l_height = 555;

            //change the size of stack panel to fit the scaled rectangle
            CanvasPanel.Width = zoom_scale * l_width;
            CanvasPanel.Height = zoom_scale * l_height;
        }
    }
}
