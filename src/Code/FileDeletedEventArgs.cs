/*
 * Event data carrying one string that names the deleted file.
 */
using System;

namespace PelvaFen.Code
{
	public class FileDeletedEventArgs : EventArgs
	{
		public FileDeletedEventArgs(string deletedFile)
		{
			DeletedFile = deletedFile;
		}
		public string DeletedFile { get; private set; }
	}
}
