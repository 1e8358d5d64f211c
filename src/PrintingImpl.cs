using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;
using System.Windows.Shapes;
using System.IO.Packaging;
using System.Windows.Markup;
using System.Collections.Generic;
using System.Linq;
using System.Printing;


namespace PelvaFen
{
    //prepare labels, calculate coordinates, create document
    public static class PrintingImpl
    {
        //xps
        private static string tmp_xps_filename = "_bufor_xps.xps";

        /// <summary>
        /// Paper orientation and size must be one of the strings accepted by setupPrintDialog.
        /// previewPaperWidthHeight holds the page width and height in millimetres.
        /// </summary>
        public class PrintArgs
        {
            public string paperOrientation;
            public string paperSize;
            public double[] previewPaperWidthHeight;
        }

        public static void print(IPrintGUI parent, PrintArgs _params)
        {
            var dialog = new PrintDialog();
            setupPrintDialog(dialog, _params.paperOrientation, _params.paperSize);

            PrintShared.PrintProperties properties = parent.setupPrintProperties();
            List<Canvas> all_canvases = prepare_labels(parent, properties, false);
            // The page range below is taken from this document, so it must be built before the
            // dialog is shown.
            FixedDocument doc = setupFixedDocument(all_canvases, properties, _params.previewPaperWidthHeight);
             
            dialog.PageRangeSelection = PageRangeSelection.UserPages;
            dialog.UserPageRangeEnabled = false;
            dialog.PageRange = new PageRange(1, doc.Pages.Count);
            
            bool? dialog_show_result = dialog.ShowDialog();
            // A cancelled or closed dialog gives false or null, and nothing is printed.
            if (dialog_show_result != true) return;

            //I have noticed that if the file is too big, after the printer panel widow closing printing is turned off (Epson XP-325)
            //so it is better to use xps to rasterize it to smaller image
            if (!Globals.ch_xps)
            {
                // Output quality is set again here, after ShowDialog, where the user's choices may
                // have replaced the ticket.
                dialog.PrintTicket.OutputQuality = OutputQuality.Photographic;
                printNormal(dialog, doc);
            }
            else //ch_xps
            {
                dialog.PrintTicket.OutputQuality = OutputQuality.Photographic;
                printXPS3(dialog, doc);
            }
        }

        private static void printNormal(PrintDialog dialog, FixedDocument doc)
        {
            dialog.PrintDocument(doc.DocumentPaginator, "PelvaFen print");
        }

        /// <summary>
        /// The document is written to a temporary XPS file and then printed from that file.
        /// </summary>
        private static void printXPS3(PrintDialog dialog, FixedDocument doc)
        {
            saveXPS(doc);
            printXPS_impl(dialog);
            
            // Afterwards the page canvases are removed from their FixedPages, so the same canvases
            // can be given a parent again in a later layout.
            foreach (var fixedPage in doc.Pages.Select(pageContent => pageContent.Child))
            {
                fixedPage.Children.Clear();
            }
        }
        //based on: http://stackoverflow.com/questions/4718915/how-to-set-printqueue-properties-with-printdocument
        //          http://msdn.microsoft.com/en-us/library/aa969373.aspx
        //          http://stackoverflow.com/questions/2937524/xpsdocument-to-document-xps
        //          https://social.msdn.microsoft.com/Forums/vstudio/en-US/010e3260-0849-4c5a-8656-8c93004e3952/printing-on-wpf-with-page-oriented-pagesetupdialog?forum=wpf
        private static void saveXPS(FixedDocument doc)
        {
            // The fixed file name is reused, so any earlier buffer file is deleted first.
            if (File.Exists(tmp_xps_filename))
                File.Delete(tmp_xps_filename);

            // Disposing the XpsDocument closes the file, so the print step can open it again for
            // reading.
            using(var package_buf = new XpsDocument(tmp_xps_filename, FileAccess.ReadWrite))
            {
                var xpsWriter = XpsDocument.CreateXpsDocumentWriter(package_buf);
                xpsWriter.Write(doc);
            }
        }
        private static void printXPS_impl(PrintDialog dialog)
        {
            string filename = tmp_xps_filename;
            
            //Create a uri for the package
            Uri packageUri = new Uri(string.Format("memorystream://{0}", filename));
            
            //Open package for reading
            using (Package package = Package.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // The package is registered under a URI so XpsDocument can resolve its parts.
                // finally unregisters it even if printing throws.
                try
                {
                    //Add the package to the global collection of packages
                    PackageStore.AddPackage(packageUri, package);

                    //Open XPS document
                    using (XpsDocument xpsDocument = new XpsDocument(package, CompressionOption.Fast, packageUri.ToString()))
                    {
                        FixedDocumentSequence sequence = xpsDocument.GetFixedDocumentSequence();
                        
                        DocumentPaginator paginator = sequence.DocumentPaginator;

                        dialog.PrintTicket.OutputQuality = OutputQuality.Photographic;
                        dialog.PrintDocument(paginator, "PelvaFen print");
                    }
                }
                finally
                {
                    //Remove the package from the global collection of packages
                    PackageStore.RemovePackage(packageUri);
                }
            }//end package using
        }

