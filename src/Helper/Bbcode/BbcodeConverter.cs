/*
 * Turns a bound bbcode string into a wrapping TextBlock filled with the inlines BbcodeParser.Parse
 * returns. A non-string value gives null, and a parse failure is logged and yields an empty
 * TextBlock instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows;
using Ellemex.Framework.Toolkit;

namespace Ellemex.Framework.UXLibrary.Helper.Bbcode
{
	public class BbcodeConverter : IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var input = value as string;
			if (input == null)
				return null;
			var result = new TextBlock() { TextWrapping = TextWrapping.Wrap };
			try {
				result.Inlines.AddRange(BbcodeParser.Parse(input));
			} catch (BbcodeException ex) {
				Logger.Error("Cannot parse bbcode string", ex);
				// Removes any inlines added before the exception was raised, so the block is left
				// empty rather than partly filled.
				result.Inlines.Clear();
			}
			return result;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		#endregion
	}
}
