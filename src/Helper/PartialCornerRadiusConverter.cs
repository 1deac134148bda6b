/*
 * Builds a CornerRadius from the bound one by following a case-insensitive command string in the
 * converter parameter, starting from zero. Side letters l, t, r, b copy that side's two corners,
 * adjacent pairs such as tl copy one corner, and $ copies all four. + and - change the corners
 * last named by 1, and 0 before a name skips the copy. translate turns characters into these
 * commands, keeping one pending character in saved, and Modify applies each one.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace Ellemex.Framework.UXLibrary.Helper
{
	public class PartialCornerRadiusConverter : IValueConverter
	{
		/// <summary>
		/// Single-corner codes, made only by pairing two side letters; empty means nothing is
		/// pending.
		/// </summary>
		const char
			LT = '\x01',
			RT = '\x02',
			RB = '\x03',
			LB = '\x04',
			empty = '\x00';

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
				return null;
			var cr = (CornerRadius)value;
			// The added space flushes a side letter still pending at the end; no parameter means
			// $, a plain copy.
			var param = ((string)parameter ?? "$") + " ";
			char saved = empty;
			var accum = new CornerRadius();
			var one = new CornerRadius(1);
			CornerRadius minusOne = new CornerRadius(-1);
			char last = empty;
			bool zero = false;
			foreach (var c in param) {
				char tr = translate(char.ToLowerInvariant(c), ref saved);
				if (tr != empty) {
					bool ok = true;
					// Example: "0l++" gives TopLeft and BottomLeft of 2 and nothing else;
					// resetting last here makes "0+" throw.
					if (tr == '0') {
						zero = true;
						last = empty;
					} else if (tr == '+') {
						if (last == empty)
							throw new ArgumentException("no last action found", "parameter");
						ok = Modify(ref accum, last, one);
					} else if (tr == '-') {
						if (last == empty)
							throw new ArgumentException("no last action found", "parameter");
						ok = Modify(ref accum, last, minusOne);
					} else {
						last = tr;
						if (!zero)
							ok = Modify(ref accum, tr, cr);
						zero = false;
					}
					if (!ok)
						throw new ArgumentException("unrecognized character in parameter: " + last, "parameter");
				}
			}
			if (saved != empty)
				throw new ArgumentException("unpaired compound character in parameter: " + saved, "parameter");
			return accum;
		}

		bool Modify(ref CornerRadius cr, char translated, CornerRadius pattern)
		{
			switch (translated) {
			case LT:
				cr.TopLeft += pattern.TopLeft;
				break;
			case RT:
				cr.TopRight += pattern.TopRight;
				break;
			case RB:
				cr.BottomRight += pattern.BottomRight;
				break;
			case LB:
				cr.BottomLeft += pattern.BottomLeft;
				break;
			case 'l':
				cr.TopLeft += pattern.TopLeft;
				cr.BottomLeft += pattern.BottomLeft;
				break;
			case 't':
				cr.TopLeft += pattern.TopLeft;
				cr.TopRight += pattern.TopRight;
				break;
			case 'r':
				cr.TopRight += pattern.TopRight;
				cr.BottomRight += pattern.BottomRight;
				break;
			case 'b':
				cr.BottomRight += pattern.BottomRight;
				cr.BottomLeft += pattern.BottomLeft;
				break;
			case '$':
				// Only $ floors at zero: "$-" turns a uniform 4 into 3 but leaves 0 at 0.
				cr.TopLeft += pattern.TopLeft;
				if (cr.TopLeft < 0)
					cr.TopLeft = 0;
				cr.TopRight += pattern.TopRight;
				if (cr.TopRight < 0)
					cr.TopRight = 0;
				cr.BottomRight += pattern.BottomRight;
				if (cr.BottomRight < 0)
					cr.BottomRight = 0;
				cr.BottomLeft += pattern.BottomLeft;
				if (cr.BottomLeft < 0)
					cr.BottomLeft = 0;
				break;
			default:
				return false;
			}
			return true;
		}

		/// <summary>
		/// A side letter waits in saved until the next character shows whether it pairs into a
		/// corner. Any other character arriving meanwhile swaps with it, so "l+" yields l at the +,
		/// then + at the trailing space.
		/// </summary>
		char translate(char c, ref char saved)
		{
			switch (c) {
			case 'l':
			case 't':
			case 'r':
			case 'b':
				if (saved != empty) {
					c = translateLTRB(saved, c);
					saved = empty;
					return c;
				}
				saved = c;
				return empty;
			case ' ':
				c = saved;
				saved = empty;
				return c;
			default:
				if (saved != empty) {
					var swap = c;
					c = saved;
					saved = swap;
				}
				return c;
			}
		}

		/// <summary>
		/// Order is free, so lt and tl both give LT. Opposite sides throw, as "tb" does, and so
		/// does a pending + meeting a letter: "l+t" fails while "l+ t" works.
		/// </summary>
		static char translateLTRB(char c1, char c2)
		{
			switch (c1) {
			case 'l':
				if (c2 == 'b')
					return LB;
				else if (c2 == 't')
					return LT;
				break;
			case 't':
				if (c2 == 'l')
					return LT;
				else if (c2 == 'r')
					return RT;
				break;
			case 'r':
				if (c2 == 'b')
					return RB;
				else if (c2 == 't')
					return RT;
				break;
			case 'b':
				if (c2 == 'l')
					return LB;
				else if (c2 == 'r')
					return RB;
				break;
			}
			throw new ArgumentException("unexpected pair: " + c1.ToString() + c2.ToString(), "parameter");
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	/// <summary>
	/// Keeps only the TopRight of the full conversion with the same parameter; the other corners
	/// stay zero.
	/// </summary>
	public class PartialCornerRadiusConverterTR : IValueConverter
	{

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
				return null;
			var result = new CornerRadius();
			var cc = new PartialCornerRadiusConverter();
			var roundCR = cc.Convert(value, targetType, parameter, culture);
			if (roundCR != null) {
				var newV = (CornerRadius)roundCR;
				result.TopLeft = 0;
				result.TopRight = newV.TopRight;
				result.BottomLeft = 0;
				result.BottomRight = 0;
			}
			return result;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
