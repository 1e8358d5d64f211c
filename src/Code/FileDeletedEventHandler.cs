/*
 * Declares the handler signature for events carrying FileDeletedEventArgs, using the
 * sender-plus-arguments pattern.
 */
namespace PelvaFen.Code
{
    public delegate void FileDeletedEventHandler(object sender, FileDeletedEventArgs e);
}
