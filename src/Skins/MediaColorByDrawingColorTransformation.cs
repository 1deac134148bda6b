/*
 * Adapts a colour transformation written for System.Drawing colours so it can be applied to WPF
 * colours, copying the four channels across in each direction.
 */
using System.Windows.Media;

namespace Ellemex.Framework.UXLibrary.Skins
{
    // we need a surrogate MediaColorByDrawingColorTransformation to use with System.Windows.Media.Color, 
    // the CLR class System.Drawing.Color will automatically convert to System.Windows.Media.Color via 
    // a built-in TypeConverter
    /// <summary>
    /// Simple implementation of the IMediaColorTransformation interface in terms of a IColorTransformation 
    /// operating in the System.Drawing version of Colors
    /// </summary>
    [System.CLSCompliant(false)]
    public class MediaColorByDrawingColorTransformation : IMediaColorTransformation
    {
        /// <summary>
        /// Supplied once by the constructor; every Transform call delegates to it.
        /// </summary>
        Toolkit.IColorTransformation transformation;
        public MediaColorByDrawingColorTransformation(Toolkit.IColorTransformation transformation)
        {
            this.transformation = transformation;
        }
        public Color Transform(Color c)
        {
            // Channels are copied byte for byte in both directions, so the conversion itself loses
            // nothing. For example, alpha 128 with red 255 reaches the wrapped transformation as
            // exactly those values.
            System.Drawing.Color sourceColor = System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B);

            System.Drawing.Color transformedColor =
              transformation.Transform(sourceColor);

            return Color.FromArgb(transformedColor.A,
                                  transformedColor.R,
                                  transformedColor.G,
                                  transformedColor.B);
        }
    }
}
