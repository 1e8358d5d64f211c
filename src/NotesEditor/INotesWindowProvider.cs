/*
 * Declares one method through which an implementer supplies a NotesWindowHolder.
 */
namespace PelvaFen.NotesEditor
{
	public interface INotesWindowProvider
	{
		NotesWindowHolder GetWindowHolder();
	}
}
