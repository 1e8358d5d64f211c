/*
 * Dialog that lists the files in one directory that match a filter and lets the user pick one to
 * delete. The list is built from disk when the window loads and again after each confirmed delete,
 * sorted by name ignoring case. The window does not remove files itself: it raises FileDeleted
 * with the file's path, leaves the deletion to the subscriber, then reloads. FileDirectory and
 * FileFilter must be set before the window is shown.
 */
using PelvaFen.Code;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace PelvaFen
{
    /// <summary>
    /// Interaction logic for DeleteWindow.xaml
    /// </summary>
    public partial class DeleteWindow : Window
    {
        public DeleteWindow()
        {
            // The collection is created once and later only cleared and refilled, so bindings to
            // FileList stay attached to the same instance.
            FileList = new ObservableCollection<DranoroFileInfo>();
            InitializeComponent();

            Loaded += DeleteWindow_Loaded;
            DataContext = this;
        }

        public string FileDirectory { get; set; }

        public string FileFilter { get; set; }

        public ObservableCollection<DranoroFileInfo> FileList { get; }

        public event FileDeletedEventHandler FileDeleted;

        protected virtual void OnFileDeleted(string deletedFile)
        {
            // With no subscriber, nothing happens and the file stays on disk.
            if (FileDeleted != null)
                FileDeleted(this, new FileDeletedEventArgs(deletedFile));
        }

        protected virtual void OnFileIconDeleted(string deletedIconFile)
        {
            if (FileDeleted != null)
                FileDeleted(this, new FileDeletedEventArgs(deletedIconFile));
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            // Returns without action when nothing is selected or the item is not a
            // DranoroFileInfo.
            var selectedItem = FilesListBox.SelectedItem as DranoroFileInfo;

            if (selectedItem == null)
                return;

            // The Default template and the pelvafen file are protected by exact, case-sensitive
            // name match.
            if (selectedItem.FileName == "Default")
            {
                MessageBox.Show("Default file can't be deleted !", "PelvaFen", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else  if (selectedItem.FileName == "pelvafen")
            {
                MessageBox.Show("pelvafen file can't be deleted !", "PelvaFen", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // The default result is No, so pressing Enter in the confirmation cancels the
                // delete.
                MessageBoxResult result = MessageBox.Show("Are you sure to delete " + selectedItem.FileName + " ?", "Confirm delete", MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No);
                if (result == MessageBoxResult.Yes)
                {
                    OnFileDeleted(selectedItem.FilePath);



                    // Rereads the directory so the list shows whatever the FileDeleted handler
                    // actually did.
                    LoadFiles();
                }
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void DeleteWindow_Loaded(object sender, RoutedEventArgs e)
        {
            LoadFiles();
        }

        private void LoadFiles()
        {
            // A relative FileDirectory is resolved against the process's current directory;
            // GetFiles throws if that directory does not exist.
            string dir = Path.GetFullPath(FileDirectory);
            var files = Directory.GetFiles(dir, FileFilter, SearchOption.TopDirectoryOnly);
            var list = new List<DranoroFileInfo>(files.Length);

            foreach (var file in files)
            {
                var info = new FileInfo(file);
                var fileInfo = new DranoroFileInfo(file, info.LastWriteTime, info.Length);
                list.Add(fileInfo);
            }

            // String.Compare with ignoreCase true uses the current culture, so "alpha" sorts
            // before "Beta".
            list.Sort((a, b) =>  String.Compare(a.FileName, b.FileName, true));

            FileList.Clear();

            foreach (var item in list)
                FileList.Add(item);

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var app = Application.Current;
            var mainWindow = app.MainWindow;

            // Centers this window over the main window, using the main window's set Width and
            // Height and this window's rendered size. For example, a main window at Left 100 and
            // Width 800 with a dialog 400 wide gives Left 300.
            Left = mainWindow.Left + (mainWindow.Width - ActualWidth) / 2;
            Top = mainWindow.Top + (mainWindow.Height - ActualHeight) / 2;
        }
    }
}
