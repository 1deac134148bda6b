namespace Ellemex.Framework.UXLibrary.Skins
{
    using System.Windows.Media;

    /// <summary>
    /// A color transformation interface.<para/>
    /// Example of a transformation that returns the negative of a color:
    /// <code>
    ///         Color Transform(Color color) {
    ///               return Color.FromArgb(color.A, (byte)(255 - color.R), 
    ///               (byte)(255 - color.G), (byte)(255 - color.B));
    ///       }
    /// </code>
    /// </summary>
    public interface IMediaColorTransformation
    {
        /// <returns>Transformed color.</returns>
        Color Transform(Color color);
    }
}
