/*
 * Makes sure the folders and seed files the program expects exist under Globals.baseDir. It
 * creates the Data, Templates, Graphics and Config folders when they are absent, and writes each
 * missing file from an embedded resource of this assembly. CheckNeededFoldersAndFilesExist creates
 * each folder before asking CheckNeededFileExist for the files in it, because the copy opens the
 * target path for writing and needs its folder to exist. Files already on disk are left as they
 * are. The Export folder is created but gets no files.
 */
using System.IO;
using System.Reflection;

namespace PelvaFen.Code.FileDir
{
    class RequiredFilesAndDirectories
    {
        /// <summary>
        /// Assembly that defines the runtime type of this object; the seed files are read from its
        /// manifest resources.
        /// </summary>
        private readonly Assembly _assembly;

        public RequiredFilesAndDirectories()
        {
            _assembly = this.GetType().Assembly;
        }

        public void CheckNeededFoldersAndFilesExist()
        {
            if (Directory.Exists(Path.Combine(Globals.baseDir, "Data"))==false)
            {
                Directory.CreateDirectory(Path.Combine(Globals.baseDir, "Data"));
            }
            CheckNeededFileExist("notes.eln", "Data");

            if (Directory.Exists(Path.Combine(Globals.baseDir, "Templates")) == false)
            {
                Directory.CreateDirectory(Path.Combine(Globals.baseDir, "Templates"));
            }
            CheckNeededFileExist("Default.elt", "Templates");

            if (Directory.Exists(Path.Combine(Globals.baseDir, "Graphics")) == false)
            {
                Directory.CreateDirectory(Path.Combine(Globals.baseDir, "Graphics"));
            }
            CheckNeededFileExist("empty.bmp", "Graphics");
            CheckNeededFileExist("male.bmp", "Graphics");
            CheckNeededFileExist("female.bmp", "Graphics");
            CheckNeededFileExist("tag.bmp", "Graphics");
            CheckNeededFileExist("function.bmp", "Graphics");
            CheckNeededFileExist("nofile.png", "Graphics");

            if (Directory.Exists(Path.Combine(Globals.baseDir, "Config")) == false)
            {
                Directory.CreateDirectory(Path.Combine(Globals.baseDir, "Config"));
            }
            CheckNeededFileExist("pelvafen.cfg", "Config");
            CheckNeededFileExist("Default.cfg", "Config");

            // Directory.CreateDirectory does nothing when the folder already exists, so this line
            // needs no existence check.
            Directory.CreateDirectory(Path.Combine(Globals.baseDir, "Export"));
        }

        /// <summary>
        /// The file is copied from the resource named after its folder and file name, e.g.
        /// PelvaFen.FilesNeeded.Config.Default.cfg.
        /// </summary>
        private void CheckNeededFileExist(string filename, string directory)
        {
            var path = Path.Combine(Globals.baseDir, directory, filename);

            // Only a missing file is written; an existing one is never overwritten.
            if (File.Exists(path) == false)
            {
                var resourceName = $"PelvaFen.FilesNeeded.{directory}.{filename}";

                using (Stream stream = _assembly.GetManifestResourceStream(resourceName))
                {
                    using (var fileStream = new FileStream(path, FileMode.Create))
                    {
                        var bytesInStream = new byte[65536];
                        int bytesRead;

                        // Copies in 64 KiB chunks until Read returns 0 at the end of the resource,
                        // and writes only bytesRead bytes each pass because the last chunk is
                        // usually shorter.
                        while ((bytesRead = stream.Read(bytesInStream, 0, 65536)) > 0)
                        {
                            fileStream.Write(bytesInStream, 0, bytesRead);
                        }

                        fileStream.Flush();
                    }
                }
            }        
        }
    }
}
