using System.Collections.Generic;
using System.IO;
using System.Windows.Media;

namespace PelvaFen.NotesEditor
{
  /// <summary>
  ///   An entry of the notes files menu: the file and its optional icon.
  /// </summary>
  public class LoadNotesFile
  {
    /// <summary>
    ///   The files the program ships, shown apart from the user's files: Data\notes.eln.
    /// </summary>
    public static readonly List<LoadNotesFile> BuiltInFiles = new List<LoadNotesFile>
    {
      new LoadNotesFile(BuiltIn(Path.Combine(Globals.DataDir, "notes.eln")), null)
    };

    public LoadNotesFile(NotesFile notesFile, ImageSource icon)
    {
      NotesFile = notesFile;
      Icon = icon;
    }

    public NotesFile NotesFile { get; }

    public ImageSource Icon { get; }

    public string Title => NotesFile.Title;

    private static NotesFile BuiltIn(string relativePath)
    {
      var path = Path.Combine(Globals.baseDir, relativePath);
      return CreateNotesFile.PrepareNotesFile(ref path);
    }
  }
}
