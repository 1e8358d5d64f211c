/*
 * Declares one enum of editor action identifiers, grouped by the inline comments into text,
 * line-shape, symbol and general object actions, with values numbered by position from zero.
 */
namespace PelvaFen
{
    /// <summary>
    /// No member has an explicit value, so ELabelSet_new is 0 and each following member is one more
    /// than the previous. Inserting or reordering a member shifts the number of every member after
    /// it, which matters wherever these values are stored or compared as integers.
    /// </summary>
    public enum ActionButtonsEnums { ELabelSet_new, 
                                            // global line text
                                            ETextbox_fontname, ETextbox_fontsize, ETextbox_justifyleft, 
                                            ETextbox_justifycenter, ETextbox_justifyright, ETextbox_bold, 
                                            ETextbox_italic, 
                                            ETextbox_horizontal, ETextbox_verticalright, ETextbox_verticalleft, 
                                            ETextbox_interline, ETextbox_markprefix, ETextbox_markspecimenid, 
                                            ETextbox_font_up, ETextbox_font_down, ETextbox_font_color,  
                                            // line shape
                                            ELineRec_border, ELineRec_radius, ELineRec_color2, ELineRec_color3,  
                                            // special shapes
                                            ESymbol_male, ESymbol_female, ESymbol_none, ESymbol_open, 
                                            /// <summary>
                                            /// The symbol group also covers the barcode kinds
                                            /// DataMatrix, QR Code, Code 128 and Code 39.
                                            /// </summary>
                                            ESymbol_import, ESymbol_datamatrix, ESymbol_qrcode, ESymbol_code128,
                                            ESymbol_code39,  
                                            // general properties
                                            EObject_text, EObject_delete, EObject_duplicate, 
                                            EObject_horizontal_center, EObject_vertical_center, 
                                            EObject_top, EObject_left, EObject_width, EObject_height };
}
