using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PelvaFen.Controls;
using PelvaFen.Translations;

namespace PelvaFen.NotesEditor
{
  /// <summary>
  ///   Proporciona una interfaz gráfica para la visualización y edición de notas.
  /// </summary>
  public partial class NotesEditWindow : Window
  {
    /// <summary>
    ///   Identifica la dependencia <see cref="EditorFontSize" />.
    /// </summary>
    public static readonly DependencyProperty EditorFontSizeProperty =
      DependencyProperty.Register(nameof(EditorFontSize), typeof(double), typeof(NotesEditWindow),
        new PropertyMetadata(12d,
          OnEditorFontSizeChange));

    /// <summary>
    ///   Identifica la dependencia <see cref="FilePath" />.
    /// </summary>
    public static readonly DependencyProperty FilePathProperty =
      DependencyProperty.Register(nameof(FilePath), typeof(string), typeof(NotesEditWindow), new PropertyMetadata(null));

    /// <summary>
    ///   Identifica la dependencia <see cref="IsChanged" />.
    /// </summary>
    public static readonly DependencyProperty IsChangedProperty =
      DependencyProperty.Register(nameof(IsChanged), typeof(bool), typeof(NotesEditWindow), new PropertyMetadata(false));

    /// <summary>
    ///   Identifica la dependencia <see cref="LastSave" />.
    /// </summary>
    public static readonly DependencyProperty LastSaveProperty =
      DependencyProperty.Register(nameof(LastSave), typeof(DateTime), typeof(NotesEditWindow),
        new PropertyMetadata(DateTime.MinValue));

    /// <summary>
    ///   Identifica la dependencia <see cref="OccurrencesFound" />.
    /// </summary>
    public static readonly DependencyProperty OccurrencesFoundProperty =
      DependencyProperty.Register(nameof(OccurrencesFound), typeof(int), typeof(NotesEditWindow),
        new PropertyMetadata(-1));

    /// <summary>
    ///   Proporciona un valor para el tamaño de fuente por defecto del editor
    ///   de la instancia actual de la ventana.
    /// </summary>
    private static double? _defaultFontSize;

    /// <summary>
    ///   Inicializa la instancia actual de la ventana.
    /// </summary>
    public NotesEditWindow()
    {
      // InitializeComponent must run first so tbEditor and cbFontSize exist before any handler or
      // binding touches them.
      InitializeComponent();

      Loaded += NotesEditWindow_Loaded;

      // Establece el contexto de datos
      DataContext = this;
    }

    /// <summary>
    ///   Obtiene o establece el tamaño en puntos de las fuentes del editor de la ventana.
    /// </summary>
    public double EditorFontSize
    {
      get { return (double) GetValue(EditorFontSizeProperty); }
      set { SetValue(EditorFontSizeProperty, value); }
    }

    /// <summary>
    ///   Obtiene o establece la ruta del archivo asociada a la ventana.
    /// </summary>
    public string FilePath
    {
      get { return (string) GetValue(FilePathProperty); }
      set { SetValue(FilePathProperty, value); }
    }

    /// <summary>
    ///   Obtiene o establece un valor que indica si el contenido de la ventana ha sido modificado.
    /// </summary>
    public bool IsChanged
    {
      get { return (bool) GetValue(IsChangedProperty); }
      set { SetValue(IsChangedProperty, value); }
    }

    /// <summary>
    ///   Obtiene o establece la fecha y hora en que se realizó el último guardado del archivo.
    /// </summary>
    public DateTime LastSave
    {
      get { return (DateTime) GetValue(LastSaveProperty); }
      set { SetValue(LastSaveProperty, value); }
    }

    /// <summary>
    ///   Obtiene o establece el número de cadenas coincidentes encontradas
    ///   en la última búsqueda.
    /// </summary>
    public int OccurrencesFound
    {
      get { return (int) GetValue(OccurrencesFoundProperty); }
      set { SetValue(OccurrencesFoundProperty, value); }
    }

