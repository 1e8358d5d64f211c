/*
 * Scales the label canvas and a border rectangle together. init stores the three controls and
 * attaches ScaleTransforms; zoom_in and zoom_out step the shared zoom_scale by 0.5 and reapply it.
 * The border uses a quarter of the canvas zoom, and the panel around the canvas is resized to the
 * scaled size. init must run before any zoom call.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PelvaFen
{
    public static class ZoomManager
    {

        /** Mnoznik skali GUI w stosunku do calego canvasa */
        private const double GUI_scale_multiply = 0.25;

        /** Zoom tego obrazka co jest wyswietlany */
        public static double zoom_scale = 4;


        private static Canvas canvas;
        private static Rectangle l_border;
        private static StackPanel CanvasPanel;

        internal static void init(Canvas _canvas, Rectangle _l_border, StackPanel _CanvasPanel)
        {
            canvas = _canvas;
            l_border = _l_border;
            CanvasPanel = _CanvasPanel;

            // Both transforms are created once here. updateZoomScale casts and changes these same
            // ScaleTransform instances, so it needs them to stay ScaleTransforms.
            canvas.LayoutTransform = new ScaleTransform(zoom_scale, zoom_scale);

            double gui_zoom = zoom_scale * GUI_scale_multiply;
            l_border.LayoutTransform = new ScaleTransform(gui_zoom, gui_zoom);

            updateZoomScale();

        }

        /** Aktualizuje skale */
        private static void updateZoomScale()
        {
            // Clamps zoom_scale to the range 2 to 6, including values set from outside, which
            // gives nine 0.5 steps; zoom_in at 6 stays at 6.
            if (zoom_scale < 2)
                zoom_scale = 2;

            if (zoom_scale > 6)
                zoom_scale = 6;

            ScaleTransform sb = (ScaleTransform)canvas.LayoutTransform;
            sb.ScaleX = zoom_scale;
            sb.ScaleY = zoom_scale;

            double gui_zoom = zoom_scale * GUI_scale_multiply;

            sb = (ScaleTransform)l_border.LayoutTransform;
            sb.ScaleX = gui_zoom;
            sb.ScaleY = gui_zoom;

          

            int label_set_Width = 555;
            int label_set_Height = 402;
            // At zoom 4 the panel becomes 2220 by 1608.
            CanvasPanel.Width = zoom_scale * label_set_Width;
            CanvasPanel.Height = zoom_scale * label_set_Height;
        }

        /** Obsluga duzego przycisku ZoomIN*/
        internal static void zoom_in()
        {
            zoom_scale += 0.5;
            updateZoomScale();
        }

        /** Obsluga duzego przycisku ZoomOut */
        internal static void zoom_out()
        {
            zoom_scale -= 0.5;
            updateZoomScale();
        }

    }
}
