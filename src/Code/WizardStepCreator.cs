/*
 * Declares a parameterless delegate that returns an IWizardStep for the given model type.
 */
namespace PelvaFen.Code 
{
    public delegate IWizardStep<TModel> WizardStepCreator<TModel>() where TModel: class;
}