        private static void setupPrintDialog(PrintDialog dialog, string paperOrientation, string paperSize)
        {
            switch (paperOrientation)
            {
                case "Portrait": dialog.PrintTicket.PageOrientation = PageOrientation.Portrait; break;
                case "Landscape": dialog.PrintTicket.PageOrientation = PageOrientation.Landscape; break;
                default: throw new NotImplementedException("PaperOrientation " + paperOrientation);
            }

            dialog.PrintTicket.OutputQuality = OutputQuality.Photographic;

            switch(paperSize)
            {
                //based on http://stackoverflow.com/questions/29942649/pagemediasize-bad-print-size
                //american
                case "Letter" : dialog.PrintTicket.PageMediaSize = new PageMediaSize(PageMediaSizeName.NorthAmericaLetter); return;
                // Half Letter has no named size here, so it is given as 139.70 x 215.90 with
                // PageMediaSizeName.Unknown.
                case "Half Letter" : dialog.PrintTicket.PageMediaSize = new PageMediaSize(PageMediaSizeName.Unknown, 139.70, 215.90); return;
                case "Legal" : dialog.PrintTicket.PageMediaSize = new PageMediaSize(PageMediaSizeName.NorthAmericaLegal); return;
                //iso
                case "A3" : dialog.PrintTicket.PageMediaSize = new PageMediaSize(PageMediaSizeName.ISOA3); return;
                case "A4" : dialog.PrintTicket.PageMediaSize = new PageMediaSize(PageMediaSizeName.ISOA4); return;
                case "A5" : dialog.PrintTicket.PageMediaSize = new PageMediaSize(PageMediaSizeName.ISOA5); return;
                case "A6" : dialog.PrintTicket.PageMediaSize = new PageMediaSize(PageMediaSizeName.ISOA6); return;
                //jis
                case "B4 (JIS)" : dialog.PrintTicket.PageMediaSize = new PageMediaSize(PageMediaSizeName.JISB4); return;
                case "B5 (JIS)" : dialog.PrintTicket.PageMediaSize = new PageMediaSize(PageMediaSizeName.JISB5); return;
                case "B6 (JIS)" : dialog.PrintTicket.PageMediaSize = new PageMediaSize(PageMediaSizeName.JISB6); return;
                case "Hagaki" : dialog.PrintTicket.PageMediaSize = new PageMediaSize(PageMediaSizeName.JapanHagakiPostcard); return;

                // Any other size string throws, as an unknown orientation does above.
                default: throw new NotImplementedException("PaperSize " + paperSize);
            }
        }
        
        
        //---------------------------------------------------------

        
        private class PrintingStruct
        {
            /// <summary>
            /// These fields hold the cursor position on the current page canvas. line_y is the
            /// tallest label in the current row and sets how far the next row moves down.
            /// </summary>
            public double current_x;
            public double current_y;
            public double line_y;
            public double margin_right;
            public double margin_bottom;

            public double width;
            public double height;

            public Canvas current_canvas;
        }
        
