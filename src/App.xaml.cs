/*
 * Sets up application-wide startup and error behaviour. At startup it makes the user's current
 * culture the default Language for WPF elements. It also catches exceptions that reach the UI
 * dispatcher unhandled, shows them to the user and keeps the application running.
 */
using PelvaFen.Translations;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Threading;

namespace PelvaFen
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Handles the Startup event. The culture overrides run here, before any window is built,
        /// because WPF metadata overrides for a type must be registered before instances of that
        /// type use its metadata.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            SetCulture();
        }

        private void SetCulture()
        {
       
                // Uses the regional format culture so WPF number and date formatting follow the
                // user's locale instead of the default en-US.
                var culture =
                System.Windows.Markup.XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.Name);
            {
                // Text runs, grid definitions, documents and table columns derive from
                // FrameworkContentElement rather than FrameworkElement, so each of these families
                // needs its own override. The FrameworkElement override at the end does not reach
                // them.
                FrameworkContentElement.LanguageProperty.OverrideMetadata(
                    typeof(System.Windows.Documents.TextElement),
                    new FrameworkPropertyMetadata(culture));
                FrameworkContentElement.LanguageProperty.OverrideMetadata(
                    typeof(System.Windows.Controls.DefinitionBase),
                    new FrameworkPropertyMetadata(culture));
                FrameworkContentElement.LanguageProperty.OverrideMetadata(
                    typeof(System.Windows.Documents.FixedDocument),
                    new FrameworkPropertyMetadata(culture));
                FrameworkContentElement.LanguageProperty.OverrideMetadata(
                    typeof(System.Windows.Documents.FixedDocumentSequence),
                    new FrameworkPropertyMetadata(culture));
                FrameworkContentElement.LanguageProperty.OverrideMetadata(
                    typeof(System.Windows.Documents.FlowDocument),
                    new FrameworkPropertyMetadata(culture));
                FrameworkContentElement.LanguageProperty.OverrideMetadata(
                    typeof(System.Windows.Documents.TableColumn),
                    new FrameworkPropertyMetadata(culture));
                // Covers every FrameworkElement subclass, so controls and windows format bound
                // numbers and dates with the user's culture; for example, 1234.5 shows as 1234,5
                // under pl-PL.
                FrameworkElement.LanguageProperty.OverrideMetadata(
                    typeof(FrameworkElement),
                    new FrameworkPropertyMetadata(culture));
            }
        }
        /// <summary>
        /// Receives exceptions thrown on the UI thread that no other code handled. A null exception
        /// is ignored and left unhandled.
        /// </summary>
        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            Exception exn = e.Exception;
            if (exn == null)
                return;

            // The text shows the translated first line of the error message, then a line break,
            // then the exception's own message.
            if (exn is OutOfMemoryException)
            {
                // Nie daje się nic zrobić, bo nawet nie będzie na to pamięci
                string msg = String.Format(CultureInfo.CurrentCulture,
                    "{0} \r\n{1}",
                    GeneralStrings.UnhandledErrorLine1, exn.Message);
                MessageBox.Show(msg, GeneralStrings.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // Any other exception goes to the modal ErrorWindow, which gets the exception
                // before it is shown. ShowDialog blocks here until the user closes it.
                ErrorWindow dlg = new ErrorWindow();
                dlg.SetException(exn);
                dlg.ShowDialog();
            }

            // oznacza, że wyjątek obsłużyliśmy i aplikacja działa nadal
            e.Handled = true;
        }
    }
}
