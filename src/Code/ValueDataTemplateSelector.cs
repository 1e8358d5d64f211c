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
			// Compared by value, so an equal value held in a different or boxed instance also gets
			// AlternateTemplate.
			return Equals(ReferenceValue, item) ? AlternateTemplate : DefaultTemplate;
		}
	}
}