        /// <summary>
        /// Lays out every label of every set across page canvases and returns the pages in order.
        /// The first page is created before any labels, so the list always has at least one page.
        /// </summary>
        public static List<Canvas> prepare_labels(IPrintGUI parent, PrintShared.PrintProperties properties, bool preview)
        {
            List<Canvas> all_canvases = new List<Canvas>();
            var color = new SolidColorBrush(Colors.White);

            PrintingStruct current_vars = new PrintingStruct() {
                current_x = 0,
                current_y = 0,
                line_y = 0,

                current_canvas = setupPrintCanvas(parent, properties)
            };
            all_canvases.Add(current_vars.current_canvas);
            // The 3.82 factor turns the option value into layout units, and is used for label
            // sizes too. A margin of 2 gives 7.64.
            current_vars.margin_right = Convert.ToDouble(parent.getOption(PrintShared.PrintOptionEnum.Label_Margin_Right)) * 3.82;
            current_vars.margin_bottom = Convert.ToDouble(parent.getOption(PrintShared.PrintOptionEnum.Label_Margin_Bottom)) * 3.82;

            DranoroLabelList.forEachLabel(delegate(LabelSet labelset)
                {
                    labelset.Init();

                    current_vars.width = labelset.LabelWidth * 3.82;
                    current_vars.height = labelset.LabelHeight * 3.82;
                    var elements = labelset.Elements;
                    int quantity = labelset.LabelQuantity;

                        // The special template forces a row break both before and after its
                        // labels, when that global is on.
                        if (labelset.TemplateName == Globals.special_template_name)
                            if (Globals.special_template)
                                addLineBreak(current_vars);
                    
                    // A set with zero or negative quantity adds nothing, though the row break
                    // before it has already happened.
                    if (quantity < 1) return;

                    // The preview draws each set once and reuses that canvas for every copy, so
                    // per-copy content is not shown in the preview.
                    if (preview)
                    {
                        dynamic canvas_pair = createLabelsCanvas(current_vars.width, current_vars.height, elements, labelset);
                        Canvas labels_canvas = canvas_pair.labels_canvas;

                        for (int i = 0; i < quantity; ++i) {
                            addCanvas(parent, labels_canvas, current_vars, properties, all_canvases);
                        }
                    }
                    else //print
                    {
                        int ordinal = 0;
                        dynamic canvas_pair = createLabelsCanvas(current_vars.width, current_vars.height, elements, labelset, ordinal);
                        ordinal++;
                        Canvas labels_canvas = canvas_pair.labels_canvas;

                        addCanvas(parent, labels_canvas, current_vars, properties, all_canvases);
                        // When any element needs a unique canvas, each copy is drawn again with
                        // its own ordinal, 0 to quantity-1. Otherwise the first canvas is
                        // repeated.
                        if (canvas_pair.needs_unique_canvas)
                        {
                            for (; ordinal < quantity; ++ordinal)
                            {
                                dynamic unique_pair = createLabelsCanvas(current_vars.width, current_vars.height, elements, labelset, ordinal);
                                labels_canvas = unique_pair.labels_canvas;
                                addCanvas(parent, labels_canvas, current_vars, properties, all_canvases);
                            }
                        }
                        else
                        {
                            for (; ordinal < quantity; ++ordinal)
                            {
                                addCanvas(parent, labels_canvas, current_vars, properties, all_canvases);
                            }
                        }
                    }

                    if (Globals.line_break) addLineBreak(current_vars);
                        if (labelset.TemplateName == Globals.special_template_name)
                            if (Globals.special_template)
                                addLineBreak(current_vars);
                } );

            return all_canvases;
        }

        private static object createLabelsCanvas(double width, double height, List<Element> elements, LabelSet labelset, int ordinal=-1)
        {
            bool needs_unique_canvas = false;

            Canvas labels_canvas = new Canvas {
                Width = width, 
                Height = height 
            };
            
            foreach (var element in elements)
            {
                // In preview the ordinal stays at the default of -1.
                var el = DranoroLabelManager.drawElement(element, labelset, ordinal);
                var elem = el.ui_elem;
                if (el.needs_unique_canvas) needs_unique_canvas = true;

                if(elem != null) {
                    labels_canvas.Children.Add(elem);
                }
            }

            //this is so that a fixed multiple labels has always the same width and height, no matter the inside elements
            var rect = new Rectangle {
                Width = width, 
                Height = height, 
                StrokeThickness = 1d,
                Stroke = new SolidColorBrush(Colors.Transparent)
            };
            // This transparent rectangle is added last and makes the canvas keep the full label
            // size.
            labels_canvas.Children.Add(rect);

            return new {
                labels_canvas = labels_canvas, 
                needs_unique_canvas = needs_unique_canvas
            };
        }

