/*
 * Runs the wizard step that picks a label template and maps each of its placeholders to a CSV
 * field or another target. ReadModel builds the field targets from the parsed file and relinks any
 * earlier mappings to them. Selecting a template with a different name rebuilds the mappings, and
 * earlier choices take priority over automatic name matches. Each time the control loads, it scans
 * the template folder, and an earlier selection is kept by matching names.
 */
using PelvaFen.Code;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace PelvaFen.FileImport
{
    /// <summary>
    /// Logica di interazione per ImportStep2.xaml
    /// </summary>
    public partial class ImportStep2 : UserControl, IWizardStep<FileImportModel>
    {        
        public ImportStep2()
        {
            EltTemplates = new ObservableCollection<EltFileInfo>();
            Mappings = new ObservableCollection<CsvFieldMapping>();
            MappingTargets = new ObservableCollection<CsvFieldMappingTarget>();
            
            InitializeComponent();
            DataContext = this;
            // The template list is read again each time the control enters the visual tree, not
            // only once.
            Loaded += ImportStep2_Loaded;
        }
        
        public static readonly DependencyProperty CanGoNextProperty = DependencyProperty.Register("CanGoNext", typeof(bool), typeof(ImportStep2), new PropertyMetadata(false));
        public bool CanGoNext
        {
            get { return (bool)GetValue(CanGoNextProperty); }
            set { SetValue(CanGoNextProperty, value); }
        }

        /// <summary>
        /// Lists only the templates whose placeholder list could be read, sorted by name.
        /// </summary>
        public ObservableCollection<EltFileInfo> EltTemplates { get; private set; }

        public static readonly DependencyProperty InvalidTemplateSelectedProperty = DependencyProperty.Register("InvalidTemplateSelected", typeof(bool), typeof(ImportStep2), new PropertyMetadata(false));
        public bool InvalidTemplateSelected
        {
            get { return (bool)GetValue(InvalidTemplateSelectedProperty); }
            set { SetValue(InvalidTemplateSelectedProperty, value); }
        }

        public ObservableCollection<CsvFieldMapping> Mappings { get; private set; }
        public ObservableCollection<CsvFieldMappingTarget> MappingTargets { get; private set; }

        /// <summary>
        /// Starts at 1 and can be overwritten by the template's own label quantity or by the
        /// model's.
        /// </summary>
        public static readonly DependencyProperty PcsNumberProperty = DependencyProperty.Register("PcsNumber", typeof(int), typeof(ImportStep2), new PropertyMetadata(1));
        public int PcsNumber
        {
            get { return (int)GetValue(PcsNumberProperty); }
            set { SetValue(PcsNumberProperty, value); }
        }

        public static readonly DependencyProperty SelectedEltTemplateProperty = DependencyProperty.Register("SelectedEltTemplate", typeof(EltFileInfo), typeof(ImportStep2), new PropertyMetadata(null, OnSelectedEltTemplateChanged));
        public EltFileInfo SelectedEltTemplate
        {
            get { return (EltFileInfo)GetValue(SelectedEltTemplateProperty); }
            set { SetValue(SelectedEltTemplateProperty, value); }
        }
        
        public string Title
        {
            get { return Translations.FileImportStrings.Step2Title; }
        }

        public static readonly DependencyProperty ValidTemplateSelectedProperty = DependencyProperty.Register("ValidTemplateSelected", typeof(bool), typeof(ImportStep2), new PropertyMetadata(false));
        public bool ValidTemplateSelected
        {
            get { return (bool)GetValue(ValidTemplateSelectedProperty); }
            set { SetValue(ValidTemplateSelectedProperty, value); }
        }

        /// <summary>
        /// Runs in order: build targets, relink old mappings, then set the template. Setting the
        /// template may rebuild the mappings from the relinked ones.
        /// </summary>
        public void ReadModel(FileImportModel model)
        {
            Check.IsNotNull(model, "model");

            Code.Csv.CsvFile file = model.ReadedFile;
            var newMappings = new List<CsvFieldMappingTarget>();
            var fields = LabelImporter.GetCsvFieldsOrder(file);
            if(fields != null)
            {
                // Sorts the field names case-insensitively, so targets appear alphabetically
                // whatever their case in the file.
                fields.Sort(StringComparer.OrdinalIgnoreCase);
                MappingTargets.Clear();
                foreach(string item in fields)
                {
                    CsvFieldMappingTarget newTarget = new CsvFieldMappingTarget() { CsvField = item };
                    newMappings.Add(newTarget);
                    MappingTargets.Add(newTarget);
                }
            }
            
            var oldMappings = model.Mappings;
            if(oldMappings != null)
            {
                Mappings.Clear();
                foreach(var old in oldMappings)
                {
                    //do a relink with newer mappings
                    CsvFieldMappingTarget oldTarget = old.Target;
                    // A new target must match on both the field name and the custom string,
                    // ignoring case. An old mapping with no match falls back to EmptyOption
                    // instead of keeping a stale target.
                    CsvFieldMappingTarget newTarget = newMappings.Find(q => string.Equals(q.CsvField, oldTarget.CsvField, StringComparison.OrdinalIgnoreCase)
                        && string.Equals(q.CustomString, oldTarget.CustomString, StringComparison.OrdinalIgnoreCase));

                    old.Target = (newTarget ?? CsvFieldMappingTarget.EmptyOption);
                    Mappings.Add(old);
                }
            }

            // The model's quantity is applied after the template. Any quantity taken from the
            // template during the rebuild is therefore overridden.
            SelectedEltTemplate = model.EltTemplate;
            if(model.LabelQuantity.HasValue)
                PcsNumber = model.LabelQuantity.Value;
        }
        
        public bool WriteModel(FileImportModel model)
        {
            Check.IsNotNull(model, "model");
            
            model.EltTemplate = SelectedEltTemplate;
            model.LabelQuantity = PcsNumber;
            // Copies the mappings into a new list, so later edits to the collection do not change
            // the model. This step never blocks moving on.
            model.Mappings = Mappings.ToList();

            return true;
        }

        private static void OnSelectedEltTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ImportStep2 obj = (ImportStep2)d;

            EltFileInfo oldValue = (EltFileInfo)e.OldValue;
            EltFileInfo newValue = (EltFileInfo)e.NewValue;
            
            string oldName = (oldValue == null ? null : oldValue.Name);
            string newName = (newValue == null ? null : newValue.Name);

            // The comparison uses names, not instances. A new instance of the same template, such
            // as after the list reloads, keeps the current mappings and flags untouched.
            if(!string.Equals(oldName, newName, StringComparison.Ordinal))
            {
                obj.PopulateMappings(newValue);
            }
        }

        /// <summary>
        /// Builds one mapping per placeholder. The candidates are the current mappings first, then
        /// one automatic entry per CSV field named after that field. The first case-insensitive tag
        /// match wins, so an earlier choice beats the automatic one. For example, an old "PRICE"
        /// mapping beats the "Price" column for the placeholder "price". A placeholder with no
        /// match gets EmptyOption.
        /// </summary>
        private static void PopulateMappings(ObservableCollection<CsvFieldMapping> mappings, System.Collections.Generic.IReadOnlyList<string> placeholders, System.Collections.Generic.IReadOnlyCollection<CsvFieldMappingTarget> mappingTargets)
        {
            List<CsvFieldMapping> oldMappings = new List<CsvFieldMapping>();
            if(mappings.Count > 0)
            {
                oldMappings.AddRange(mappings);
                mappings.Clear();
            }

            foreach(var item in mappingTargets.Where(q => q.CsvField != null))
                oldMappings.Add(new CsvFieldMapping() { TemplateTag = item.CsvField, Target = item });

            foreach(string tag in placeholders)
            {
                CsvFieldMapping mapping = new CsvFieldMapping() { TemplateTag = tag };
                mapping.Target = oldMappings.Find(q => string.Equals(q.TemplateTag, tag, StringComparison.OrdinalIgnoreCase))?.Target ?? CsvFieldMappingTarget.EmptyOption;

                mappings.Add(mapping);
            }
        }

        private void ImportStep2_Loaded(object sender, RoutedEventArgs e)
        {
            var list = LoadTemplateList();
            PopulateTemplateList(list);
        }
        
        /// <summary>
        /// Analyzes every .elt file directly in the Templates folder on parallel tasks. It then
        /// blocks the calling thread until all of them finish.
        /// </summary>
        private List<EltFileInfo> LoadTemplateList()
        {
            string elementFolder = Path.Combine(Globals.baseDir, "Templates");
            string[] files = Directory.GetFiles(elementFolder, "*.elt", SearchOption.TopDirectoryOnly);
            Task<EltFileInfo>[] results = new Task<EltFileInfo>[files.Length];
            for(int i=0; i<files.Length; i++)
                results[i] = Task.Run(new EltFileAnalizer(files[i]).AnalizeEltFile);

            Task.WaitAll(results);

            var list = new List<EltFileInfo>(results.Length);
            for(int i=0; i<files.Length; i++)
            {
                Task<EltFileInfo> t = results[i];
                EltFileInfo result = t.Result;
                // Files whose analysis gave no placeholder list are left out of the choices.
                if(result.Placeholders != null)
                    list.Add(result);
            }
            
            list.Sort((a, b) => String.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase));
            return list;
        }

        /// <summary>
        /// Clears CanGoNext first. It is set back to true only when the template has at least one
        /// placeholder. A template with none is flagged invalid and its mappings are cleared.
        /// </summary>
        private void PopulateMappings(EltFileInfo newValue)
        {
            CanGoNext = false;
            if(newValue != null)
            {
                var mappings = Mappings;
                var placeholders = newValue.Placeholders;
                
                // The template's own label quantity replaces the current count when it has one.
                if(newValue.LabelQuantity.HasValue)
                    PcsNumber = newValue.LabelQuantity.Value;

                if(placeholders.Count == 0)
                {
                    if(mappings.Count > 0)
                        mappings.Clear();

                    InvalidTemplateSelected = true;
                    ValidTemplateSelected = false;
                    return;
                }

                InvalidTemplateSelected = false;
                ValidTemplateSelected = true;
                PopulateMappings(mappings, placeholders, MappingTargets);
                CanGoNext = true;
            }
            else
            {
                if(Mappings.Count > 0)
                    Mappings.Clear();

                InvalidTemplateSelected = false;
                ValidTemplateSelected = false;
            }
        }
        
        /// <summary>
        /// Refills the list and reselects the entry whose name matches the current selection. If
        /// none matches, the selection becomes null, which clears the mappings.
        /// </summary>
        private void PopulateTemplateList(List<EltFileInfo> list)
        {
            var selectedTemplate = SelectedEltTemplate;
            string selectedName = (selectedTemplate == null ? null : selectedTemplate.Name);
            EltFileInfo foundTemplate = null;

            EltTemplates.Clear();
            foreach(var item in list)
            {
                EltTemplates.Add(item);
                if(item.Name == selectedName)
                    foundTemplate = item;
            }

            SelectedEltTemplate = foundTemplate;
        }

    }
}
