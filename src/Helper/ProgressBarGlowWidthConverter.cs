/*
 * Converts a width into a glow width of two thirds of it up to 100, sliding linearly to one third
 * at 500 and staying one third beyond that. Any input that is not a double yields 0.
 */
using System;
using System.Globalization;
using System.Windows.Data;

#pragma warning disable 1591
namespace Ellemex.Framework.UXLibrary.Helper
{
    public class ProgressBarGlowWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is double))
                return 0.0;

            double width = (double)value;
            double ratio = 2.0 / 3.0;

            if (width >= 500)
                ratio = 1.0 / 3.0;
            else if (width > 100)
                ratio -= (width - 100) / 400 * (1.0 / 3.0);

            return width * ratio;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
