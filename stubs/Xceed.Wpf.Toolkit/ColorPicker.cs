// Stand-in for the Extended WPF Toolkit's ColorPicker and ColorItem (not served by any registry here):
// a drop-down of named colours.
using System.Windows.Controls;
using System.Windows.Media;

namespace Xceed.Wpf.Toolkit
{
    public class ColorItem
    {
        public ColorItem(Color? color, string name)
        {
            Color = color;
            Name = name;
        }

        public Color? Color { get; set; }

        public string Name { get; set; }

        public override string ToString() => Name;
    }

    public class ColorPicker : ComboBox
    {
    }
}
