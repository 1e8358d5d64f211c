/*
 * Builds the WPF Label that shows an EL_TextBox on the label canvas. In preview it shows the
 * template text; when printing it shows the text after context.ProcessText. GUI_Utils handles
 * rotation, position, size and line height, and the method then sets colour, font, weight, style
 * and justification. The Justify constants map the element's numeric code to a horizontal content
 * alignment.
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
    internal static class LabelRender
    {
        /// <summary>
        /// These codes are compared against textBox.Justify. Any other value leaves the Label's
        /// default content alignment in place.
        /// </summary>
        private const int ELEMENT_JUSTIFY_LEFT = 1;
        private const int ELEMENT_JUSTIFY_CENTER = 2;
        private const int ELEMENT_JUSTIFY_RIGHT = 3;

        public static FrameworkElement Draw(EL_TextBox textBox, PrintingContext context)
        {
            Check.IsNotNull(textBox, nameof(textBox));
            Check.IsNotNull(context, nameof(context));

            Label myTextBox = new Label();
            // Preview shows the raw template text, and only printing runs it through ProcessText.
            // Underscores are doubled so the Label shows them instead of taking them as access keys.
            myTextBox.Content = (context.IsPreviewMode ? textBox.Text : context.ProcessText(textBox.Text))?.Replace("_", "__");

            // This sets Canvas.Left/Top, Width, Height and the rotation from the element's
            // Vertical code, so the label occupies the element's box.
            GUI_Utils.renderTextboxWithRotation(textBox, myTextBox);

            myTextBox.BorderThickness = new Thickness(CONSTS.TEXT_BORDER);

            GUI_Utils.updateInterline(myTextBox, textBox);
            // BlockLineHeight makes every line use exactly the LineHeight that updateInterline
            // just set, instead of a height that follows the font.
            myTextBox.SetValue(TextBlock.LineStackingStrategyProperty, LineStackingStrategy.BlockLineHeight);

            // A missing colour falls back to Black, as GUI_Utils.updateControlColor does for text.
            if (textBox.Color == null)
                myTextBox.Foreground = BrushCache.Get("Black");
            else
                myTextBox.Foreground = BrushCache.Get(textBox.Color);
            
            myTextBox.FontFamily = new System.Windows.Media.FontFamily(textBox.FontName);

            // Interline in GUI_Utils.updateInterline uses the same FONT_SCALE, so font size and
            // line spacing scale together.
            myTextBox.FontSize = textBox.FontSize * CONSTS.FONT_SCALE;// the scale factor is to keep the label size between different print preview sizes
            
            if (textBox.Bold) myTextBox.FontWeight = FontWeights.Bold;
            else myTextBox.FontWeight = FontWeights.Regular;

            // Only the italic case is set. A new Label starts with the normal style, so no else
            // branch is needed.
            if (textBox.Italic) myTextBox.FontStyle = FontStyles.Italic;

            switch (textBox.Justify) {
                case ELEMENT_JUSTIFY_LEFT:
                    myTextBox.HorizontalContentAlignment = HorizontalAlignment.Left; break;
                case ELEMENT_JUSTIFY_CENTER:
                    myTextBox.HorizontalContentAlignment = HorizontalAlignment.Center; break;
                case ELEMENT_JUSTIFY_RIGHT:
                    myTextBox.HorizontalContentAlignment = HorizontalAlignment.Right; break;
            }

            // Zero padding puts the text at the label's edge, inside the TEXT_BORDER border.
            myTextBox.Padding = new Thickness(0);
            return myTextBox;
        }

        /// <summary>
        /// These buttons are displayed in GUI in the template panel if this ELEMENT is selected
        /// </summary>
        public static readonly HashSet<ActionButtonsEnum> ActionButtons = new HashSet<ActionButtonsEnum>() {
            ActionButtonsEnum.ETextbox_fontname, ActionButtonsEnum.ETextbox_fontsize, 
            ActionButtonsEnum.ETextbox_justifyleft, ActionButtonsEnum.ETextbox_justifycenter, ActionButtonsEnum.ETextbox_justifyright, ActionButtonsEnum.ETextbox_bold, ActionButtonsEnum.ETextbox_italic, 
            ActionButtonsEnum.ETextbox_text_func, ActionButtonsEnum.ETextbox_ddbFunctions, 
            ActionButtonsEnum.ETextbox_horizontal, ActionButtonsEnum.ETextbox_verticalright, ActionButtonsEnum.ETextbox_interline, 
            ActionButtonsEnum.ETextbox_markprefix, ActionButtonsEnum.ETextbox_markspecimenid,
            ActionButtonsEnum.ETextbox_font_up, ActionButtonsEnum.ETextbox_font_down, ActionButtonsEnum.ETextbox_verticalleft, ActionButtonsEnum.ETextbox_font_color,
            ActionButtonsEnum.EObject_delete, ActionButtonsEnum.EObject_duplicate, ActionButtonsEnum.EObject_horizontal_center, ActionButtonsEnum.EObject_vertical_center, ActionButtonsEnum.EObject_top, ActionButtonsEnum.EObject_left, ActionButtonsEnum.EObject_width, ActionButtonsEnum.EObject_height
        };
    }
}
