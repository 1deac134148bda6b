/*
 * Converts a width into a left margin equal to the full width up to 100, falling linearly to zero
 * at 500 and staying zero beyond that. Any input that is not a double yields null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

#pragma warning disable 1591

namespace Ellemex.Framework.UXLibrary.Helper
{
    public class ProgressBarGlowMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is double))
                return null;

            double width = (double)value;
            double ratio = 1.0;

            if (width >= 500)
                ratio = 0.0;
            else if (width > 100)
                ratio -= (width - 100) / 400;

            return new Thickness(width * ratio, 0.0, 0.0, 0.0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
