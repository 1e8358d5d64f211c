using System;

namespace PelvaFen.NotesEditor
{
  /// <summary>
  ///   The data of one notes file (*.eln).
  /// </summary>
  public class NotesFile
  {
    public NotesFile(string filePath, string title, DateTime lastModified)
    {
      FilePath = filePath;
      Title = title;
      LastModified = lastModified;
    }

    /// <summary>
    ///   The path relative to Globals.baseDir, e.g. "Data\notes.eln".
    /// </summary>
    public string FilePath { get; }

    /// <summary>
    ///   The file name without its extension.
    /// </summary>
    public string Title { get; }

    public DateTime LastModified { get; }
  }
}
