/*
 * Runs the first step of the import wizard: the user picks a file, separator and encoding, and the
 * control previews the file before the full read. Only the first 64 KB is read for the preview. A
 * new file path triggers detection of the separator and encoding from that sample, while a changed
 * separator or encoding only re-reads the sample with the current settings. The _updateLock flag
 * stops the property-change callbacks that fire during a load from starting nested reloads.
 * WriteModel copies the settings into the model and then reads the whole file, so the next step
 * gets a parsed CsvFile.
 */
using PelvaFen.Code;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Globalization;

namespace PelvaFen.FileImport
{
    /// <summary>
    /// Logica di interazione per ImportStep1.xaml
    /// </summary>
    public partial class ImportStep1 : UserControl, IWizardStep<FileImportModel>
    {
        /// <summary>
        /// Only TryLoadDataPreview sets this to true, and only when a sample was parsed and no
        /// error message was set. Any reset clears it first.
        /// </summary>
        public static readonly DependencyProperty CanGoNextProperty = DependencyProperty.Register("CanGoNext", typeof(bool), typeof(ImportStep1), new PropertyMetadata(false));
        public bool CanGoNext
        {
            get { return (bool)GetValue(CanGoNextProperty); }
            set { SetValue(CanGoNextProperty, value); }
        }

        /// <summary>
        /// The default '\0' holds until ReadModel or the sample analysis sets a separator. A change
        /// reloads the preview without running detection again.
        /// </summary>
        public static readonly DependencyProperty DataSeparatorProperty = DependencyProperty.Register("DataSeparator", typeof(char), typeof(ImportStep1), new PropertyMetadata('\0', DataSeparatorChanged));
        public char DataSeparator
        {
            get { return (char)GetValue(DataSeparatorProperty); }
            set { SetValue(DataSeparatorProperty, value); }
        }

        /// <summary>
        /// Holds the sample's data rows, with the header line left out. The grid columns that show
        /// them are built in code by LoadSampleFileData.
        /// </summary>
        private readonly ObservableCollection<Code.Csv.CsvLine> _dataPreview;
        public ObservableCollection<Code.Csv.CsvLine> DataPreview { get { return _dataPreview; } }

        /// <summary>
        /// Built once in the constructor. SelectedEncoding is always looked up in this list, never
        /// created anew.
        /// </summary>
        private readonly List<EncodingOption> _encodings;
        public List<EncodingOption> Encodings { get { return _encodings; } }

        public static readonly DependencyProperty ErrorMessageProperty = DependencyProperty.Register("ErrorMessage", typeof(string), typeof(ImportStep1), new PropertyMetadata(null));
        public string ErrorMessage
        {
            get { return (string)GetValue(ErrorMessageProperty); }
            set { SetValue(ErrorMessageProperty, value); }
        }

        /// <summary>
        /// A change runs the analysis as well as the preview, so the separator and encoding are
        /// re-detected for each new file.
        /// </summary>
        public static readonly DependencyProperty FilePathProperty = DependencyProperty.Register("FilePath", typeof(string), typeof(ImportStep1), new PropertyMetadata(null, FilePathChanged));
        public string FilePath
        {
            get { return (string)GetValue(FilePathProperty); }
            set { SetValue(FilePathProperty, value); }
        }

        public static readonly DependencyProperty SelectedEncodingProperty = DependencyProperty.Register("SelectedEncoding", typeof(EncodingOption), typeof(ImportStep1), new PropertyMetadata(null, SelectedEncodingChanged));
        public EncodingOption SelectedEncoding
        {
            get { return (EncodingOption)GetValue(SelectedEncodingProperty); }
            set { SetValue(SelectedEncodingProperty, value); }
        }
        
        public string Title
        {
            get { return Translations.FileImportStrings.Step1Title; }
        }

        public static readonly DependencyProperty WarningMessageProperty = DependencyProperty.Register("WarningMessage", typeof(string), typeof(ImportStep1), new PropertyMetadata(null));
        public string WarningMessage
        {
            get { return (string)GetValue(WarningMessageProperty); }
            set { SetValue(WarningMessageProperty, value); }
        }

        

