/*
 * Builds the WPF Image that shows an EL_Graphics element on the label canvas. GetGraphicsSource
 * chooses the bitmap. The DataMatrix, QRcode, Code128 and Code39 flags generate a symbol through
 * CodeManager. Every other flag loads a file from the Graphics folder under Globals.baseDir, and
 * falls back to a fixed picture when the name is empty, holds an import tag or names no existing
 * file. draw takes that source, positions and sizes the image through
 * GUI_Utils.updateControlMargin, and shrinks printed codes inside their box by the quiet-zone
 * settings.
 */
using PelvaFen.Code;
using PelvaFen.Code.LabelPrinting;
using PelvaFen.Code.XmlElements;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace PelvaFen.MainWindowCode.ElementRenders
{
    internal static class ImageRender
    {
        internal static BitmapImage GetGraphicsSource(EL_Graphics graphics, PrintingContext context)
        {
            Check.IsNotNull(graphics, nameof(graphics));
            Check.IsNotNull(context, nameof(context));

            // In preview mode each code symbol encodes PrintingContext.CodeBarNoDataText, so
            // GetCodeBarData is called only when printing.
            switch (graphics.Flag)
            {
                case EL_Graphics.FlagValue.DataMatrix:
                    return CodeManager.GenerateDataMatrix(context.IsPreviewMode ? PrintingContext.CodeBarNoDataText : context.GetCodeBarData());
                case EL_Graphics.FlagValue.QRcode:
                    return CodeManager.GenerateQRCode(context.IsPreviewMode ? PrintingContext.CodeBarNoDataText : context.GetCodeBarData());
                case EL_Graphics.FlagValue.Code128:
                    return CodeManager.GenerateCode128(context.IsPreviewMode ? PrintingContext.CodeBarNoDataText : context.GetCodeBarData());
                case EL_Graphics.FlagValue.Code39:
                    return CodeManager.GenerateCode39(context.IsPreviewMode ? PrintingContext.CodeBarNoDataText : context.GetCodeBarData());
                // Reached by FlagValue.None and by any flag not listed above, so these elements
                // are treated as picture files.
                default:
                    Uri bitmap;
                    string FileName = graphics.FileName;
                    if (String.IsNullOrEmpty(FileName))
                    {
                        // An empty or null name shows empty.bmp rather than trying to load a
                        // directory path.
                        bitmap = new Uri(Path.Combine(Globals.baseDir, "Graphics", "empty.bmp"));
                    }
                    else if (Utils.IsImportTagExist(FileName)) //graphics to specimen
                    {
                        bitmap = new Uri(Path.Combine(Globals.baseDir, "Graphics", "tag.bmp"));
                    }
                    else
                    {
                        // The name is resolved inside the Graphics folder. If the file is missing,
                        // nofile.png is shown instead of the BitmapImage constructor failing on
                        // it.
                        string filepath = Path.Combine(Globals.baseDir, "Graphics", FileName);
                        if (File.Exists(filepath))
                            bitmap = new Uri(filepath); //load from whole path
                        else
                            bitmap = new Uri(Path.Combine(Globals.baseDir, "Graphics", "nofile.png"));
                    }

                    return new BitmapImage(bitmap);
            }
        }

        internal static FrameworkElement draw(EL_Graphics graphics, PrintingContext context)
        {
            Image myImage = new Image();
            // The source is chosen before layout. Width and Height below come from the element,
            // not from the bitmap's pixel size.
            myImage.Source = GetGraphicsSource(graphics, context);

            GUI_Utils.updateControlMargin(graphics, myImage);

            // updateControlMargin has already set these sizes; they are set again here so the
            // quiet-zone shrink below starts from the full box.
            myImage.Height = graphics.Height * 3.79;
            myImage.Width = graphics.Width * 3.79;
            myImage.HorizontalAlignment = HorizontalAlignment.Center;
            myImage.VerticalAlignment = VerticalAlignment.Center;

            // Printed barcodes keep the quiet zones of the settings, in mm, blank inside their box.
            if (!context.IsPreviewMode && graphics.Flag != EL_Graphics.FlagValue.None)
            {
                // The margin shifts the image right and down within its canvas position, and the
                // size loses both zones. Example: Width 20 with left and right zones of 2 each
                // gives 75.8 minus 15.16 = 60.64. Math.Max stops zones wider than the box from
                // producing a negative size, which WPF rejects.
                myImage.Margin = new Thickness(Globals.LeftMarginQuietZone * 3.79, Globals.TopMarginQuietZone * 3.79, 0, 0);
                myImage.Width = Math.Max(0, myImage.Width - (Globals.LeftMarginQuietZone + Globals.RightMarginQuietZone) * 3.79);
                myImage.Height = Math.Max(0, myImage.Height - (Globals.TopMarginQuietZone + Globals.BottomMarginQuietZone) * 3.79);
            }
            return myImage;
        }

        /// <summary>
        /// These buttons are displayed in GUI in the template panel if this ELEMENT is selected
        /// </summary>
        public static readonly HashSet<ActionButtonsEnum> ActionButtons = new HashSet<ActionButtonsEnum>() {
            ActionButtonsEnum.ESymbol_male, ActionButtonsEnum.ESymbol_female, ActionButtonsEnum.ESymbol_none, ActionButtonsEnum.ESymbol_import, ActionButtonsEnum.ESymbol_open, ActionButtonsEnum.ESymbol_datamatrix,
            ActionButtonsEnum.ETextbox_text_func, ActionButtonsEnum.ETextbox_ddbFunctions,
            ActionButtonsEnum.ESymbol_qrcode, ActionButtonsEnum.ESymbol_code128, ActionButtonsEnum.ESymbol_code39,
            ActionButtonsEnum.EObject_delete, ActionButtonsEnum.EObject_duplicate, ActionButtonsEnum.EObject_horizontal_center, ActionButtonsEnum.EObject_vertical_center, ActionButtonsEnum.EObject_top, ActionButtonsEnum.EObject_left, ActionButtonsEnum.EObject_width, ActionButtonsEnum.EObject_height
        };
    }
}