    /// <summary>
    ///   Muestra el contenido del archivo indicado
    ///   en la ventana.
    /// </summary>
    /// <paramref name="filePath">La ruta del archivo que se va a mostrar.</paramref>
    public bool OpenFile(string filePath)
    {
      ValidateFilePath(filePath);

      FilePath = filePath;

      // The last font size chosen in any notes window is stored statically, so each newly opened
      // file starts at that size instead of the 12-point default.
      if (_defaultFontSize.HasValue) EditorFontSize = _defaultFontSize.Value;

      return LoadFileContent(filePath);
    }

    /// <summary>
    ///   Guarda el último contenido en el archivo
    ///   asociado a la ventana.
    /// </summary>
    public bool SaveFile()
    {
      var filePath = FilePath;

      ValidateFilePath(filePath);

      return SaveFileContent(filePath);
    }

    /// <summary>
    ///   Guarda el último contenido de la ventana en el archivo indicado.
    /// </summary>
    /// <paramref name="filePath">La ruta del archivo asociada a la instancia actual de la ventana.</paramref>
    /// <returns>true si el archivo se guardó correctamente; de lo contrario, false.</returns>
    public bool SaveFileAs(string filePath)
    {
      ValidateFilePath(filePath);

      FilePath = filePath;

      return SaveFileContent(filePath);
    }

    private static void OnEditorFontSizeChange(DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      var oldValue = (double) e.OldValue;
      var newValue = (double) e.NewValue;

      // Only real changes are recorded; the static value then becomes the starting size for every
      // later OpenFile call.
      if (oldValue != newValue) _defaultFontSize = newValue;
    }

    private bool LoadFileContent(string filePath)
    {
      if (File.Exists(filePath))
      {
        string fileContent;

        // The stream stays open across both reads so the fallback can rewind it instead of
        // reopening the file.
        using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, 8192))
        {
          try
          {
            // Read UTF-8 file
            using (var reader = new StreamReader(fileStream, new UTF8Encoding(false, true), true, 8192, true))
            {
              fileContent = reader.ReadToEnd();
            }
          }
          catch (DecoderFallbackException)
          {
            // Error using UTF-8, read the file with the system ANSI code page
            fileStream.Seek(0, SeekOrigin.Begin);

            using (var reader =
              new StreamReader(fileStream, System.Text.Encoding.GetEncoding(0), true, 8192, true))
            {
              fileContent = reader.ReadToEnd();
            }
          }
        }

        // Esquiva el método Undo durante la carga del contenido del archivo...
        tbEditor.IsUndoEnabled = false;
        tbEditor.Text = fileContent;
        tbEditor.IsUndoEnabled = true;

        // Setting Text raises TextChanged, which sets IsChanged, so IsChanged is reset afterwards;
        // reordering would report a freshly opened file as modified.
        LastSave = File.GetLastWriteTime(filePath);
        IsChanged = false;

        // This assumes a three-character extension: "notes.eln" becomes "notes.png". A shorter or
        // longer extension gives a wrong icon path.
        filePath = filePath.Remove(filePath.Length - 3, 3);
        filePath += "png";

        if (File.Exists(filePath))
        { 
        System.Windows.Media.ImageSourceConverter imageSourceConverter = new System.Windows.Media.ImageSourceConverter();
        System.Windows.Media.ImageSource img = (System.Windows.Media.ImageSource)imageSourceConverter.ConvertFromString(filePath);
        Icon = img;
        }

        return true;
      }

