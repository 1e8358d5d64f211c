/*
 * Shows an exception and each inner exception beneath it as text in the window's text box, giving
 * the message and stack trace of each one.
 */
using System;
using System.Text;
using System.Windows;

namespace PelvaFen
{
    /// <summary>
    /// Interaction logic for ErrorWindow.xaml
    /// </summary>
    public partial class ErrorWindow : Window
    {
        public ErrorWindow()
        {
            InitializeComponent();
        }

        public void SetException(Exception exception)
        {
            if (exception == null) throw new ArgumentNullException("exception");

            var sb = new StringBuilder();
            var currentException = exception;

            sb.AppendLine("Message:");

            // Walks the InnerException chain. The separator and heading are written only when
            // another inner exception follows, so nothing trails the last one.
            do
            {
                sb.AppendLine(currentException.Message);
                sb.AppendLine("--------------------");
                sb.AppendLine("Stack trace:");
                sb.AppendLine(currentException.StackTrace);

                currentException = currentException.InnerException;

                if (currentException == null)
                {
                    break;
                }

                sb.AppendLine("====================");
                sb.AppendLine("Inner exception:");

            } while (true);

            this.tbErrorText.Text = sb.ToString();
        }
    }
}
