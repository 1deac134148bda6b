/*
 * Builds a Thickness from the bound one by reading the converter parameter left to right into an
 * accumulator that starts at zero; no parameter means $, a plain copy. l, t, r, b copy that side
 * and $ copies all four, and a digit 1 to 9 adds that many units to every side. i, then optional
 * digits, then a side letter or $ adds a literal number to those sides only. + and - set the sign
 * for every later term.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace Ellemex.Framework.UXLibrary.Helper
{
	public class PartialThicknessConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value == null)
				return null;
			var orig = (Thickness)value;
			var param = (string)parameter ?? "$";
			var accum = new Thickness();
			int sign = 1;
			bool infront = false;
			// Stays -1 when i has no digits, which then counts as 1, so "il" adds 1 to Left.
			int number = -1;
			// Example with a bound Thickness of 10: "$-i4l" gives Left 6 and the rest 10, and "t2"
			// gives Top 12 and 2 elsewhere.
			foreach (var c in param) {
				if (infront) {
					if (c >= '0' && c <= '9') {
						if (number == -1)
							number = 0;
						number *= 10;
						number += (c - '0');
					} else {
						if (number == -1)
							number = 1;
						number *= sign;
						infront = false;
						switch (char.ToLowerInvariant(c)) {
						case 'l':
							accum.Left += number;
							break;
						case 't':
							accum.Top += number;
							break;
						case 'r':
							accum.Right += number;
							break;
						case 'b':
							accum.Bottom += number;
							break;
						case '$':
							accum.Left += number;
							accum.Top  += number;
							accum.Right+= number;
							accum.Bottom+=number;
							break;
						default:
							throw new ArgumentException("unrecognized argument for `i' in parameter: " + c, "parameter");
						}
					}
				} else {
					switch (char.ToLowerInvariant(c)) {
					case 'l':
						accum.Left += orig.Left * sign;
						break;
					case 't':
						accum.Top += orig.Top * sign;
						break;
					case 'r':
						accum.Right += orig.Right * sign;
						break;
					case 'b':
						accum.Bottom += orig.Bottom * sign;
						break;
					case '$':
						accum.Left   += orig.Left   * sign;
						accum.Top    += orig.Top    * sign;
						accum.Right  += orig.Right  * sign;
						accum.Bottom += orig.Bottom * sign;
						break;
					case '+':
						sign = 1;
						break;
					case '-':
						sign = -1;
						break;
					// 0 is not listed, so outside i it throws as unrecognized.
					case '1': case '2': case '3': case '4': case '5':
					case '6': case '7': case '8': case '9':
						var val = (c - '0');
						accum.Left += sign * val;
						accum.Top += sign * val;
						accum.Right += sign * val;
						accum.Bottom += sign * val;
						break;
					case 'i':
						infront = true;
						number = -1;
						break;
					default:
						throw new ArgumentException("unrecognized character in parameter: " + c, "parameter");
					}
				}
			}
			if (infront)
				throw new ArgumentException("no argument for `i' in parameter", "parameter");
			return accum;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
