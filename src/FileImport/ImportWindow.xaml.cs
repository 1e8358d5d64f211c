/*
 * Hosts the three-page import wizard. Each page is built fresh from a factory when shown, filled
 * from one shared FileImportModel and placed in the window's placeholder. Moving forward advances
 * only if the page's WriteModel returns true. Moving back saves the page only when it reports
 * itself complete, then rebuilds the previous page from the model. Save on the last page writes
 * the model and runs LabelImporter, with IsWorking set so that the CanExecute handlers disable
 * every command, and closes the window when the import succeeds.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shell;
using PelvaFen.Code;

namespace PelvaFen.FileImport
{
	public partial class ImportWindow : Window
	{
		public static readonly DependencyProperty IsLastStepProperty =
			DependencyProperty.Register(nameof(IsLastStep), typeof(bool), typeof(ImportWindow), new PropertyMetadata(false));

		public static readonly DependencyProperty IsWorkingProperty =
			DependencyProperty.Register(nameof(IsWorking), typeof(bool), typeof(ImportWindow), new PropertyMetadata(false));

		public static readonly DependencyProperty StepTitleProperty =
			DependencyProperty.Register(nameof(StepTitle), typeof(string), typeof(ImportWindow), new PropertyMetadata("Step title"));

		private readonly MainWindow _mainWindow;

		private readonly FileImportModel _model;

		private readonly WizardStepCreator<FileImportModel>[] _steps;

		/// <summary>
		/// A value of -1 means no page is loaded yet, so the same-index check does not skip the
		/// first LoadStep(0).
		/// </summary>
		private int _currentStepIndex = -1;

        private IWizardStep<FileImportModel> _currentStep;

        public ImportWindow(MainWindow mainWindow)
		{
			_mainWindow = mainWindow;

			_model = new FileImportModel();

			InitializeComponent();

			// These are factories rather than instances, so each visit builds a new page whose
			// state comes only from the model.
			_steps = new WizardStepCreator<FileImportModel>[]
			{
				() => new ImportStep1(),
				() => new ImportStep2(),
				() => new ImportStep3()
			};

			DataContext = this;
			LoadStep(0);
		}

		public bool IsLastStep
		{
			get { return (bool)GetValue(IsLastStepProperty); }
			set { SetValue(IsLastStepProperty, value); }
		}

		public bool IsWorking
		{
			get { return (bool)GetValue(IsWorkingProperty); }
			set { SetValue(IsWorkingProperty, value); }
		}

		public string StepTitle
		{
			get { return (string)GetValue(StepTitleProperty); }
			set { SetValue(StepTitleProperty, value); }
		}

		private void LoadStep(int stepIndex)
		{
			lock (this)
			{
				// Asking again for the page already shown does nothing, which keeps its unsaved
				// input.
				if (_currentStepIndex == stepIndex) return;

				var step = _steps[stepIndex]();
				// ReadModel runs before the page is attached, so the page appears already filled.
				step.ReadModel(_model);
				_currentStep = step;

				// IWizardStep is not statically a UIElement, so every factory must return a UIElement, or
				// this cast throws.
				stepPlaceholder.Child = (UIElement)step;

				_currentStepIndex = stepIndex;
				// Step numbers shown to the user start at one, so index 0 appears as step 1.
				StepTitle = string.Format(System.Globalization.CultureInfo.CurrentCulture, Translations.FileImportStrings.StepTitle, stepIndex + 1, step.Title);
				IsLastStep = stepIndex == _steps.Length - 1;
				Title = Globals.ImportWindowTitle(step.Title);
			}
		}

		private void Close_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = !IsWorking;
		}

		private void Close_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			Close();
		}

		private void NextPage_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Next is off on the last page, where Save takes its place, and stays off until the
			// page reports CanGoNext.
			e.CanExecute = !IsWorking && _steps != null && _currentStep != null && _currentStepIndex < _steps.Length - 1 && _currentStep.CanGoNext;
		}

		private void NextPage_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			if (_currentStep.WriteModel(_model))
				LoadStep(_currentStepIndex + 1);
		}

		private void PreviousPage_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = !IsWorking && _currentStepIndex > 0;
		}

		private void PreviousPage_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			// An incomplete page is not written back, so going back stores no partial input. The
			// result of WriteModel is ignored, and the move happens either way.
			if (_currentStep != null && _currentStep.CanGoNext)
				_currentStep.WriteModel(_model);
			LoadStep(_currentStepIndex - 1);
		}

		private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// This mirrors NextPage_CanExecute but enables Save only on the last page.
			e.CanExecute = !IsWorking && _steps != null && _currentStep != null && _currentStepIndex == _steps.Length - 1 && _currentStep.CanGoNext;
		}

		private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			lock (this)
			{
				if (_currentStep.WriteModel(_model))
				{
					bool success;
					try
					{
                        // While this is true, every CanExecute handler above reports false.
                        IsWorking = true;

                        LabelImporter importer = new LabelImporter(_mainWindow);
						success = importer.DoImport(_model);
                    }
					finally
					{
						// The finally block clears IsWorking even when the import throws. The
						// exception still propagates, and the window stays open.
						IsWorking = false;
					}

					if (success)
						Close();
                }
			}
		}
	}
}