      // When the file does not exist the editor keeps its text and FilePath is still set by
      // OpenFile.
      return false;
    }

    private bool SaveFileContent(string filePath)
    {
      var fileContent = tbEditor.Text;

      // FileMode.Create truncates an existing file, so a failure after this point can leave it
      // partly written.
      try
      {
        using (var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
        {
          // Encoding.UTF8 writes a byte-order mark; the loader's detectEncoding flag reads it back
          // as UTF-8.
          using (var writer = new StreamWriter(fileStream, System.Text.Encoding.UTF8))
          {
            writer.Write(fileContent);
            writer.Flush();
          }
        }
      }
      catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
      {
        // The text stays in the editor and unsaved, and the callers report the failure.
        return false;
      }

      LastSave = DateTime.Now;
      IsChanged = false;

      return true;
    }

    /// <summary>
    /// Only null is rejected; an empty or malformed path surfaces later as a FileStream exception.
    /// </summary>
    private void ValidateFilePath(string filePath)
    {
      if (filePath == null) throw new ArgumentNullException(nameof(filePath));
    }

    private void NotesEditWindow_Loaded(object sender, RoutedEventArgs e)
    {
      FocusManager.SetFocusedElement(this, tbEditor);
    }

    private void TbEditor_TextChanged(object sender, TextChangedEventArgs e)
    {
      IsChanged = true;
    }

    private void TbFind_TextChanged(object sender, TextChangedEventArgs e)
    {
      var text = tbFind.Text;

      if (text.Length == 0)
      {
        // Usamos el valor predeterminado...
        OccurrencesFound = -1;
      }
      else
      {
        var sourceText = tbEditor.Text;
        var count = 0;

        // The search resumes after each match, so overlapping occurrences are not counted: "aa" in
        // "aaa" counts 1.
        for (var index = sourceText.IndexOf(text, StringComparison.CurrentCultureIgnoreCase);
          index != -1;)
        {
          count++;

          index += text.Length;

          // This guard is needed because IndexOf throws when the start index lies past the end of
          // the string.
          if (index >= sourceText.Length) break;

          index = sourceText.IndexOf(text, index, StringComparison.CurrentCultureIgnoreCase);
        }

        OccurrencesFound = count;
      }
    }

    private void ToolBar_Loaded(object sender, RoutedEventArgs e)
    {
      var toolBar = (ToolBar) sender;

      // Collapsing the template's overflow grid hides the toolbar's overflow arrow; templates
      // without that part are left as they are.
      if (toolBar.Template.FindName("OverflowGrid", toolBar) is FrameworkElement overflowGrid)
        overflowGrid.Visibility = Visibility.Collapsed;
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {
      if (IsChanged)
      {
        var message = NotesEditorStrings.NotesSavePrompt;

        var result = MessageBox.Show(message, GeneralStrings.ApplicationName, MessageBoxButton.YesNoCancel,
          MessageBoxImage.Warning);

        switch (result)
        {
          case MessageBoxResult.Yes:
            // A failed save cancels the close so unsaved text is not lost.
            if (!SaveFile())
            {
              e.Cancel = true;

              message = string.Format(NotesEditorStrings.NotesSaveFailure, FilePath);
              MessageBox.Show(message, GeneralStrings.ApplicationName, MessageBoxButton.OK,
                MessageBoxImage.Error);
            }

            break;
          case MessageBoxResult.No:
            break;

          // Cancel, and closing the prompt without choosing, both keep the window open.
          default:
            e.Cancel = true;

            break;
        }
      }
    }

    private void ChangeFontSize_CanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      if (e.Parameter is FontSizeChange change)
        switch (change)
        {
          case FontSizeChange.Increase:
            // The buttons step through the combo box list, so they disable at the ends: no
            // increase at 24, no decrease at 8. A size not in the list gives index -1, which only
            // allows an increase.
            e.CanExecute = cbFontSize.SelectedIndex < cbFontSize.Items.Count - 1;

            break;
          case FontSizeChange.Decrease:
            e.CanExecute = cbFontSize.SelectedIndex > 0;

            break;
        }
      else
        e.CanExecute = false;
    }

    private void ChangeFontSize_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      var change = (FontSizeChange) e.Parameter;

      switch (change)
      {
        case FontSizeChange.Increase:
          cbFontSize.SelectedIndex += 1;

          break;
        case FontSizeChange.Decrease:
          cbFontSize.SelectedIndex -= 1;

          break;
      }
    }

    private void Close_CanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = true;
    }

    private void Close_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      Close();
    }

    private void Find_CanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = !string.IsNullOrEmpty(tbFind.Text);
    }

    private void Find_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      var pattern = tbFind.Text;

      if (string.IsNullOrEmpty(pattern))
      {
        var message = GeneralStrings.EnterTextToSearch;
        MessageBox.Show(message, Globals.SearchWindowTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
      }
      else
      {
        var sourceText = tbEditor.Text;

        if (string.IsNullOrEmpty(sourceText))
        {
          var message = string.Format(GeneralStrings.TextCouldNotBeFound, pattern);
          MessageBox.Show(message, Globals.SearchWindowTitle(), MessageBoxButton.OK,
            MessageBoxImage.Warning);
        }
        else
        {
          int index;

          // Establece la dirección actual de la búsqueda
          var currentDirection = (e.Parameter as TextSearchDirection?).GetValueOrDefault();

          if (currentDirection == TextSearchDirection.Backward)
          {
            var lengthEditorText = sourceText.Length - 1;

            // The search starts just before the caret so a repeated backward search does not find
            // the current selection again.
            var startIndex = tbEditor.SelectionStart - 1;

            // A caret at position 0 wraps the start to the last character.
            if (startIndex < 0) startIndex = lengthEditorText;

            index = sourceText.LastIndexOf(pattern, startIndex, StringComparison.CurrentCultureIgnoreCase);

            // Si no hay coincidencias, continúa desde el final del texto
            if (index == -1 && startIndex < lengthEditorText)
              index = sourceText.LastIndexOf(pattern, lengthEditorText, lengthEditorText - startIndex,
                StringComparison.CurrentCultureIgnoreCase);
          }
          else
          {
            // Starting after the selection keeps a repeated forward search from matching the same
            // text again.
            var startIndex = tbEditor.SelectionStart + tbEditor.SelectionLength;

            if (startIndex >= sourceText.Length) startIndex = 0;

            index = sourceText.IndexOf(pattern, startIndex, StringComparison.CurrentCultureIgnoreCase);

            // Si no hay coincidencias, continúa desde el principio del texto
            if (index == -1 && startIndex > 0)
              index = sourceText.IndexOf(pattern, 0, startIndex, StringComparison.CurrentCultureIgnoreCase);
          }

          if (index == -1)
          {
            var message = string.Format(GeneralStrings.TextCouldNotBeFound, pattern);
            MessageBox.Show(message, Globals.SearchWindowTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
          }
          else
          {
            tbEditor.SelectionStart = index;
            tbEditor.SelectionLength = pattern.Length;

            FocusManager.SetFocusedElement(this, tbEditor);

            // Si procede, scroll hasta el elemento localizado...
            var line = tbEditor.GetLineIndexFromCharacterIndex(index);

            // Scrolling only when the match is off-screen keeps the view still for visible
            // matches.
            if (line < tbEditor.GetFirstVisibleLineIndex() || line > tbEditor.GetLastVisibleLineIndex())
              tbEditor.ScrollToLine(line);
          }
        }
      }
    }

    private void MoveFocus_CanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = e.Parameter is UIElement;
    }

    private void MoveFocus_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      if (e.Parameter is UIElement element && !element.IsFocused)
      {
        FocusManager.SetFocusedElement(this, element);

        // Selecting all text only when nothing is selected keeps an existing selection intact.
        if (element is TextBox textBox && textBox.SelectionLength == 0) textBox.SelectAll();
      }
    }

    private void Save_CanExecute(object sender, CanExecuteRoutedEventArgs e)
    {
      // A window with no file path, or with no edits, cannot save.
      e.CanExecute = FilePath != null && IsChanged;
    }

    private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      if (SaveFile())
      {
        var message = string.Format(NotesEditorStrings.NotesFileSaved, FilePath);
        MessageBox.Show(message, GeneralStrings.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Information);
      }
      else
      {
        var message = string.Format(NotesEditorStrings.NotesSaveFailure, FilePath);
        MessageBox.Show(message, GeneralStrings.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
      }
    }

    private void Add_change_notes_icon_Click(object sender, RoutedEventArgs e)
    {
    }

    private void Delete_notes_icon_Click(object sender, RoutedEventArgs e)
    {
    }
  }
}
