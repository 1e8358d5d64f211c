/*
 * Stores one Xceed ColorPicker and two color lists in static fields so that the lists can be
 * assigned to the picker later. init records them, and On_loaded copies them into the picker's
 * standard and available palettes. init must run first, or On_loaded has no picker to use.
 */
using System.Collections.ObjectModel;
using Xceed.Wpf.Toolkit;


namespace PelvaFen
{
    public static class ColorPickerManager
    {

       
        private static ColorPicker colorPicker;
        private static ObservableCollection<ColorItem> ColorListStandard;
        private static ObservableCollection<ColorItem> ColorListAvailable;

        /// <summary>
        /// Replaces any picker and lists stored before; nothing reaches the picker until On_loaded.
        /// </summary>
        internal static void init(ColorPicker _colorPicker, ObservableCollection<ColorItem> colorListStandard, ObservableCollection<ColorItem> colorListAvailable)
        {
            colorPicker = _colorPicker;
            ColorListStandard = colorListStandard;
            ColorListAvailable = colorListAvailable;

        }

        /// <summary>
        /// Gives the picker passed to init its color lists.
        /// </summary>
        internal static void On_loaded()
        {
            colorPicker.StandardColors = ColorListStandard;
            colorPicker.AvailableColors = ColorListAvailable;
        }
    }
}
