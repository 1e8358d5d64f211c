/*
 * An immutable record of a file's full path, last-modified time and size, with a display name
 * derived from the path.
 */
using System;
using System.IO;

namespace PelvaFen.Code
{
	public class DranoroFileInfo
	{
		public DranoroFileInfo(string filePath, DateTime lastModified, long fileSize)
		{
			if (string.IsNullOrEmpty(filePath)) throw new ArgumentException("File path cannot be empty", nameof(filePath));
			FilePath = filePath;
			// For "C:\a\b.elt", FileName is "b", without the folder or extension.
			FileName = Path.GetFileNameWithoutExtension(filePath);
			LastModified = lastModified;
			FileSize = fileSize;
		}

		public string FileName { get; }

		public string FilePath { get; }

		public long FileSize { get; }

		public DateTime LastModified { get; }

	}
}
