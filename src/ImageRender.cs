/*
 * Builds Image controls for EL_Graphics elements and outlines the selected image. draw picks the
 * picture from the element's Flag: one of four barcode generators, fed with the label's code data
 * for the given ordinal, or else a file under the Graphics folder with fallback pictures.
 * renderFocusOnObject adds a blue rectangle to the shared canvas, bound to the image's position
 * and size, and passes an undo action to ElementsManager.setClickedObject. init must supply the
 * canvas before any image is focused, because renderFocusOnObject adds to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;


namespace PelvaFen
{
    public static class ImageRender
    {
        /// <summary>
        /// Canvas set by init; the focus rectangles are added to it and removed from it.
        /// </summary>
        private static Canvas canvas;

        /// <summary>
        /// Returns the shared static list, so a caller that changes it changes the buttons for
        /// every image.
        /// </summary>
        public static List<ActionButtonsEnums> getActionButtons()
        {
            return graphics_actionButtons;
        }


        internal static FrameworkElement draw(EL_Graphics graphics, int optional_ordinal, LabelSet label)
        {
            // Example: with baseDir "C:\app" and FileName "logo.png" this gives
            // "C:\app\Graphics\logo.png". Because this path is rooted, the Path.Combine calls
            // below return it unchanged.
            String filename = global::PelvaFen.Globals.baseDir + "\\Graphics\\" + graphics.FileName;
            Image renderGraphics = new Image();
            ImageSource imgSource;


            // A barcode Flag takes precedence over FileName; any other Flag value loads a file
            // picture.
            switch (graphics.Flag)
            {
                case "DataMatrix":
                    imgSource = CodeManager.GenerateDataMatrix(DranoroLabelList.getCodeBarData(label, optional_ordinal));
                    break;
                case "QRcode":
                    imgSource = CodeManager.GenerateQRCode(DranoroLabelList.getCodeBarData(label, optional_ordinal));
                    break;
                case "Code128":
                    imgSource = CodeManager.GenerateCode128(DranoroLabelList.getCodeBarData(label, optional_ordinal));
                    break;
                case "Code39":
                    imgSource = CodeManager.GenerateCode39(DranoroLabelList.getCodeBarData(label, optional_ordinal));
                    break;

                default:
                    // When Utils.IsImportTagExist reports true for the name, the tag.bmp picture
                    // is shown instead of the named file.
                    if (Utils.IsImportTagExist(graphics.FileName))
                    {
                        imgSource = new BitmapImage(new Uri(System.IO.Path.Combine(global::PelvaFen.Globals.baseDir, "Graphics", "tag.bmp")));
                    }
                    else
                    {
                        if (File.Exists(System.IO.Path.Combine(global::PelvaFen.Globals.baseDir, "Graphics", filename)))
                        {
                            imgSource = new BitmapImage(new Uri(System.IO.Path.Combine(global::PelvaFen.Globals.baseDir, "Graphics", filename)));
                        }
                        else
                        {
                            // A file that is missing is shown as nofile.png, so draw still returns
                            // an Image.
                            imgSource = new BitmapImage(new Uri(System.IO.Path.Combine(global::PelvaFen.Globals.baseDir, "Graphics", "nofile.png")));
                        }
                    }
                    break;
            }

            renderGraphics.Source = imgSource;
            GUI_Utils.updateControlMargin(graphics, renderGraphics);
            // Sizes are stored in points and scaled to screen units; left and top alignment make
            // the margin set above decide the position.
            renderGraphics.Height = graphics.Height * CONSTS.POINT_TO_SCREEN_SCALE;
            renderGraphics.Width = graphics.Width * CONSTS.POINT_TO_SCREEN_SCALE;
            renderGraphics.HorizontalAlignment = HorizontalAlignment.Left;
            renderGraphics.VerticalAlignment = VerticalAlignment.Top;
            return renderGraphics;
        }


        public static void renderFocusOnObject(FrameworkElement graphic_el)
        {
            var image = (Image)graphic_el;
            var myRectangle = new Rectangle();
            myRectangle.Stroke = new SolidColorBrush { Color = Colors.Blue };
            myRectangle.StrokeThickness = 0.2;

            // Each binding follows the image's own property, so the outline moves and resizes with
            // the image while it is selected.
            var _leftBinding = new Binding
            {
                Source = image,
                Path = new PropertyPath(Canvas.LeftProperty)
            };
            BindingOperations.SetBinding(myRectangle, Canvas.LeftProperty, _leftBinding);
            var _topBinding = new Binding
            {
                Source = image,
                Path = new PropertyPath(Canvas.TopProperty)
            };
            BindingOperations.SetBinding(myRectangle, Canvas.TopProperty, _topBinding);
            var _widthBinding = new Binding
            {
                Source = image,
                Path = new PropertyPath(Image.WidthProperty)
            };
            BindingOperations.SetBinding(myRectangle, Rectangle.WidthProperty, _widthBinding);
            var _heightBinding = new Binding
            {
                Source = image,
                Path = new PropertyPath(Image.HeightProperty)
            };
            BindingOperations.SetBinding(myRectangle, Rectangle.HeightProperty, _heightBinding);
            canvas.Children.Add(myRectangle);

            // The undo action removes the bindings and the rectangle, leaving the canvas as it was
            // before selection.
            var clear_fn = new Action(
            () =>
            {
                BindingOperations.ClearBinding(myRectangle, Canvas.LeftProperty);
                BindingOperations.ClearBinding(myRectangle, Canvas.TopProperty);
                BindingOperations.ClearBinding(myRectangle, Rectangle.WidthProperty);
                BindingOperations.ClearBinding(myRectangle, Rectangle.HeightProperty);
                canvas.Children.Remove(myRectangle);
                myRectangle = null;
            }
            );

            // setClickedObject runs the previous selection's undo action before storing this one.
            ElementsManager.setClickedObject(image, clear_fn);
        }


        internal static void init(Canvas eL_Canvas)
        {
            canvas = eL_Canvas;
        }

        /// <summary>
        /// Buttons offered while an image is selected: symbol and barcode choices, import and open,
        /// plus the common object actions.
        /// </summary>
        private static readonly List<ActionButtonsEnums> graphics_actionButtons = new List<ActionButtonsEnums>
        {
            ActionButtonsEnums.ESymbol_male,
            ActionButtonsEnums.ESymbol_female,
            ActionButtonsEnums.ESymbol_none,
            ActionButtonsEnums.ESymbol_import,
            ActionButtonsEnums.ESymbol_open,
            ActionButtonsEnums.ESymbol_datamatrix,
            ActionButtonsEnums.ESymbol_qrcode,
            ActionButtonsEnums.ESymbol_code128,
            ActionButtonsEnums.ESymbol_code39,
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