        public ImportStep1()
        {
            _encodings = PopulateEncodings();
            _dataPreview = new ObservableCollection<Code.Csv.CsvLine>();

            InitializeComponent();
            DataContext = this;
        }
        
        /// <summary>
        /// The lock is held for the whole call, so the three property setters below do not each
        /// start their own reload. One preview is loaded at the end, without detection, which keeps
        /// the settings stored in the model.
        /// </summary>
        public void ReadModel(FileImportModel model)
        {
            if(model == null)
                throw new ArgumentNullException("model");

            try
            {
                _updateLock = true;

                DataSeparator = model.DataSeparator;
                // Encoding does not overload ==, so this matches only the same instance held in
                // the list. If nothing matches, SelectedEncoding becomes null and the preview
                // reports that nothing was loaded.
                SelectedEncoding = _encodings.Find(q => q.Encoding == model.FileEncoding);
                FilePath = model.FilePath;

                TryLoadDataPreview(false);
            }
            finally
            {
                _updateLock = false;
            }
        }

        /// <summary>
        /// The model's settings are written even when the full read fails. In that case ReadedFile
        /// keeps its previous value and false is returned.
        /// </summary>
        public bool WriteModel(FileImportModel model)
        {
            if(model == null)
                throw new ArgumentNullException("model");

            model.DataSeparator = DataSeparator;
            model.FileEncoding = SelectedEncoding.Encoding;
            model.FilePath = FilePath;

            Code.Csv.CsvFile csv;
            bool readed = LoadFullCsv(FilePath, DataSeparator, SelectedEncoding.Encoding, out csv);

            if(readed)
                model.ReadedFile = csv;
            
            return readed;
        }

        #region Private methods

        private static void DataSeparatorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ImportStep1 obj = (ImportStep1)d;
            obj.TryLoadDataPreviewOnce(false);
        }

