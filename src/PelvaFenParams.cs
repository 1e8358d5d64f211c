/*
 * Editor preferences: text wrapping, textbox outlines, where to add elements, and the toolbar
 * save, ordering and lock settings.
 */
namespace PelvaFen
{
    public class PelvaFenParams
    {
        public bool WrapText { get; set; } = true;
        public bool TextboxOutlines { get; set; } = true;
        public bool WhereAdd { get; set; } = true;
        public bool SaveToolbar { get; set; } = false;
        /// <summary>
        /// Toolbar orders are letter sequences, here four and five letters.
        /// </summary>
        public string ToolBarAOrder { get; set; } = "ABCD";
        public string ToolBarBOrder { get; set; } = "ABCDE";
        public bool ToolBarLock { get; set; } = true;
    }
}
