/*
 * Builds the read-only WPF Label used for non-editable EL_TextBox elements and highlights it when
 * selected. draw copies the model's text, ordinal, font, colour, weight, style and justification
 * onto a new Label and reports whether the ordinal was used. renderFocusOnObject saves the current
 * border, draws it in blue and hands ElementsManager.setClickedObject an action that restores the
 * saved border.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace PelvaFen
{
    public static class LabelRender
    {
        public static List<ActionButtonsEnums> getActionButtons()
        {
            return label_actionButtons;
        }


        /// <summary>
        /// used_ordinal tells the caller whether the text contained a '#' that was replaced with
        /// optional_ordinal.
        /// </summary>
        public static FrameworkElement draw(EL_TextBox textBox, int optional_ordinal, out bool used_ordinal)
        {
            used_ordinal = false;

            System.Windows.Controls.Label d = new System.Windows.Controls.Label();
            // A WPF Label treats a single underscore as an access-key marker, so doubling shows it
            // literally: "A_B" becomes "A__B" and displays as "A_B". A null Text gives null
            // content.
            d.Content = textBox.Text?.Replace("_", "__");
            // -1 means no ordinal. Otherwise Text must be non-null, since IndexOf is called on it.
            if (optional_ordinal != -1)
            {
                int idx = textBox.Text.IndexOf('#');
                if (idx != -1)
                {
                    // The ordinal is substituted into the raw text first and the underscores are
                    // doubled afterwards, so the escaping also covers the substituted result.
                    d.Content = Utils.ReplaceSpecialOrdinal(textBox.Text, idx, optional_ordinal).Replace("_", "__");
                    used_ordinal = true;
                }
            }
            GUI_Utils.renderTextboxWithRotation(textBox, d);
            d.BorderThickness = new Thickness(CONSTS.TEXT_BORDER);
            GUI_Utils.updateInterline(d, textBox);

            // BlockLineHeight makes every line use the set LineHeight instead of a height based on
            // its content.
            d.SetValue(System.Windows.Controls.TextBlock.LineStackingStrategyProperty, LineStackingStrategy.BlockLineHeight);
            // A model without a colour is drawn in black.
            if (textBox.Color == null)
                d.Foreground = new BrushConverter().ConvertFromString("Black") as SolidColorBrush;
            else
                d.Foreground = new BrushConverter().ConvertFromString(textBox.Color) as SolidColorBrush;

            d.FontFamily = new FontFamily(textBox.FontName);
            d.FontSize = textBox.FontSize * CONSTS.FONT_SCALE;
            if (textBox.Bold)
                d.FontWeight = FontWeights.Bold;
            else
                d.FontWeight = FontWeights.Regular;
            // Italic is only ever switched on; a new Label starts with the normal style.
            if (textBox.Italic)
                d.FontStyle = FontStyles.Italic;
            // Justify 1, 2 and 3 map to left, center and right; any other value leaves the Label's
            // default alignment.
            switch (textBox.Justify)
            {
                case 1:
                    d.HorizontalContentAlignment = HorizontalAlignment.Left;
                    break;
                case 2:
                    d.HorizontalContentAlignment = HorizontalAlignment.Center;
                    break;
                case 3:
                    d.HorizontalContentAlignment = HorizontalAlignment.Right;
                    break;
            }
            // Padding is removed so the text starts at the control's edge.
            d.Padding = new Thickness(0);
            return d;
        }

        public static void renderFocusOnObject(FrameworkElement graphic_el)
        {
            var label = (System.Windows.Controls.Label)graphic_el;
            // The previous brush and thickness are captured by the closure below, which puts them
            // back on deselection.
            var _saved_stroke = label.BorderBrush;
            var _border_th = label.BorderThickness;

            SolidColorBrush mySolidColorBrush = new SolidColorBrush();
            mySolidColorBrush.Color = Colors.Blue;
            label.BorderBrush = mySolidColorBrush;
            // The same TEXT_BORDER thickness as in draw, so the highlight changes only the colour.
            label.BorderThickness = new Thickness(CONSTS.TEXT_BORDER);

            var clear_fn = new Action(
            () =>
            {
                label.BorderBrush = _saved_stroke;
                label.BorderThickness = _border_th;
            }
            );

            ElementsManager.setClickedObject(label, clear_fn);
        }


        /// <summary>
        /// Buttons offered for a read-only text: text formatting, ordinal marks, EObject_text and
        /// the common object actions.
        /// </summary>
        private static readonly List<ActionButtonsEnums> label_actionButtons = new List<ActionButtonsEnums>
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
            ActionButtonsEnums.ETextbox_interline,
            ActionButtonsEnums.ETextbox_markprefix,
            ActionButtonsEnums.ETextbox_markspecimenid,
            ActionButtonsEnums.ETextbox_font_up,
            ActionButtonsEnums.ETextbox_font_down,
            ActionButtonsEnums.ETextbox_verticalleft,
            ActionButtonsEnums.ETextbox_font_color,
            ActionButtonsEnums.EObject_text,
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
