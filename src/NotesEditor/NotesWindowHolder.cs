using System;
using System.Windows;
using PelvaFen.Translations;

namespace PelvaFen.NotesEditor
{
  /// <summary>
  ///   Proporciona un espacio para guardar la información asociada a una
  ///   ventana de notas.
  /// </summary>
  public class NotesWindowHolder
  {
    /// <summary>
    ///   Proporciona los datos del archivo asociado a la ventana.
    /// </summary>
    private readonly NotesFile _notesFile;

    /// <summary>
    ///   Proporciona una referencia a la instancia de la ventana.
    /// </summary>
    private NotesEditWindow _notesEditWindow;

    /// <summary>
    ///   Inicializa una nuevas instancia de la clase.
    /// </summary>
    /// <param name="notesFile"></param>
    internal NotesWindowHolder(NotesFile notesFile)
    {
      if (notesFile == null) throw new ArgumentNullException(nameof(notesFile));

      _notesFile = notesFile;
    }

    /// <summary>
    ///   Intenta cerrar la ventana.
    /// </summary>
    /// <returns>true si la ventana se cerró; de lo contrario, false.</returns>
    public bool Close()
    {
      if (_notesEditWindow != null && _notesEditWindow.IsVisible)
      {
        if (_notesEditWindow.WindowState == WindowState.Minimized)
          _notesEditWindow.WindowState = WindowState.Normal;

        // Muestra la ventana al frente
        if (!_notesEditWindow.IsActive) _notesEditWindow.Focus();

        // The close can be cancelled by the unsaved-changes prompt; the result is read from
        // whether Closed cleared the reference.
        _notesEditWindow.Close(); // Cancelable...
      }

      // This is true when no window was open, or when the Closed handler ran during Close.
      return _notesEditWindow == null;
    }

    /// <summary>
    ///   Muestra la ventana, se se ha creado antes,
    ///   o la crea y muestra.
    /// </summary>
    public void Show()
    {
      if (_notesEditWindow == null)
      {
        _notesEditWindow = new NotesEditWindow();
        // The Closed handler clears the reference, so the next Show creates a fresh window.
        _notesEditWindow.Closed += NotesEditWindow_Closed;

        // Asignar el título a la ventana...
        var windowTitle = Globals.NotesWindowTitle(_notesFile.Title);
        _notesEditWindow.Title = windowTitle;

        // Mostramos el editor de notas antes de cargar el contenido
        _notesEditWindow.Show();

        // Cargar el contenido desde el archivo de notas
        var fullFilePath = System.IO.Path.GetFullPath(_notesFile.FilePath);

        if (!_notesEditWindow.OpenFile(fullFilePath))
        {
          var message = string.Format(NotesEditorStrings.FileCannotBeOpened, fullFilePath);
          MessageBox.Show(message, windowTitle, MessageBoxButton.OK, MessageBoxImage.Error);
        }
      }

      if (!_notesEditWindow.IsVisible)
        _notesEditWindow.Show();

      // Muestra la ventana al frente
      if (_notesEditWindow.WindowState == WindowState.Minimized)
        _notesEditWindow.WindowState = WindowState.Normal;
      if (!_notesEditWindow.IsActive) _notesEditWindow.Focus();
    }

    /// <summary>
    ///   Descarta la referencia a la instancia de la ventana.
    /// </summary>
    private void NotesEditWindow_Closed(object sender, EventArgs e)
    {
      // A closed WPF window cannot be shown again, so the reference must be dropped.
      _notesEditWindow = null;
    }
  }
} 
