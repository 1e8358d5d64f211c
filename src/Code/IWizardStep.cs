/*
 * Defines a step that has a title, reports whether it can advance, and reads from or writes to a
 * reference-type model.
 */
namespace PelvaFen.Code
{
    public interface IWizardStep<TModel> where TModel: class
    {
        string Title { get; }

        bool CanGoNext { get; }

        void ReadModel(TModel model);

        bool WriteModel(TModel model);
    }
}
