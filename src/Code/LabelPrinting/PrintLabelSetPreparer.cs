/*
 * Lays out label sets onto WPF page canvases sized to the printable area. PreparePages makes a
 * fresh PrintingContext and first page, then for each set notifies the context and places its
 * labels left to right, breaking to a new row when a label would overrun the width and to a new
 * page when it would overrun the height. The cursor fields carry over between sets, so consecutive
 * sets share rows and pages.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using PelvaFen.Code.XmlElements;

namespace PelvaFen.Code.LabelPrinting
{
    internal class PrintLabelSetPreparer
    {
        private readonly PrintProperties _properties;
        private Canvas _currentPage;
        private double _currentX;
        private double _currentY;
        /// <summary>
        /// Height of the tallest label in the current row, which AddLineBreak uses to step down
        /// past the whole row.
        /// </summary>
        private double _lineY;

        private PrintingContext _context;
        private List<Canvas> _allPages;

        public PrintLabelSetPreparer(PrintProperties properties)
        {
            Check.IsNotNull(properties, nameof(properties));
            _properties = properties;
        }

        public List<Canvas> PreparePages(List<LabelSet> labelsList, bool isPreviewMode)
        {
            _context = new PrintingContext(isPreviewMode);
            _allPages = new List<Canvas>();

            AddNewPage();

            foreach (LabelSet labelSet in labelsList)
            {
                _context.StartNewLabelSet(labelSet);
                PrepareLabelSet(labelSet);
            }

            return _allPages;
        }

        private void PrepareLabelSet(LabelSet labelset)
        {
            // Label sizes are scaled by 3.79 before layout, so a 50 by 30 label takes 189.5 by
            // 113.7 units.
            double width = labelset.LabelWidth * 3.79;
            double height = labelset.LabelHeight * 3.79;
            int count = labelset.LabelQuantity;

            // With the special template flag on, labels of the named template get a row of their
            // own: one break before them here and another after them.
            if (labelset.TemplateName == Globals.special_template_name)
            {
                if (Globals.special_template)
                    AddLineBreak();
            }

            // A zero or negative quantity places nothing and skips the trailing breaks, though the
            // break before has already been made.
            if (count < 1)
                return;

            bool needsNewCanvas = true;
            Canvas labelCanvas = null;

            for (int i = 0; i < count; i++)
            {
                _context.StartNewLabelInstance(i);

                // The first canvas is always built; after that it is rebuilt only if some element
                // asked for a unique canvas, otherwise every copy shows the first instance's
                // drawing.
                if (needsNewCanvas)
                    labelCanvas = CreateLabelCanvas(width, height, labelset, out needsNewCanvas);

                EnsureCanFit(width, height);
                AddCanvas(labelCanvas, width, height);
                AdvanceCurrentPosition(width, height);
            }

            if (Globals.line_break)
                AddLineBreak();

            if (labelset.TemplateName == Globals.special_template_name)
                if (Globals.special_template)
                    AddLineBreak();
        }

        private Canvas CreateLabelCanvas(double width, double height, LabelSet labelset, out bool needsUniqueCanvas)
        {
            needsUniqueCanvas = false;

            Canvas labels_canvas = new Canvas
            {
                Width = width,
                Height = height
            };

            foreach (PelvaFen.Code.XmlElements.Element xmlElement in labelset.Elements)
            {
                var elem = DranoroLabelManager.DrawElement(xmlElement, _context);

                FrameworkElement ui_elem = elem.ui_elem;
                if (elem.needs_unique_canvas)
                    needsUniqueCanvas = true;

                if (ui_elem != null)
                {
                    labels_canvas.Children.Add(ui_elem);
                }
            }

            // A transparent rectangle spanning the full label keeps the canvas content as large as
            // the label even when the elements cover less of it.
            var myRectangle = new Rectangle
            {
                Width = width,
                Height = height,
                StrokeThickness = 1,
                Stroke = Brushes.Transparent
            };

            labels_canvas.Children.Add(myRectangle);

            return labels_canvas;
        }

        private void AddCanvas(Canvas labels_canvas, double width, double height)
        {
            // Each placed label is a new canvas painted with a brush of the label canvas, so one
            // drawing can appear many times on the page.
            VisualBrush brush = new VisualBrush(labels_canvas);

            if (_properties.ConfigureVisualBrush)
            {
                brush.TileMode = TileMode.None;
                brush.AlignmentX = AlignmentX.Left;
                brush.AlignmentY = AlignmentY.Top;
                brush.Stretch = Stretch.None;
            }

            var canvas = new Canvas();
            canvas.Background = brush;
            canvas.Width = width;
            canvas.Height = height;
            SetupCanvas(canvas);

            Canvas.SetLeft(canvas, _currentX);
            Canvas.SetTop(canvas, _currentY);
            _currentPage.Children.Add(canvas);
        }

        private void AddLineBreak()
        {
            // Steps down by the tallest label of the row plus the vertical gap; on an empty row
            // only the gap is added.
            _currentY += _lineY + _properties.LabelGapHeight;
            _lineY = 0;
            _currentX = 0;
        }

        private void AddNewPage()
        {
            _currentPage = new Canvas();
            _currentPage.Width = _properties.PrintableAreaWidth;
            _currentPage.Height = _properties.PrintableAreaHeight;
            _currentPage.Margin = new Thickness(_properties.MarginLeft, _properties.MarginTop, _properties.MarginRight, _properties.MarginBottom);
            SetupCanvas(_currentPage);
            _currentPage.Resources.Add(typeof(TextBox), Application.Current.FindResource("TextBoxPrint"));
            _allPages.Add(_currentPage);
            _currentX = 0;
            _currentY = 0;
            _lineY = 0;
        }

        private void AdvanceCurrentPosition(double width, double height)
        {
            _currentX += width + _properties.LabelGapWidth;

            if (height > _lineY)
                _lineY = height;
        }

        private void EnsureCanFit(double width, double height)
        {
            // The checks apply only away from the row or page start, so a label larger than the
            // printable area is still placed at the origin. Example: printable width 700, gap 5
            // and width 189.5 fill x at 0, 194.5 and 389; at 583.5 the label would end at 773, so
            // the row breaks before the height test runs.
            if (_currentX > 0 && _currentX + width > _properties.PrintableAreaWidth)
                AddLineBreak();

            if (_currentY > 0 && _currentY + height > _properties.PrintableAreaHeight)
                AddNewPage();
        }

        private void SetupCanvas(Canvas canvas)
        {
            RenderOptions.SetBitmapScalingMode(canvas, _properties.BitmapScalingMode);
            canvas.UseLayoutRounding = _properties.ShouldUseLayoutRounding;
        }
    }
}
