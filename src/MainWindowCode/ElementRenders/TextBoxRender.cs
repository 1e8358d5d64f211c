/*
 * Builds the WPF TextBox that shows one text element of a label, copying its text, font, colour,
 * weight, style, alignment, rotation and line spacing from the element model. A static wrapping
 * mode, shared by every call, is read only while a box is built, so changing it affects boxes
 * drawn afterwards. The class also exposes the set of toolbar actions that apply to a text
 * element.
 */
using PelvaFen.Code;
using PelvaFen.Code.LabelPrinting;
using PelvaFen.Code.XmlElements;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PelvaFen.MainWindowCode.ElementRenders
{
    internal static class TextBoxRender
    {
        /// <summary>
        /// Shared across all text boxes; starts as Wrap until changeWrappingSetting is called.
        /// </summary>
        private static TextWrapping wrapping_setting = TextWrapping.Wrap;

        public static TextWrapping getWrappingSetting()
        {
            return wrapping_setting;
        }

        /// <summary>
        /// Wrapping is only applied when text boxes are built, so the caller redraws the label.
        /// </summary>
        public static void changeWrappingSetting(bool wrap)
        {
            wrapping_setting = wrap ? TextWrapping.Wrap : TextWrapping.NoWrap;
        }

        /// <summary>
        /// Returns a new control on each call, so the caller places it and redraws when the element
        /// changes.
        /// </summary>
        public static FrameworkElement Draw(EL_TextBox textBox, PrintingContext context)
        {
            Check.IsNotNull(textBox, "textBox");
            Check.IsNotNull(context, "context");

            // Create the TextBox
            TextBox labelText = new TextBox();
            // Preview mode shows the element's raw text; otherwise the text is first passed
            // through the printing context's ProcessText.
            labelText.Text = context.IsPreviewMode ? textBox.Text : context.ProcessText(textBox.Text);
            labelText.ContextMenu = Globals.el_ContextMenu;
            // Negative left and right padding pulls the text two units outward on each side.
            labelText.Padding = new Thickness(-2, 0, -2, 0);
            labelText.TextWrapping = getWrappingSetting();

            GUI_Utils.renderTextboxWithRotation(textBox, labelText);
            labelText.AcceptsReturn = true;
            GUI_Utils.updateInterline(labelText, textBox);

            // With BlockLineHeight every line takes the set line height instead of its content's
            // height, keeping the interline spacing uniform.
            labelText.SetValue(TextBlock.LineStackingStrategyProperty, LineStackingStrategy.BlockLineHeight);
            labelText.FontFamily = new FontFamily(textBox.FontName);

            // A missing colour falls back to black.
            if (textBox.Color == null)
                labelText.Foreground = BrushCache.Get("Black");
            else
                labelText.Foreground = BrushCache.Get(textBox.Color);

            labelText.Background = Brushes.Transparent;
            // The stored font size is multiplied by CONSTS.FONT_SCALE for display.
            labelText.FontSize = textBox.FontSize * CONSTS.FONT_SCALE;

            if (textBox.Bold) labelText.FontWeight = FontWeights.Bold;
            else labelText.FontWeight = FontWeights.Regular;

            // Italic is only set when true; otherwise the new TextBox keeps its default style.
            if (textBox.Italic) labelText.FontStyle = FontStyles.Italic;

            // A Justify value outside these three cases leaves the TextBox's default alignment.
            switch (textBox.Justify)
            {
                case TextJustifyEnum.Left:
                    labelText.TextAlignment = TextAlignment.Left;
                    break;
                case TextJustifyEnum.Center:
                    labelText.TextAlignment = TextAlignment.Center;
                    break;
                case TextJustifyEnum.Right:
                    labelText.TextAlignment = TextAlignment.Right;
                    break;
            }

            return labelText;
        }

        /// <summary>
        /// Toolbar actions enabled for a text element: its own text-formatting actions plus the
        /// general object actions such as delete, duplicate, position and size.
        /// </summary>
        public static readonly HashSet<ActionButtonsEnum> ActionButtons = new HashSet<ActionButtonsEnum>()
        {
            ActionButtonsEnum.ETextbox_fontname,
            ActionButtonsEnum.ETextbox_fontsize,
            ActionButtonsEnum.ETextbox_justifyleft,
            ActionButtonsEnum.ETextbox_justifycenter,
            ActionButtonsEnum.ETextbox_justifyright,
            ActionButtonsEnum.ETextbox_bold,
            ActionButtonsEnum.ETextbox_italic,
            ActionButtonsEnum.ETextbox_text_func,
            ActionButtonsEnum.ETextbox_ddbFunctions,
            ActionButtonsEnum.ETextbox_horizontal,
            ActionButtonsEnum.ETextbox_verticalright,
            ActionButtonsEnum.ETextbox_verticalleft,
            ActionButtonsEnum.ETextbox_verticaldown,
            ActionButtonsEnum.ETextbox_interline,
            ActionButtonsEnum.ETextbox_markprefix,
            ActionButtonsEnum.ETextbox_markspecimenid,
            ActionButtonsEnum.ETextbox_font_up,
            ActionButtonsEnum.ETextbox_font_down,
            ActionButtonsEnum.ETextbox_font_color,
            ActionButtonsEnum.EObject_delete,
            ActionButtonsEnum.EObject_duplicate,
            ActionButtonsEnum.EObject_horizontal_center,
            ActionButtonsEnum.EObject_vertical_center,
            ActionButtonsEnum.EObject_top,
            ActionButtonsEnum.EObject_left,
            ActionButtonsEnum.EObject_width,
            ActionButtonsEnum.EObject_height,
        };
    }
}
