/*
 * Small window owned by the given parent that shows one string, which set_test writes into its
 * label.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace PelvaFen
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        public Window1(Window parent)
        {
            InitializeComponent();
            Owner = parent;
        }

        public void set_test(string val)
        {
            test_label.Content = val;
        }

    }
}
