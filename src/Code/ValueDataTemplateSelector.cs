using System.Windows;
using System.Windows.Controls;

namespace PelvaFen.Code
{
	public class ValueDataTemplateSelector : DataTemplateSelector
	{
		public DataTemplate AlternateTemplate { get; set; }
		public DataTemplate DefaultTemplate { get; set; }

		public object ReferenceValue { get; set; }

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			// On object, == compares references, so an equal value held in a different instance
			// gets DefaultTemplate.
			return ReferenceValue == item ? AlternateTemplate : DefaultTemplate;
		}
	}
}
