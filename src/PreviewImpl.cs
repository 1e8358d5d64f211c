/*
 * Shows one page at a time of the label layout in the host window's preview area and lets the user
 * step through the pages. draw_preview(true) rebuilds all page canvases from the host's current
 * print properties, and draw_preview(false) only redraws the cached page at the current index.
 * draw_preview_canvas fits the chosen canvas into the host's preview rectangle, and the four click
 * handlers move the index before redrawing from the cache.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;


namespace PelvaFen
{
    public class PreviewImpl
    {
        /// <summary>
        /// Host window that supplies print properties, the grid, the preview rectangle and the page
        /// label.
        /// </summary>
        private IPrintGUI parent;

        private StackPanel wrapper = null;
        private StackPanel wrapper_scale = null;

        /// <summary>
        /// Pages built by the last reload, with the zero-based index of the page on screen;
        /// navigation reuses them without preparing labels again.
        /// </summary>
        private List<Canvas> preview_canvases = null;
        private int preview_canvases_index = 0;
        /// <summary>
        /// While set, draw_preview returns at once, so neither a reload nor a redraw happens.
        /// </summary>
        private bool bypass_events = false;


        public PreviewImpl(IPrintGUI parent)
        {
            this.parent = parent;
        }

        public void draw_preview(bool reload)
        {
            if (bypass_events) return;

            if (reload)
            {
                PrintShared.PrintProperties properties = parent.setupPrintProperties();
                preview_canvases = PrintingImpl.prepare_labels(parent, properties, true);
                // Keeps the index valid when a reload yields fewer pages: index 4 with 3 new pages
                // becomes 2, the last page.
                if (preview_canvases_index > (preview_canvases.Count - 1)) preview_canvases_index = preview_canvases.Count - 1;
            }
            Canvas canvas = preview_canvases[preview_canvases_index];

            draw_preview_canvas(canvas);
            // The label is one-based, so index 2 of 3 pages reads "3 of 3".
            parent.setPreviewLabelContent((preview_canvases_index + 1).ToString(CultureInfo.CurrentCulture)
                                            + " of "
                                            + preview_canvases.Count.ToString(CultureInfo.CurrentCulture));
        }
        private void draw_preview_canvas(Canvas canvas)
        {
            // The two panels are built and added to the grid only once and then reused on every
            // redraw.
            if (wrapper == null)
            {
                wrapper = new StackPanel();
                parent.addToGrid(wrapper);
                wrapper.HorizontalAlignment = HorizontalAlignment.Left;
                wrapper.VerticalAlignment = VerticalAlignment.Top;

                wrapper_scale = new StackPanel();
                wrapper.Children.Add(wrapper_scale);
            }

            // Lays out the canvas before it is measured against the preview rectangle.
            canvas.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
            canvas.Arrange(new Rect(new Point(0, 0), canvas.DesiredSize));
            double c_width = canvas.Width + canvas.Margin.Left + canvas.Margin.Right;
            double c_height = canvas.Height + canvas.Margin.Top + canvas.Margin.Bottom;

            Rectangle pagePreview = parent.getPagePreview();
            // The scale only ever shrinks. A 400x400 page in a 200x300 rectangle gives ratios 0.5
            // and 0.75, so it takes 0.5; a smaller page keeps 1.
            double scale = 1;
            if (scale > (pagePreview.Width / c_width)) scale = pagePreview.Width / c_width;
            if (scale > (pagePreview.Height / c_height)) scale = pagePreview.Height / c_height;

            // Removing the previous page first keeps a single canvas in the panel and frees it to
            // be shown again later.
            wrapper_scale.Children.Clear();
            // A layout transform, unlike a render transform, makes the panel take up the scaled
            // size.
            wrapper_scale.LayoutTransform = new ScaleTransform(scale, scale);
            wrapper_scale.Children.Add(canvas);

            // The outer panel copies the preview rectangle's margin and size, so it sits over that
            // rectangle.
            wrapper.Margin = pagePreview.Margin;
            wrapper.Width = pagePreview.Width;
            wrapper.Height = pagePreview.Height;
        }


        public void setBypassEvents(bool val)
        {
            bypass_events = val;
        }

        public void previewMinus_Click()
        {
            if (preview_canvases_index == 0) return;
            preview_canvases_index--;
            draw_preview(false);
        }
        public void previewPlus_Click()
        {
            if ((preview_canvases_index + 1) >= preview_canvases.Count) return;
            preview_canvases_index++;
            draw_preview(false);
        }
        public void previewTop_Click()
        {
            if (preview_canvases_index == 0) return;
            preview_canvases_index = 0;
            draw_preview(false);
        }
        public void previewBottom_Click()
        {
            if (preview_canvases_index >= preview_canvases.Count) return;
            preview_canvases_index = preview_canvases.Count - 1;
            draw_preview(false);
        }
    }
}
