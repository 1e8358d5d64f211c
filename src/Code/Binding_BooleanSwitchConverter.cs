/*
 * A WPF value converter that yields true when the bound value equals a value taken from the
 * converter parameter, and writes that value back when the target becomes true. Subclasses decide
 * only how the parameter becomes a TValue.
 */
using System;
using System.Windows.Data;

namespace PelvaFen.Code
{
	abstract public class BooleanSwitchConverter<TValue> : IValueConverter
	{
		abstract internal TValue GetSecondValue(object parameter);

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (!typeof(Nullable<bool>).IsAssignableFrom(targetType))
				throw new NotSupportedException();

			// The cast throws InvalidCastException when the bound value is not a TValue.
			var v1 = (TValue)value;
			var v2 = GetSecondValue(parameter);

			return Object.Equals(v1, v2);
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (targetType != typeof(TValue)) throw new NotSupportedException();

			if ((bool)value)
				return GetSecondValue(parameter);

			// A false result never writes to the source, so clearing the target leaves the bound
			// value as it was.
			return Binding.DoNothing;
		}
	}

	public class BooleanToCharSwitchConverter : BooleanSwitchConverter<char>
	{
		internal override char GetSecondValue(object parameter)
		{
			if (parameter is char) return (char)parameter;
			// For a string parameter, only its first character counts, and an empty string throws
			// IndexOutOfRangeException.
			if (parameter is string) return ((string)parameter)[0];
			throw new NotSupportedException();
		}
	}
}
