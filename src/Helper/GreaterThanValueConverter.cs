/*
 * Binding converter that yields true when a double source value is strictly greater than the
 * number given as the converter parameter, and false for any input it cannot compare.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Ellemex.Framework.UXLibrary.Helper
{
  #region GreaterThanValueConverter
  /// <summary>
  /// Converts a <see cref="System.Double"/> to <see cref="System.Boolean"/> telling whether it is greater than the converter parameter.
  /// </summary>
  public class GreaterThanValueConverter : IValueConverter
  {
    /// <summary>
    /// Converts from double to boolean.
    /// </summary>
    /// <param name="value">Double value to compare.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The value to compare with.</param>
    /// <param name="culture">Culture info.</param>
    /// <returns>True if the value is greater than the parameter, otherwise false.</returns>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      double par = 0.0;
      // Only a boxed double is accepted, so an int source gives false. The parameter is read
      // through ToString and double.TryParse with the current culture. For example, 5.0 with "3"
      // gives true, while 3.0 with "3" gives false.
      if (!(value is double) || parameter == null || !double.TryParse(parameter.ToString(), out par))
      {
        // By default, return false
        return false;
      }
      return ((double)value > par);
    }

    /// <summary>
    /// Converting back is not supported.
    /// </summary>
    /// <param name="value">Value to convert.</param>
    /// <param name="targetType">Type of the target.</param>
    /// <param name="parameter">The converter parameter.</param>
    /// <param name="culture">Culture info.</param>
    /// <returns>Never returns.</returns>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // One-way only.
      throw new NotSupportedException();
    }
  }
  #endregion
}
