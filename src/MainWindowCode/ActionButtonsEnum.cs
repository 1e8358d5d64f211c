/*
 * Names the main window's action buttons, grouped by the prefixes ELabelSet, ETextbox, ELineRec,
 * ESymbol and EObject.
 */
namespace PelvaFen.MainWindowCode
{
    public enum ActionButtonsEnum
    {
        /// <summary>
        /// Members take implicit values counting from 0 in declaration order. Inserting or
        /// reordering one changes the numbers of all that follow, which matters wherever these
        /// values are stored or cast to int.
        /// </summary>
        ELabelSet_new,

        ETextbox_fontname,
        ETextbox_fontsize,
        ETextbox_justifyleft,
        ETextbox_text_func,
        ETextbox_ddbFunctions,
        ETextbox_justifycenter,
        ETextbox_justifyright,
        ETextbox_bold,
        ETextbox_italic,
        ETextbox_horizontal,
        ETextbox_verticalright,
        ETextbox_verticalleft,
        ETextbox_verticaldown,
        ETextbox_interline,
        ETextbox_markprefix,
        ETextbox_markspecimenid,
        ETextbox_font_up,
        ETextbox_font_down,
        ETextbox_font_color,

        ELineRec_border,
        ELineRec_radius,
        ELineRec_type,
        ELineRec_color2,
        ELineRec_color3,

        ESymbol_male,
        ESymbol_female,
        ESymbol_none,
        ESymbol_open,
        ESymbol_import,

        ESymbol_datamatrix,
        ESymbol_qrcode,
        ESymbol_code128,
        ESymbol_code39,

        EObject_delete,
        EObject_duplicate,
        EObject_horizontal_center,
        EObject_vertical_center,
        EObject_top,
        EObject_left,
        EObject_width,
        EObject_height
    }
}
