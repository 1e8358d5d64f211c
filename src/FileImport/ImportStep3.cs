/*
 * The last page of the import wizard. It shows a summary read from the shared import model and
 * lets the user choose whether to remove the existing labels. The hosting window calls ReadModel
 * when the page is shown, which fills the display properties and enables the next action.
 * WriteModel copies back only the remove-labels choice and always accepts. The control is its own
 * DataContext, so its XAML binds straight to these dependency properties.
 */
using System.Windows;
using System.Windows.Controls;
using PelvaFen.Code;

using Resources = PelvaFen.Translations.FileImportStrings;

namespace PelvaFen.FileImport
{
	public partial class ImportStep3 : UserControl, IWizardStep<FileImportModel>
	{
		/// <summary>
		/// Starts false and becomes true only in ReadModel. The window reads it to enable its Next
		/// and Save commands.
		/// </summary>
		public static readonly DependencyProperty CanGoNextProperty =
			DependencyProperty.Register(nameof(CanGoNext), typeof(bool), typeof(ImportStep3), new PropertyMetadata(false));

		public static readonly DependencyProperty CsvFilenameProperty =
			DependencyProperty.Register(nameof(CsvFilename), typeof(string), typeof(ImportStep3), new PropertyMetadata(string.Empty));

		public static readonly DependencyProperty PcsNumberProperty =
			DependencyProperty.Register(nameof(PcsNumber), typeof(string), typeof(ImportStep3), new PropertyMetadata(string.Empty));

		public static readonly DependencyProperty RemoveLabelsProperty =
			DependencyProperty.Register(nameof(RemoveLabels), typeof(bool), typeof(ImportStep3), new PropertyMetadata(false));

		public static readonly DependencyProperty RowsToImportProperty =
			DependencyProperty.Register(nameof(RowsToImport), typeof(string), typeof(ImportStep3), new PropertyMetadata(string.Empty));

		public static readonly DependencyProperty TemplateNameProperty =
			DependencyProperty.Register(nameof(TemplateName), typeof(string), typeof(ImportStep3), new PropertyMetadata(string.Empty));

		public ImportStep3()
		{
			InitializeComponent();
			DataContext = this;
		}

		public bool CanGoNext
		{
			get { return (bool)GetValue(CanGoNextProperty); }
			set { SetValue(CanGoNextProperty, value); }
		}

		public string CsvFilename
		{
			get { return (string)GetValue(CsvFilenameProperty); }
			set { SetValue(CsvFilenameProperty, value); }
		}

		public string PcsNumber
		{
			get { return (string)GetValue(PcsNumberProperty); }
			set { SetValue(PcsNumberProperty, value); }
		}

		public bool RemoveLabels
		{
			get { return (bool)GetValue(RemoveLabelsProperty); }
			set { SetValue(RemoveLabelsProperty, value); }
		}

		public string RowsToImport
		{
			get { return (string)GetValue(RowsToImportProperty); }
			set { SetValue(RowsToImportProperty, value); }
		}

		public string TemplateName
		{
			get { return (string)GetValue(TemplateNameProperty); }
			set { SetValue(TemplateNameProperty, value); }
		}

		public string Title
		{
			get { return PelvaFen.Translations.FileImportStrings.Step3Title; }
		}

		public void ReadModel(FileImportModel model)
		{
			// A null model throws ArgumentNullException before any property changes.
			Check.IsNotNull(model, "model");
			CsvFilename = model.FilePath;
			// The first CSV line holds field names, so a file of 11 lines reports 10 rows to
			// import.
			RowsToImport = (model.ReadedFile.Count - 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
			TemplateName = model.EltTemplate.Name;
			// LabelQuantity is nullable, and .Value throws InvalidOperationException when it has
			// no value.
			PcsNumber = model.LabelQuantity.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			// Nothing on this page can be invalid, so the step is ready as soon as it is filled.
			CanGoNext = true;
		}

		public bool WriteModel(FileImportModel model)
		{
			Check.IsNotNull(model, "model");
			// Only this choice flows back. The other properties are for display only.
			model.RemoveLabels = RemoveLabels;
			return true;
		}
	}
}
