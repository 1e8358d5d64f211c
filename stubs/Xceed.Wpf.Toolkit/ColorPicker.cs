// Stand-in for the Extended WPF Toolkit's ColorPicker and ColorItem (not served by any registry here):
// a drop-down of the named colours in StandardColors and AvailableColors, with the chosen one in SelectedColor.
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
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
        public static readonly RoutedEvent SelectedColorChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectedColorChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Color?>), typeof(ColorPicker));

        private ObservableCollection<ColorItem> standardColors = new ObservableCollection<ColorItem>();
        private ObservableCollection<ColorItem> availableColors = new ObservableCollection<ColorItem>();

        public ObservableCollection<ColorItem> StandardColors
        {
            get { return standardColors; }
            set { standardColors = value; Refill(); }
        }

        public ObservableCollection<ColorItem> AvailableColors
        {
            get { return availableColors; }
            set { availableColors = value; Refill(); }
        }

        public Color? SelectedColor
        {
            get { return (SelectedItem as ColorItem)?.Color; }
            // A colour in neither list selects nothing, so SelectedColor reads null in this stub;
            // the toolkit keeps any colour set.
            set { SelectedItem = Items.OfType<ColorItem>().FirstOrDefault(i => i.Color == value); }
        }

        public event RoutedPropertyChangedEventHandler<Color?> SelectedColorChanged
        {
            add { AddHandler(SelectedColorChangedEvent, value); }
            remove { RemoveHandler(SelectedColorChangedEvent, value); }
        }

        /// <summary>
        /// Runs only when a list is replaced, so later additions stay hidden here, unlike the
        /// toolkit.
        /// </summary>
        private void Refill()
        {
            Items.Clear();
            foreach (var item in standardColors.Concat(availableColors))
                Items.Add(item);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            var oldColor = e.RemovedItems.OfType<ColorItem>().FirstOrDefault()?.Color;
            RaiseEvent(new RoutedPropertyChangedEventArgs<Color?>(oldColor, SelectedColor, SelectedColorChangedEvent));
        }
    }
}
