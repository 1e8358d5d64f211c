/*
 * Marks the selected element on the canvas and hands back how to unmark it. renderFocusOnObject
 * chooses a highlight by the type of the element's WPF control. Each highlight method changes the
 * control, or adds a frame for an image, and returns a delegate that undoes its own change. The
 * caller keeps that delegate and runs it when the selection moves, so each highlight must be
 * undone by the delegate that matches it.
 */
using PelvaFen.Code.XmlElements;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;

namespace PelvaFen.MainWindowCode
{
    public class ElementsRender
    {
        /// <summary>
        /// Canvas that receives the extra frame rectangles drawn around selected images.
        /// </summary>
        private readonly Canvas _canvas;

        public ElementsRender(Canvas canvas)
        {
            _canvas = canvas;
        }

        /// <summary>
        /// The returned Action undoes the highlight. The result is null for any control that is not
        /// a TextBox, Shape, Label or Image, so callers must check it before invoking.
        /// </summary>
        public Action renderFocusOnObject(Element_AllData extraData)
        {
            FrameworkElement framework_element = extraData.framework_element;
            if (framework_element is TextBox)
            {
                return renderFocusOnTextBox((TextBox)framework_element);
            }
            if (framework_element is Shape)
            {
                return renderFocusOnShape((Shape)framework_element);
            }
            if (framework_element is Label)
            {
                return renderFocusOnLabel((Label)framework_element);
            }
            if (framework_element is Image)
            { //when there is picture (graphics) displayed, the frame is rendered as rectangle
                return renderFocusOnImage((Image)framework_element);
            }
            return null;
        }

        private Action renderFocusOnShape(Shape shape)
        {
            // The undo action only clears the Effect, so any Effect set earlier is lost.
            // A zero-depth shadow acts as a blue glow around the shape without changing its
            // geometry or stroke.
            shape.Effect = new DropShadowEffect() { Color = Colors.Blue, Direction = 270, ShadowDepth = 0, Opacity = 2, RenderingBias = RenderingBias.Performance, BlurRadius = 2.5 };

            return delegate
            {
                shape.Effect = null;
            };
        }

        /// <summary>
        /// A gradient with a single stop paints one uniform colour, so the background becomes a
        /// flat light blue-violet.
        /// </summary>
        private Action renderFocusOnTextBox(TextBox textbox)
        {
            // The current brush is kept so the undo delegate can put back exactly what was there,
            // even a null background.
            Brush savedBackground = textbox.Background;
            LinearGradientBrush highlight = new LinearGradientBrush();
            highlight.GradientStops.Add(new GradientStop(Color.FromRgb(204, 204, 255), 0.3));
            textbox.Background = highlight;            

            return delegate
            {
                // Focus is taken away before the background is restored, so a text box still being
                // edited no longer holds keyboard focus once it is deselected.
                if (textbox.IsFocused) GUI_Utils.removeFocus(textbox);
                textbox.Background = savedBackground;
            };
        }

        private Action renderFocusOnLabel(Label label)
        {
            // Brush and thickness are both kept. The highlight sets the thickness to
            // CONSTS.TEXT_BORDER, the value LabelRender.Draw already uses, so on those labels only
            // the colour visibly changes.
            Brush savedBrush = label.BorderBrush;
            Thickness savedThickness = label.BorderThickness;
            label.BorderBrush = Brushes.Blue;
            label.BorderThickness = new Thickness(CONSTS.TEXT_BORDER);
            return delegate
            {
                label.BorderBrush = savedBrush;
                label.BorderThickness = savedThickness;
            };

        }

        private Action renderFocusOnImage(Image image)
        {
            // The image itself is not changed. A separate thin blue rectangle is laid over it on
            // the canvas.
            Rectangle myRectangle = new Rectangle();
            myRectangle.Stroke = Brushes.Blue;
            myRectangle.StrokeThickness = 0.2;
            // The four bindings make the frame follow the image's Canvas.Left, Canvas.Top, Width
            // and Height, so moving or resizing the image while it is selected keeps the frame on
            // it.
            Binding leftBinding = new Binding()
            {
                Source = image,
                Path = new PropertyPath(Canvas.LeftProperty)
            };
            BindingOperations.SetBinding(myRectangle, Canvas.LeftProperty, leftBinding);
            Binding topBinding = new Binding()
            {
                Source = image,
                Path = new PropertyPath(Canvas.TopProperty)
            };
            BindingOperations.SetBinding(myRectangle, Canvas.TopProperty, topBinding);
            Binding widthBinding = new Binding()
            {
                Source = image,
                Path = new PropertyPath(FrameworkElement.WidthProperty)
            };
            BindingOperations.SetBinding(myRectangle, FrameworkElement.WidthProperty, widthBinding);
            Binding heightBinding = new Binding()
            {
                Source = image,
                Path = new PropertyPath(FrameworkElement.HeightProperty)
            };
            BindingOperations.SetBinding(myRectangle, FrameworkElement.HeightProperty, heightBinding);
            _canvas.Children.Add(myRectangle);
            return delegate
            {
                // Bindings are cleared before the frame leaves the canvas, so the removed
                // rectangle no longer follows the image.
                BindingOperations.ClearBinding(myRectangle, Canvas.LeftProperty);
                BindingOperations.ClearBinding(myRectangle, Canvas.TopProperty);
                BindingOperations.ClearBinding(myRectangle, FrameworkElement.WidthProperty);
                BindingOperations.ClearBinding(myRectangle, FrameworkElement.HeightProperty);
                _canvas.Children.Remove(myRectangle);
                myRectangle = null;
            };
        }
    }
}
