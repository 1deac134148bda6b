/*
 * Scales the red, green and blue channels of a colour by a factor, clamping each result to 0..255
 * and leaving alpha unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Ellemex.Framework.UXLibrary.Helper
{
    public static class ColorHelper
    {
        internal static byte BrightenRgbValue(byte rgb, double factor)
        {
            // The product is truncated toward zero before clamping. For example, 200 × 1.5 = 300
            // becomes 255, 101 × 0.5 = 50.5 becomes 50, and a negative factor gives 0.
            Int32 newValue = (Int32)(rgb * factor);
            return (byte)(newValue > 255 ? 255 : newValue < 0 ? 0 : newValue);
        }

        internal static Color Brighten(Color start, double factor)
        {
            return new Color()
            {
                R = BrightenRgbValue(start.R, factor),
                G = BrightenRgbValue(start.G, factor),
                B = BrightenRgbValue(start.B, factor),
                A = start.A,
            };
        }
    }
}
