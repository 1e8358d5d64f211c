/*
 * Fills the shared element context menu. It starts with Cut, Copy and Paste and three fixed
 * special characters. Entries described by a text block can then be appended after them. Each
 * character entry sends the InsertChar command with the character as its parameter, so choosing it
 * inserts that character. MakeDefaultContextMenu is meant to run first, since the extension
 * entries are added after its items.
 */
using PelvaFen.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

// https://docs.microsoft.com/en-us/dotnet/framework/wpf/controls/context-menu-overview

namespace PelvaFen.MainWindowCode {
   public static class ELContextMenu {
      /// <summary>
      /// The standard commands supply their own captions and shortcuts; only the icons are set
      /// here, loaded from relative pack resource paths.
      /// </summary>
      public static void MakeDefaultContextMenu() {
         Globals.el_ContextMenu.FontFamily = new FontFamily("Arial");

         MenuItem menucut = new MenuItem();
         menucut.Command = ApplicationCommands.Cut;
         Image cuticon = new Image();
         cuticon.Source = new BitmapImage(new Uri("/Images/cut-16.png", UriKind.Relative));
         menucut.Icon = cuticon;
         Globals.el_ContextMenu.Items.Add(menucut);

         MenuItem menucopy = new MenuItem();
         menucopy.Command = ApplicationCommands.Copy;
         Image copyicon = new Image();
         copyicon.Source = new BitmapImage(new Uri("/Images/copy-16.png", UriKind.Relative));
         menucopy.Icon = copyicon;
         Globals.el_ContextMenu.Items.Add(menucopy);

         MenuItem menupaste = new MenuItem();
         menupaste.Command = ApplicationCommands.Paste;
         Image pasteicon = new Image();
         pasteicon.Source = new BitmapImage(new Uri("/Images/paste-16.png", UriKind.Relative));
         menupaste.Icon = pasteicon;
         Globals.el_ContextMenu.Items.Add(menupaste);

         Globals.el_ContextMenu.Items.Add(new Separator());

         Globals.el_ContextMenu.Items.Add(MakeMenuItem("♂ {male sign}", ""));
         Globals.el_ContextMenu.Items.Add(MakeMenuItem("♀ {female sign}", ""));
         Globals.el_ContextMenu.Items.Add(MakeMenuItem("° {degree}", ""));
      }

      /// <summary>
      /// Reads one entry per line, with empty lines dropped. A line starting with "+" opens a new
      /// submenu named by the rest of the line. A "-" line adds an entry to the open submenu, or to
      /// the top level if none is open, and "-#" adds a separator inside the submenu. A "#" line
      /// adds a top-level separator. Any other line adds a top-level entry and closes the submenu.
      /// Example: "+Greek", "-α", "-#", "-β", "x" gives a Greek submenu holding α, a separator and
      /// β, followed by x at top level.
      /// </summary>
      public static void CreateExtensionContextMenu(string optionMenu) {
         if (!string.IsNullOrEmpty(optionMenu)) {
            // add a seperator in the context menu before the added entries
            Globals.el_ContextMenu.Items.Add(new Separator());

            // The raw option text is also kept in Globals.specialchars.
            Globals.specialchars = optionMenu;
            // Split the lines
            string[] lines = Globals.specialchars.Split(new string[] { "\r\n", "\r", "\n" },
                             StringSplitOptions.RemoveEmptyEntries);
            int max_lines = lines.Length;

            System.Windows.Controls.MenuItem options = new System.Windows.Controls.MenuItem(); // create a hirarchical submenu
            string currentLine;
            bool inSubmenu = false;
            for (int i = 0; i < max_lines; i++) {
               currentLine = lines[i];
               if (currentLine.StartsWith("+")) { // Submenu start
                  options = new System.Windows.Controls.MenuItem();
                  options.Header = currentLine.Substring(1);
                  Globals.el_ContextMenu.Items.Add(options);
                  inSubmenu = true;
               }
               if (currentLine.StartsWith("-")) { // Hirarchical or flat entry
                  if (inSubmenu) {
                     if (currentLine.StartsWith("-#"))
                        options.Items.Add(new Separator());
                     else
                        options.Items.Add(MakeMenuItem(currentLine.Substring(1), currentLine.Substring(1)));
                  }
                  else
                     Globals.el_ContextMenu.Items.Add(MakeMenuItem(currentLine.Substring(1), currentLine.Substring(1)));
               }
               if (currentLine.StartsWith("#")) { // Separator
                  Globals.el_ContextMenu.Items.Add(new Separator());
               }
               if (!currentLine.StartsWith("+")
                  && !currentLine.StartsWith("-")
                  && !currentLine.StartsWith("#")) { // Flat entry
                  inSubmenu = false;
                  Globals.el_ContextMenu.Items.Add(MakeMenuItem(currentLine, currentLine));
               }
            }
         }
      }

      /// <summary>
      /// A trailing note in braces becomes a caption suffix, and only the part before it is
      /// inserted. Example: "♂ {male sign}" has its brace at 2, so the inserted text is "♂",
      /// because the character before the brace is dropped, and the caption is "♂ (male sign)". A
      /// brace at position 0, or no brace at all, keeps the whole header as both caption and
      /// inserted text.
      /// </summary>
      static MenuItem MakeMenuItem(string header, string argument) {
         MenuItem item = new MenuItem();
         string displayheader = "";
         string note = "";
         char[] braces = { '{', '}' };
         if (header.LastIndexOf("{") > 0) {
            displayheader = header.Substring(0, header.LastIndexOf("{") - 1);
            note = header.Substring(header.LastIndexOf("{") + 1);
            note = " (" + note.Trim(braces) + ")";
         }
         else {
            displayheader = header;
         }
         item.Header = displayheader + note;
         item.Command = PelvaFen.Controls.ElCommands.InsertChar;
         item.CommandParameter = displayheader;
         return item;
      }
   }
}
