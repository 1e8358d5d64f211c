/*
 * A one-way WPF converter that shows a byte count in B, KB, MB or GB.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PelvaFen.Code
{
	public class FileSizeToStringConverter : IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (targetType != typeof(string)) throw new NotSupportedException();

			// Unboxing needs a boxed long exactly, so an int value throws InvalidCastException.
			var num = (long)value;
			// Each unit is 1024 of the one below, and the shift truncates: 1536 gives "1 KB" and
			// 5,000,000 gives "4 MB".
			if (num < (1 << 10)) return num + " B";
			if (num < (1 << 20)) return (num >> 10) + " KB";
			if (num < (1 << 30)) return (num >> 20) + " MB";
			return (num >> 30) + " GB";
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		#endregion
	}
}
