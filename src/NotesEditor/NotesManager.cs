using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Media;
using PelvaFen.Translations;

namespace PelvaFen.NotesEditor
{
  /// <summary>
  ///   Proporciona una interfaz de gestión de las ventanas de notas.
  /// </summary>
  public class NotesManager
  {
    /// <summary>
    ///   Proporciona la única instancia de la clase.
    /// </summary>
    public static readonly NotesManager Instance = new NotesManager();

    /// <summary>
    ///   An ObservableCollection to store the plain text files that contains the notes.
    /// </summary>
    private static readonly ObservableCollection<LoadNotesFile> _userFiles = new ObservableCollection<LoadNotesFile>();

    /// <summary>
    ///   Proporciona un registro de los archivos y ventanas asociados.
    /// </summary>
    private readonly ConcurrentDictionary<NotesFile, NotesWindowHolder> _registry;

    /// <summary>
    ///   Inicializa una nueva instancia de la clase.
    /// </summary>
    private NotesManager()
    {
      // Keys compare by file path ignoring case, so two NotesFile objects for the same path share
      // one window holder.
      _registry = new ConcurrentDictionary<NotesFile, NotesWindowHolder>(NotesFileEqualityComparer.Instance);
    }
    /// <summary>
    ///   Proporciona un registro de los archivos más recientes.
    /// </summary>
    public static ObservableCollection<LoadNotesFile> UserFiles => _userFiles;

    /// <summary>
    /// Vuelve a cargar la lista de archivos disponibles (*.eln) desde la carpeta Data.
    /// </summary>
    public static void ReloadUserFiles(FrameworkElement parent) 
    {
      // Ruta de la carpeta Data
      var dataFolder = Path.Combine(Globals.baseDir, "Data");

      // Obtener solo los archivos .eln (sin carpetas)
      var notesFilePaths = Directory.GetFiles(dataFolder, "*.eln", SearchOption.TopDirectoryOnly);

      // Crear lista vacía para almacenar archivos filtrados
      var notesFileList = new List<NotesFile>(notesFilePaths.Length);

      for (var i = 0; i < notesFilePaths.Length; i++)
      {
        // The path is passed by ref and may be rewritten in the array by PrepareNotesFile.
        var notesFile = CreateNotesFile.PrepareNotesFile(ref notesFilePaths[i]); // Se mantiene la referencia

        // Evitar duplicados con LoadNotesFile.BuiltInFiles
        if (LoadNotesFile.BuiltInFiles.FindIndex(q => NotesFileEqualityComparer.Instance.Equals(q.NotesFile, notesFile)) == -1)
          notesFileList.Add(notesFile);
      }

      // Ordenar los archivos .eln antes de añadirlos a la colección
      notesFileList.Sort(NotesFileComparison);

      // Limpiar la colección para asegurarnos de que está actualizada
      UserFiles.Clear();

      string filePath;                                        // Integración de los iconos en la lista desplegable del combobox de la base de datos en el menú superior.        
      System.Windows.Media.ImageSource pngfile;               //
                                                              //   Se funda las condiciones de buscar el png en bucle for hasta obtener el icono y añadirlo al array de objetos.

      for (var i = 0; i < notesFileList.Count && i < 10; i++)        // Max 10
      {
        // The icon path is baseDir plus the file path with its last three characters replaced:
        // "Data\x.eln" becomes "Data\x.png".
        filePath = Globals.baseDir + "\\" + notesFileList[i].FilePath;
        filePath = filePath.Substring(0, filePath.Length - 3);
        filePath += "png";

        if (File.Exists(filePath))
        {
          pngfile = new System.Windows.Media.Imaging.BitmapImage(new Uri(filePath));
        }
        else
        {
          pngfile = null;
        }
        UserFiles.Add(new LoadNotesFile(notesFileList[i], pngfile));
      }
    }

    /// <summary>
    ///   Intenta cerrar todas las ventanas de notas activas.
    /// </summary>
    /// <returns>true si todas las ventanas se cerraron; de lo contrario, false.</returns>
    public bool CloseAll()
    {
      // Closing stops at the first window whose close is cancelled; windows after it stay open.
      foreach (var holder in _registry.Values)
        if (!holder.Close())
          // El cierre de la ventana se canceló
          return false;

      return true;
    }

    /// <summary>
    ///   Recupera una instancia <see cref="NotesWindowHolder" /> asociada
    ///   al archivo especificado.
    /// </summary>
    /// <param name="notesFile">Datos del archivo de notas.</param>
    /// <returns>
    ///   Un objeto <see cref="NotesWindowHolder" /> existente o recién
    ///   creado si una instancia no estaba asociada al archivo especificado.
    /// </returns>
    public NotesWindowHolder GetHolderFor(NotesFile notesFile)
    {
      // An existing holder is reused, so each file has at most one window.
      return _registry.GetOrAdd(notesFile, key => new NotesWindowHolder(key));
    }

    /// <summary>
    ///   Registra los datos de un archivo de notas para un acceso
    ///   rápido en otros cuadros de diálogo de la aplicación.
    /// </summary>
    /// <param name="notesFile">Datos del archivo de notas.</param>
    /// <returns>true si el registro se realizó correctamente; de lo contrario, false.</returns>
    public bool Register(NotesFile notesFile)
    {
      // This returns false when the path is already registered; the existing holder is kept.
      return _registry.TryAdd(notesFile, new NotesWindowHolder(notesFile));
    }

    /// <summary>
    ///   Compara la mecánica de ordenamiento de dos datos de notas.
    /// </summary>
    /// <paramref name="x">Primer dato.</paramref>
    /// <paramref name="y">Segundo dato.</paramref>
    /// <returns>
    ///   Menor que cero, si x se considera menor que y;
    ///   valor cero, si los datos se consideran iguales;
    ///   o bien, mayor que cero si y se considera menor que x.
    /// </returns>
    private static int NotesFileComparison(NotesFile x, NotesFile y)
    {
      var compareResult = DateTime.Compare(y.LastModified, x.LastModified);

      // string.Compare here uses the current culture and is case-sensitive.
      return compareResult == 0 ? string.Compare(x.Title, y.Title) : compareResult;
    }

    /// <summary>
    ///   Define un comparador para utilizarlo en rutinas de ordenación
    ///   y búsqueda en listas, arreglos o diccionarios.
    /// </summary>
    private class NotesFileEqualityComparer : IEqualityComparer<NotesFile>
    {
      /// <summary>
      ///   Proporciona la única instancia de la clase actual.
      /// </summary>
      public static readonly NotesFileEqualityComparer Instance = new NotesFileEqualityComparer();

      /// <summary>
      ///   Indica si dos archivos de notas son iguales.
      /// </summary>
      /// <paramref name="x">Primer objeto que se utiliza para la comparación.</paramref>
      /// <paramref name="y">Segundo objeto que se utiliza para la comparación.</paramref>
      /// <returns>
      ///   true si los objetos son iguales; de lo contrario, false.
      /// </returns>
      public bool Equals(NotesFile x, NotesFile y)
      {
        return string.Equals(x.FilePath, y.FilePath, StringComparison.OrdinalIgnoreCase);
      }

      /// <summary>
      ///   Recupera la información identificativa de un archivo de notas.
      /// </summary>
      /// <paramref name="obj">Objeto cuyos datos serán recuperados.</paramref>
      /// <returns>Los datos del objeto.</returns>
      public int GetHashCode(NotesFile obj)
      {
        return StringComparer.OrdinalIgnoreCase.GetHashCode(obj.FilePath);
      }
    }
  }
}
