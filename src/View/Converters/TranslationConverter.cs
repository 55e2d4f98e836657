/*
 * Binding converter that turns the bound value into a translation, looking up the converter
 * parameter text followed by the value and returning the value unchanged when no translation is
 * found. In design mode, or if the design-mode check throws, it returns a fixed placeholder and
 * never reaches the language lookup.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace GRadar.View.Converters
{
	/// <summary>
	/// Converts the given text to a translation.
	/// </summary>
	[ValueConversion(typeof(string), typeof(string))]
	public class TranslationConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
				if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
				{
					return "Placeholder";
				}
			}
			catch
			{
				return "Placeholder";
			}

			string prefix = "";
			if (value == null)
			{
				return "";
			}

			if (parameter != null)
			{
				prefix = (string) parameter;
			}

			// The key is the prefix joined to the value's text, e.g. parameter "Menu_" and value
			// "Open" look up "Menu_Open".
			var translation = AbDefault.AbstractApplication.Language.GetTranslation(prefix + value);
			if (!string.IsNullOrEmpty(translation))
			{
				return translation;
			}

			return value;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
