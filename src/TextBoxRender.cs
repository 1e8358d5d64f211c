/*
 * Builds the editable WPF TextBox used for editable EL_TextBox elements and highlights it when
 * selected. draw copies text, the wrapping mode from ElementsRender, rotation, line spacing, font,
 * colour and alignment onto a new TextBox with a transparent background. renderFocusOnObject swaps
 * in a tinted background, and its undo action removes keyboard focus and restores the saved
 * background. Text typed later reaches the model through the handler that
 * ElementsManager.registerNewObject attaches.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace PelvaFen
{
    public static class TextBoxRender
    {
        public static List<ActionButtonsEnums> getActionButtons()
        {
            return textbox_actionButtons;
        }


        /// <summary>
        /// used_ordinal reports whether optional_ordinal was applied to the text.
        /// </summary>
        public static FrameworkElement draw(EL_TextBox textBox, int optional_ordinal, out bool used_ordinal)
        {
            used_ordinal = false;

            TextBox smallTxt = new TextBox();
            smallTxt.Text = textBox.Text;
            // The '#' position is computed before the check and passed on as it stands.
            int idx = smallTxt.Text.IndexOf('#');
            if (optional_ordinal != -1)
            {
                smallTxt.Text = Utils.ReplaceSpecialOrdinal(smallTxt.Text, idx, optional_ordinal);
                used_ordinal = true;
            }
            // Negative side padding pulls the text toward the control's left and right edges.
            smallTxt.Padding = new Thickness(-2, 0, -2, 0);

            // The mode is read only at build time; ElementsRender.changeWrappingSetting re-renders
            // the label so that it takes effect.
            smallTxt.TextWrapping = ElementsRender.getWrappingSetting();
            GUI_Utils.renderTextboxWithRotation(textBox, smallTxt);
            // Enter inserts a line break instead of being ignored by a single-line box.
            smallTxt.AcceptsReturn = true;
            GUI_Utils.updateInterline(smallTxt, textBox);

            smallTxt.SetValue(TextBlock.LineStackingStrategyProperty, LineStackingStrategy.BlockLineHeight);
            smallTxt.FontFamily = new FontFamily(textBox.FontName);
            if (textBox.Color == null)
                smallTxt.Foreground = new BrushConverter().ConvertFromString("Black") as SolidColorBrush;
            else
                smallTxt.Foreground = new BrushConverter().ConvertFromString(textBox.Color) as SolidColorBrush;
            // A transparent background lets the label show through; this is the background the
            // focus highlight saves and restores.
            smallTxt.Background = Brushes.Transparent;
            smallTxt.FontSize = textBox.FontSize * CONSTS.FONT_SCALE;
            if (textBox.Bold)
                smallTxt.FontWeight = FontWeights.Bold;
            else
                smallTxt.FontWeight = FontWeights.Regular;
            if (textBox.Italic)
                smallTxt.FontStyle = FontStyles.Italic;
            // Justify 1, 2 and 3 map to left, center and right alignment; other values leave the
            // TextBox default.
            switch (textBox.Justify)
            {
                case 1:
                    smallTxt.TextAlignment = TextAlignment.Left;
                    break;
                case 2:
                    smallTxt.TextAlignment = TextAlignment.Center;
                    break;
                case 3:
                    smallTxt.TextAlignment = TextAlignment.Right;
                    break;
            }

            return smallTxt;
        }

        public static void renderFocusOnObject(FrameworkElement graphic_el)
        {
            var textbox = (TextBox)graphic_el;

            // The background is saved in the closure so the undo action can put it back.
            var _saved_Background = textbox.Background;

            // A gradient with a single stop fills the whole area with that one colour.
            var gals = new LinearGradientBrush();
            gals.GradientStops.Add(new GradientStop(Color.FromRgb(204, 204, 255), 0.3));
            textbox.Background = gals;

            var clear_fn = new Action(
            () =>
            {
                // Restore data
                if (textbox.IsFocused) GUI_Utils.removeFocus(textbox);
                textbox.Background = _saved_Background;
            }
            );

            // setClickedObject runs the previous selection's undo before storing this one.
            ElementsManager.setClickedObject(textbox, clear_fn);
        }

        /// <summary>
        /// Buttons for an editable textbox: the same formatting and ordinal buttons as read-only
        /// text but without EObject_text, plus the common object actions.
        /// </summary>
        private static readonly List<ActionButtonsEnums> textbox_actionButtons = new List<ActionButtonsEnums>
        {
            ActionButtonsEnums.ETextbox_fontname,
            ActionButtonsEnums.ETextbox_fontsize,
            ActionButtonsEnums.ETextbox_justifyleft,
            ActionButtonsEnums.ETextbox_justifycenter,
            ActionButtonsEnums.ETextbox_justifyright,
            ActionButtonsEnums.ETextbox_bold,
            ActionButtonsEnums.ETextbox_italic,
            ActionButtonsEnums.ETextbox_horizontal,
            ActionButtonsEnums.ETextbox_verticalright,
            ActionButtonsEnums.ETextbox_verticalleft,
            ActionButtonsEnums.ETextbox_interline,
            ActionButtonsEnums.ETextbox_markprefix,
            ActionButtonsEnums.ETextbox_markspecimenid,
            ActionButtonsEnums.ETextbox_font_up,
            ActionButtonsEnums.ETextbox_font_down,
            ActionButtonsEnums.ETextbox_font_color,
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
