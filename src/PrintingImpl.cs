/*
 * Lays the program's labels out on page canvases, wraps them in a fixed document whose pages all
 * share one paper size, and prints it through a print dialog. print sets the dialog's orientation
 * and paper size first and builds the document before the dialog is shown. After confirmation it
 * either sends the document straight to the printer or writes it to a temporary XPS file and
 * prints that file after reopening it. prepare_labels and setupFixedDocument are public, and the
 * preview builds its pages through prepare_labels.
 */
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
        /// paperOrientation and paperSize must be among the strings setupPrintDialog accepts.
        /// previewPaperWidthHeight holds width then height in millimetres.
        /// </summary>
        public class PrintArgs
        {
            public string paperOrientation;
            public string paperSize;
            public double[] previewPaperWidthHeight;
        }

        /// <summary>
        /// Throws NotImplementedException from setupPrintDialog for an unknown orientation or size,
        /// before any label is prepared.
        /// </summary>
        public static void print(IPrintGUI parent, PrintArgs _params)
        {
            var dialog = new PrintDialog();
            setupPrintDialog(dialog, _params.paperOrientation, _params.paperSize);

            PrintShared.PrintProperties properties = parent.setupPrintProperties();
            // Passes false for preview, so this builds a fresh page set separate from the
            // preview's cached canvases.
            List<Canvas> all_canvases = prepare_labels(parent, properties, false);
            FixedDocument doc = setupFixedDocument(all_canvases, properties, _params.previewPaperWidthHeight);
             
            // The range covers every page of the document, and the user cannot edit it in the
            // dialog.
            dialog.PageRangeSelection = PageRangeSelection.UserPages;
            dialog.UserPageRangeEnabled = false;
            dialog.PageRange = new PageRange(1, doc.Pages.Count);
            
            bool? dialog_show_result = dialog.ShowDialog();
            // ShowDialog returns null or false when the dialog is closed without confirming, and
            // nothing is printed then.
            if (dialog_show_result != true) return;

            //I have noticed that if the file is too big, after the printer panel widow closing printing is turned off (Epson XP-325)
            //so it is better to use xps to rasterize it to smaller image
            if (!Globals.ch_xps)
            {
                // The global flag chooses between direct printing and printing through the
                // temporary XPS file.
                dialog.PrintTicket.OutputQuality = OutputQuality.Photographic;
                printNormal(dialog, doc);
            }
            else //ch_xps
            {
                dialog.PrintTicket.OutputQuality = OutputQuality.Photographic;
                printXPS(dialog, doc);
            }
        }

        private static void printNormal(PrintDialog dialog, FixedDocument doc)
        {
            dialog.PrintDocument(doc.DocumentPaginator, "PelvaFen print");
        }

        /// <summary>
        /// The file is written and fully closed before it is reopened for reading.
        /// </summary>
        private static void printXPS(PrintDialog dialog, FixedDocument doc)
        {
            saveXPS(doc);
            printXPS_impl(dialog);
            
            // Detaches each canvas from its fixed page once the job has been sent.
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
            // Deleting any earlier file makes the new package start empty. The name is relative,
            // so the file lives in the current working directory.
            if (File.Exists(tmp_xps_filename))
                File.Delete(tmp_xps_filename);

            // Disposing the package flushes and closes the file, which printXPS_impl then opens.
            using(var package_buf = new XpsDocument(tmp_xps_filename, FileAccess.ReadWrite))
            {
                var xpsWriter = XpsDocument.CreateXpsDocumentWriter(package_buf);
                xpsWriter.Write(doc);
            }
        }
        /// <summary>
        /// Opens the temporary file read-only as a package and registers it under a made-up URI.
        /// XpsDocument then resolves the document's parts through that URI, and the paginator of
        /// its fixed document sequence is sent to the printer.
        /// </summary>
        private static void printXPS_impl(PrintDialog dialog)
        {
            string filename = tmp_xps_filename;
            
            //Create a uri for the package
            Uri packageUri = new Uri(string.Format("memorystream://{0}", filename));
            
            //Open package for reading
            using (Package package = Package.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // The finally block unregisters the URI even if printing throws, so a later print
                // can register the same URI again.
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

        /// <summary>
        /// Sets orientation and media size on the dialog's print ticket. Only the listed strings
        /// are accepted, and anything else throws NotImplementedException.
        /// </summary>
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
                // Half Letter has no named size here, so it is given as 139.70 x 215.90 mm, in
                // 1/96-inch units, with PageMediaSizeName.Unknown.
                case "Half Letter" : dialog.PrintTicket.PageMediaSize = new PageMediaSize(PageMediaSizeName.Unknown, 139.70 * CONSTS.universal_PointToPrintMilimeter, 215.90 * CONSTS.universal_PointToPrintMilimeter); return;
                // Every size case except Half Letter uses a named media size and leaves the width
                // and height to the named size.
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

                default: throw new NotImplementedException("PaperSize " + paperSize);
            }
        }
        
        
        //---------------------------------------------------------

        
        /// <summary>
        /// Lays out every label of the program's label list across page canvases with
        /// PrintLabelSetPreparer and returns the pages in order; there is always at least one page.
        /// The label gaps are millimetres, turned into layout units at 3.79 per mm as the labels are.
        /// </summary>
        public static List<Canvas> prepare_labels(IPrintGUI parent, PrintShared.PrintProperties properties, bool preview)
        {
            // Copies margins and printable area across unchanged. Gaps are converted from
            // millimetres, so a 2 mm gap becomes 7.58. The BitmapScalingMode option must unbox to
            // that enum, or the cast throws. true.Equals yields true only for a boxed true, so a
            // missing or non-bool VisualBrush option counts as false rather than throwing.
            var preparerProperties = new Code.LabelPrinting.PrintProperties
            {
                MarginLeft = properties.left,
                MarginTop = properties.top,
                MarginRight = properties.right,
                MarginBottom = properties.bottom,
                PrintableAreaWidth = properties.max_x,
                PrintableAreaHeight = properties.max_y,
                LabelGapWidth = Convert.ToDouble(parent.getOption(PrintShared.PrintOptionEnum.Label_Margin_Right)) * 3.79,
                LabelGapHeight = Convert.ToDouble(parent.getOption(PrintShared.PrintOptionEnum.Label_Margin_Bottom)) * 3.79,
                BitmapScalingMode = (BitmapScalingMode)parent.getOption(PrintShared.PrintOptionEnum.BitmapScalingMode),
                ShouldUseLayoutRounding = Convert.ToBoolean(parent.getOption(PrintShared.PrintOptionEnum.UseLayoutRounding)),
                ConfigureVisualBrush = true.Equals(parent.getOption(PrintShared.PrintOptionEnum.VisualBrush))
            };

            // The label list comes from a static member of MainWindowCode, not from the host
            // window.
            return new Code.LabelPrinting.PrintLabelSetPreparer(preparerProperties)
                .PreparePages(MainWindowCode.DranoroLabelList.LabelsList, preview);
        }

        /// <summary>
        /// Each canvas becomes exactly one page, so the document's page count equals the number of
        /// canvases, which print uses as its page range.
        /// </summary>
        public static FixedDocument setupFixedDocument(List<Canvas> canvases, 
                                                PrintShared.PrintProperties properties, double[] previewPaperWidthHeight)
        {
            FixedDocument doc = new FixedDocument();

            foreach (var canvas in canvases)
            {
                // Lays out each canvas before it is put on a fixed page.
                canvas.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                canvas.Arrange(new Rect(new Point(0, 0), canvas.DesiredSize));

                PageContent page = new PageContent();
                FixedPage fixedPage = new FixedPage();
                //Treat 1 inch as 96 points

                //in mm
                double w_mm = previewPaperWidthHeight[0];
                double h_mm = previewPaperWidthHeight[1];
                //to points
                double width = w_mm * CONSTS.universal_PointToPrintMilimeter;
                // Every page takes the same paper size, converted from millimetres with the same
                // factor the Half Letter case uses.
                double height = h_mm * CONSTS.universal_PointToPrintMilimeter;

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