        private static void addLineBreak(PrintingStruct s)
        {
            s.current_y += s.line_y + s.margin_bottom;
            s.line_y = 0;
            s.current_x = 0;
        }
        private static void canvas_checkIfCanFit(IPrintGUI parent, PrintingStruct s, PrintShared.PrintProperties properties, List<Canvas> all_canvases)
        {
            // A new row starts only when the row already holds a label, so a label wider than the
            // page still goes in alone instead of looping.
            if (s.current_x > 0 && (s.current_x + s.width) > properties.max_x)
            {
                s.current_y += s.line_y + s.margin_bottom;
                s.line_y = 0;
                s.current_x = 0;
            }
            // The same guard applies to pages: a label taller than the page is placed on an empty
            // page instead of adding pages without end.
            if (s.current_y > 0 && (s.current_y + s.height) > properties.max_y)
            {
                s.current_canvas = setupPrintCanvas(parent, properties);
                all_canvases.Add(s.current_canvas);
                s.current_y = 0;
                s.line_y = 0;
                s.current_x = 0;
            }
        }
        private static void addCanvas(IPrintGUI parent, Canvas labels_canvas, PrintingStruct s, PrintShared.PrintProperties properties, List<Canvas> all_canvases)
        {
            canvas_checkIfCanFit(parent, s, properties, all_canvases);

            // The label is painted as a VisualBrush background, so one labels_canvas can be shown
            // in many places. A UIElement can have only one parent.
            VisualBrush brush = new VisualBrush(labels_canvas);
            if (true.Equals(parent.getOption(PrintShared.PrintOptionEnum.VisualBrush)))
            {
                brush.TileMode = TileMode.None;
                brush.AlignmentX = AlignmentX.Left; brush.AlignmentY = AlignmentY.Top;
                brush.Stretch = Stretch.None;
            }

            Canvas labels_parent_canvas = new Canvas();
            labels_parent_canvas.Background = brush;
            labels_parent_canvas.Width = s.width;
            labels_parent_canvas.Height = s.height;

            setupCanvas(labels_parent_canvas, parent);
        
            Canvas.SetLeft(labels_parent_canvas, s.current_x);
            Canvas.SetTop(labels_parent_canvas, s.current_y);
            s.current_canvas.Children.Add(labels_parent_canvas);


            canvas_advancePosition(s);
        }
        private static void canvas_advancePosition(PrintingStruct s)
        {
            s.current_x += s.width + s.margin_right;
            // The row height grows to the tallest label in the row, which the next row break adds
            // to current_y.
            if(s.height > s.line_y) s.line_y = s.height;
        }

        private static Canvas setupPrintCanvas(IPrintGUI parent, PrintShared.PrintProperties properties)
        {
            Canvas canvas = new Canvas();
            // TextBoxes on the page use the TextBoxPrint style, which must exist in the
            // application resources or FindResource throws.
            canvas.Resources.Add(typeof(TextBox), Application.Current.FindResource("TextBoxPrint"));

            setupCanvas(canvas, parent);
            canvas.Margin = new Thickness(properties.left, properties.top, properties.right, properties.bottom);
            canvas.Width = properties.max_x;
            canvas.Height = properties.max_y;

            return canvas;
        }
        private static void setupCanvas(Canvas c, IPrintGUI parent)
        {
            RenderOptions.SetBitmapScalingMode(c, (BitmapScalingMode)parent.getOption(PrintShared.PrintOptionEnum.BitmapScalingMode));
            c.UseLayoutRounding = Convert.ToBoolean(parent.getOption(PrintShared.PrintOptionEnum.UseLayoutRounding));
        }
        
        public static FixedDocument setupFixedDocument(List<Canvas> canvases, 
                                                PrintShared.PrintProperties properties, double[] previewPaperWidthHeight)
        {
            FixedDocument doc = new FixedDocument();

            foreach (var canvas in canvases)
            {
                // Canvases are measured and arranged before they are added, so each FixedPage gets
                // laid-out content.
                canvas.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                canvas.Arrange(new Rect(new Point(0, 0), canvas.DesiredSize));

                PageContent page = new PageContent();
                FixedPage fixedPage = new FixedPage();
                //Treat 1 inch as 96 points

                //in mm
                double w_mm = previewPaperWidthHeight[0];
                double h_mm = previewPaperWidthHeight[1];
                //to points
                double width = w_mm * 3.7795275593333;
                double height = h_mm * 3.7795275593333;

                fixedPage.Width = width;
                fixedPage.Height = height;
                fixedPage.Children.Add(canvas);
                ((IAddChild)page).AddChild(fixedPage);
                doc.Pages.Add(page);
            }

            return doc;
        }
    }
}
