using System;
using PelvaFen.Translations;
using PelvaFen.Code;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using PelvaFen.MainWindowCode;

namespace PelvaFen
{
    public static class Globals
    {
        public const string DataDir = "Data";
        public const string TemplatesDir = "Templates";
        public const string GraphicsDir = "Graphics";
        public const string ConfigDir = "Config";

        /// <summary>
        /// Taken from the working directory at startup, and the template paths are built from it.
        /// </summary>
        public static string baseDir = Environment.CurrentDirectory;
        public static bool LabelsPackChanged = false;

        public static bool line_break = false;
        public static bool special_template = false;
        public static string special_template_name = "";
        public static bool add_labels_on_end_of_list = true;

        /// <summary>
        /// Marks where a per-label ordinal is substituted into text, as used by search and export.
        /// </summary>
        public const char special_char_for_ordinal = '#';
        public static int process_species = 0;

        public static bool ch_xps = true;

        public static int label_opacity = 100;

        public static bool firstSearch = true;
        public static string searchElementName = "";

        /// <summary>
        /// Each letter stands for one panel in display order.
        /// </summary>
        public static string TBA_PanelOrder = "ABCD";
        public static string TBB_PanelOrder = "ABCDE";

        /// <summary>
        /// A function in label text: [NAME(arg1,arg2)], e.g. [INC(A,0005)]. Group 1 is the name,
        /// group 2 the counter or first argument, group 3 the pattern or second argument.
        /// </summary>
        public static readonly Regex rx_function = new Regex(@"\[(\w+)\((\w*)(?:,(\w*))?\)\]");

        /// <summary>
        /// The context menu shared by the label text boxes, and the user's entries added to it.
        /// The menu is kept in a nested class, so that Globals itself loads where WPF is absent
        /// (its rules are tested under Mono).
        /// </summary>
        public static ContextMenu el_ContextMenu
        {
            get { return WpfParts.contextMenu; }
            set { WpfParts.contextMenu = value; }
        }

        private static class WpfParts
        {
            internal static ContextMenu contextMenu;
        }
        public static string specialchars = "";

        // Settings from Config/pelvafen.cfg, changed in the settings window.
        public static bool elpTextboxOutlines = true;
        public static bool elpToolBarLock = true;
        public static bool elpSaveToolbar = false;
        public static double elpZoomLevel = 400;
        public static double elpPrintZoomLevel = 100;
        public static double RulerScaling = 1.0;
        public static double TopMarginQuietZone = 0;
        public static double LeftMarginQuietZone = 0;
        public static double RightMarginQuietZone = 0;
        public static double BottomMarginQuietZone = 0;

        // last clicked image
        public static Element_AllData lastClickedImage;
        /// <summary>
        /// version must not be null. Major, Minor and Build are passed in as format arguments 1 to
        /// 3.
        /// </summary>
        public static string MainWindowTitle(System.Version version)
        {
            Check.IsNotNull(version, "version");
            return string.Format(CultureInfo.CurrentCulture, GeneralStrings.MainWindowTitle, GeneralStrings.ApplicationName, version.Major, version.Minor, version.Build);
        }

        public static string NotesWindowTitle(string notesTitle)
        {
            return string.Format(CultureInfo.CurrentCulture, GeneralStrings.NotesWindowTitle, GeneralStrings.ApplicationName, notesTitle);
        }

        public static string ImportWindowTitle(string stepTitle)
        {
            return string.Format(CultureInfo.CurrentCulture, GeneralStrings.ImportWindowTitle, GeneralStrings.ApplicationName, stepTitle);
        }

        public static string SearchWindowTitle()
        {
            return string.Format(CultureInfo.CurrentCulture, GeneralStrings.SearchWindowTitle, GeneralStrings.ApplicationName);
        }
    } // class Globals
}
