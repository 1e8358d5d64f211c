using System;
using System.IO;

namespace PelvaFen.NotesEditor
{
  /// <summary>
  ///   Builds the notes file data for a file found on disk.
  /// </summary>
  public static class CreateNotesFile
  {
    /// <summary>
    ///   Makes path relative to Globals.baseDir when it lies under it, and returns the file's data.
    /// </summary>
    public static NotesFile PrepareNotesFile(ref string path)
    {
      var lastModified = File.Exists(path) ? File.GetLastWriteTime(path) : DateTime.MinValue;
      var baseDir = Globals.baseDir.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

      if (path.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
        path = path.Substring(baseDir.Length);

      return new NotesFile(path, Path.GetFileNameWithoutExtension(path), lastModified);
    }
  }
}