        private static void FilePathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ImportStep1 obj = (ImportStep1)d;
            obj.TryLoadDataPreviewOnce(true);
        }

        private static void SelectedEncodingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ImportStep1 obj = (ImportStep1)d;
            obj.TryLoadDataPreviewOnce(false);
        }

        /// <summary>
        /// Returns the number of bytes read into a fixed 64 KB buffer. It returns 0 both for an
        /// empty file and after showing the I/O error box, and the caller treats both cases as
        /// nothing to preview.
        /// </summary>
        private static int LoadDataSample(string filePath, out byte[] sampleData)
        {
            const int SampleSize = 64 * 1024; //read a sample of 64kb
            sampleData = new byte[SampleSize];
            
            int readData;
            const int BufferSize = 64*1024;
            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, BufferSize))
                {
                    // A single Read call is made. Bytes past the returned count stay zero and are
                    // ignored by the callers, which always pass this count along.
                    readData = fs.Read(sampleData, 0, SampleSize);
                }
            }
            catch(Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                MessageBox.Show(Translations.GeneralStrings.FileIOError, Translations.GeneralStrings.ErrorTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                return 0;
            }

            return readData;
        }

        /// <summary>
        /// Setting both properties here fires their change callbacks. These are ignored because
        /// TryLoadDataPreviewOnce already holds the lock.
        /// </summary>
        private void AnalyzeDataSample(byte[] sampleData, int sampleLength)
        {
            Code.Csv.QuickFileAnalyzer analyzer = new Code.Csv.QuickFileAnalyzer();
            analyzer.Analyze(sampleData, sampleLength, true);

            // When the analyzer reports no separator (value 0), a comma is used.
            DataSeparator = (analyzer.DataSeparator > 0 ? analyzer.DataSeparator : ',');
            
            // When no encoding is detected, the system default is used. That is the first entry in
            // Encodings.
            Encoding enc = analyzer.DetectedEncoding ?? Encoding.Default;            
            SelectedEncoding = _encodings.Find(q => q.Encoding == enc);
        }

        /// <summary>
        /// Reads the entire file with the chosen settings. A binary-data exception or an I/O or
        /// access error shows a message box and returns false with csv set to null. Any other
        /// exception reaches the caller.
        /// </summary>
        private bool LoadFullCsv(string filePath, char valueSeparator, Encoding encoding, out Code.Csv.CsvFile csv)
        {
            const int BufferSize = 64 * 1024;
            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, BufferSize))
                {
                    csv = new Code.Csv.CsvReader(valueSeparator, encoding).Read(fs);
                }

                return true;
            }
            catch(Code.Csv.BinaryDataFoundException)
            {
                MessageBox.Show(Translations.GeneralStrings.BinaryDataFoundError, Translations.GeneralStrings.ErrorTitle, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch(Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                MessageBox.Show(Translations.GeneralStrings.FileIOError, Translations.GeneralStrings.ErrorTitle, MessageBoxButton.OK, MessageBoxImage.Error);
            }

            csv = null;
            return false;
        }

        /// <summary>
        /// Parses the sample, turns its first line into grid column headers, and adds the other
        /// lines as preview rows. It returns false when no encoding is selected or the sample
        /// yields no lines.
        /// </summary>
        private bool LoadSampleFileData(byte[] sampleData, int sampleLength)
        {
            if (SelectedEncoding == null)
                return false;

            int binaryDataCount = 0;
            Code.Csv.CsvFile csv;
            using(var source = new System.IO.MemoryStream(sampleData, 0, sampleLength, false))
            {
                // Each binary character is counted and replaced by its symbol in the Unicode
                // control-pictures block, so it stays visible in the grid. For example, 0x07
                // becomes U+2407. This reader does not throw the binary-data exception that
                // LoadFullCsv catches.
                Code.Csv.CsvReader reader = new Code.Csv.CsvReader(DataSeparator, SelectedEncoding.Encoding, ch => { binaryDataCount++; return (char)(0x2400 /* '␀' character */ + ch); });
                csv = reader.Read(source);
            }

            if (csv.Count == 0)
                return false;

            Code.Csv.CsvLine firstLine = csv[0];

            for(int i=0; i<firstLine.Count; i++)
            {
                GridViewColumn column = new GridViewColumn();
                column.Header = new TextBlock() { Text = firstLine.GetValue(i) };
                // Builds a path such as "[2].Value". This binds each column to the Value of the
                // CsvLine item at that index.
                string bindingValue = string.Format(CultureInfo.InvariantCulture, "[{0}].{1}", i, "Value");
                column.DisplayMemberBinding = new Binding(bindingValue);
                DataPreviewGridView.Columns.Add(column);
            }

            for(int i=1; i<csv.Count; i++)
                _dataPreview.Add(csv[i]);
            
            // Binary data is reported as an error, which keeps CanGoNext false. A sample with
            // fewer than 2 columns, or fewer than 3 lines (the header plus two rows), only gets a
            // warning and can still go on.
            if(binaryDataCount > 0)
                ErrorMessage = Translations.GeneralStrings.BinaryDataFoundError;
            else if(firstLine.Count < 2 || csv.Count < 3)
                WarningMessage = Translations.GeneralStrings.FileOrSettingsInvalidWarning;

            return true;
        }

        /// <summary>
        /// Builds the list in a fixed order. The system default comes first, then five fixed
        /// Unicode encodings, then code pages 1250–9999 and 28591–28998, each range sorted by
        /// number.
        /// </summary>
        private List<EncodingOption> PopulateEncodings()
        {
            Encoding defaultEncoding = Encoding.Default;

            var unicodeEncodings = new List<EncodingInfo>();
            var latinEncodings = new List<EncodingInfo>();

            foreach (EncodingInfo ei in Encoding.GetEncodings())
            {
                // The default encoding is skipped here so that it appears only once, at the top.
                if (ei.CodePage == defaultEncoding.CodePage)
                    continue; //already inserted

                if (ei.CodePage >= 1250 && ei.CodePage < 10000)
                    unicodeEncodings.Add(ei);
                else if (ei.CodePage >= 28591 && ei.CodePage < 29000)
                    latinEncodings.Add(ei);
            }

            // Subtracting the numbers is safe here because code pages are small positive values.
            unicodeEncodings.Sort((a, b) => a.CodePage - b.CodePage);
            latinEncodings.Sort((a, b) => a.CodePage - b.CodePage);


            var result = new List<EncodingOption>();
            
            result.Add(new EncodingOption(defaultEncoding.EncodingName, defaultEncoding));

            result.Add(new EncodingOption(Encoding.Unicode.EncodingName, Encoding.Unicode));
            result.Add(new EncodingOption(Encoding.BigEndianUnicode.EncodingName, Encoding.BigEndianUnicode));
            result.Add(new EncodingOption(Encoding.UTF7.EncodingName, Encoding.UTF7));
            result.Add(new EncodingOption(Encoding.UTF8.EncodingName, Encoding.UTF8));
            result.Add(new EncodingOption(Encoding.UTF32.EncodingName, Encoding.UTF32));
            
            foreach (EncodingInfo item in unicodeEncodings)
                result.Add(new EncodingOption(item.DisplayName, Encoding.GetEncoding(item.CodePage)));

            foreach (EncodingInfo item in latinEncodings)
                result.Add(new EncodingOption(item.DisplayName, Encoding.GetEncoding(item.CodePage)));

            return result;
        }

        /// <summary>
        /// Clears the messages, the columns and the rows, and resets CanGoNext, so every reload
        /// starts from an empty preview.
        /// </summary>
        private void ResetPreview()
        {
            CanGoNext = false;
            ErrorMessage = null;
            WarningMessage = null;
            DataPreviewGridView.Columns.Clear();
            _dataPreview.Clear();
        }

        private void ShowFileSelectDialog()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Csv file (*.csv)|*.csv|Text file (*.txt)|*.txt|All files (*.*)|*.*";
            
            Properties.Settings settings = Properties.Settings.Default;
            string initialDir = settings.CsvImportPath;
            // Falls back to the Desktop when no directory is stored, or when the stored directory
            // no longer exists.
            if(!string.IsNullOrEmpty(initialDir) && System.IO.Directory.Exists(initialDir))
                dialog.InitialDirectory = initialDir;
            else
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            if(dialog.ShowDialog() == true)
            {
                // Setting FilePath starts a new analysis through FilePathChanged. The file's
                // folder is saved as the start directory for the next dialog.
                FilePath = dialog.FileName;
                settings.CsvImportPath = System.IO.Path.GetDirectoryName(dialog.FileName);
                settings.Save();
            }
        }

        /// <summary>
        /// Set while a load or a ReadModel call is running. While it is set, the property-change
        /// callbacks return at once instead of reloading.
        /// </summary>
        private bool _updateLock = false;

        private void TryLoadDataPreview(bool analyzeFile)
        {
            ResetPreview();

            string filePath = FilePath;
            // An empty path clears the preview with no error. A path that is set but missing shows
            // the not-found message.
            if (!File.Exists(filePath))
            {
                if (!string.IsNullOrEmpty(filePath))
                    ErrorMessage = Translations.GeneralStrings.FileNotFound;

                return;
            }

            byte[] sampleData;
            int readData = LoadDataSample(filePath, out sampleData);
            // Zero bytes leaves the preview empty and CanGoNext false. This covers both an empty
            // file and a failed read.
            if(readData == 0)
                return;

            if (analyzeFile)
                AnalyzeDataSample(sampleData, readData);

            bool loaded = LoadSampleFileData(sampleData, readData);
            // Success requires that the sample parsed and that no binary data set ErrorMessage.
            CanGoNext = loaded && ErrorMessage == null;
        }

        /// <summary>
        /// Guards against reentrancy. If a load is already running, the request is dropped.
        /// Otherwise the flag is held for this load, so the property changes it makes do not nest
        /// further loads.
        /// </summary>
        private void TryLoadDataPreviewOnce(bool analyzeFile)
        {            
            if(_updateLock)
                return;
            try
            {
                _updateLock = true;
                TryLoadDataPreview(analyzeFile);
            }
            finally
            {
                _updateLock = false;
            }
        }

        #endregion

        #region Event handlers

        private void Open_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void Open_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ShowFileSelectDialog();
        }

        /// <summary>
        /// Pressing Enter pushes the typed text into FilePath. This starts a fresh analysis and
        /// preview through FilePathChanged.
        /// </summary>
        private void TbFilePath_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                TextBox tb = (TextBox)sender;
                BindingExpression expr = tb.GetBindingExpression(TextBox.TextProperty);
                expr.UpdateSource();
            }
        }

        #endregion
    }
}
