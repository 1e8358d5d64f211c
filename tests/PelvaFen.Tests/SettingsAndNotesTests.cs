/*
 * Round trip of the program settings through Utils, and the naming of a notes file found under the
 * global base folder.
 */
using System;
using System.IO;
using PelvaFen.Code.XmlElements;
using PelvaFen.NotesEditor;
using Xunit;

namespace PelvaFen.Tests
{
    public class SettingsAndNotesTests
    {
        [Fact]
        public void ProgramSettingsKeepEveryFieldThroughUtils()
        {
            // Sets the fields to values other than the usual defaults, so a value lost in
            // serialization is noticed.
            var settings = new PelvaFenParams
            {
                WrapText = false, TextboxOutlines = false, WhereAdd = false, SaveToolbar = true, ToolBarAOrder = "DCBA",
                ToolBarBOrder = "EDCBA", ToolBarLock = false, ZoomLevel = 250, PrintZoomLevel = 75, RulerCorrection = 1.05,
                SpecialChars = "+Greek\n-α\n#\n±", TopMarginQuietZone = 1, LeftMarginQuietZone = 2, RightMarginQuietZone = 3, BottomMarginQuietZone = 4
            };
            var stream = new MemoryStream();
            Utils.Serialize(settings, stream);
            stream.Position = 0;
            Utils.Deserialize(stream, out PelvaFenParams read);

            // Compares each public property before and after the round trip.
            foreach (var property in typeof(PelvaFenParams).GetProperties())
                Assert.Equal(property.GetValue(settings), property.GetValue(read));
        }

        [Fact]
        public void NotesFileFoundInDataIsNamedRelativeToTheBaseFolder()
        {
            // Globals.baseDir is shared static state, so it is saved here and restored in finally.
            string baseDir = Globals.baseDir;
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(dir, "Data"));
            try
            {
                Globals.baseDir = dir;
                string path = Path.Combine(dir, "Data", "beetles.eln");
                File.WriteAllText(path, "notes");
                var written = File.GetLastWriteTime(path);

                // PrepareNotesFile rewrites the path in place, making it relative to
                // Globals.baseDir, so Data/beetles.eln is expected.
                var notesFile = CreateNotesFile.PrepareNotesFile(ref path);

                Assert.Equal(Path.Combine("Data", "beetles.eln"), path);
                Assert.Equal(path, notesFile.FilePath);
                // The title is the file name without its extension.
                Assert.Equal("beetles", notesFile.Title);
                // LastModified must match the file's own write time.
                Assert.Equal(written, notesFile.LastModified);
            }
            finally
            {
                Globals.baseDir = baseDir;
                Directory.Delete(dir, true);
            }
        }
    }
}
