/*
 * Stand-in for the maker's Ellemex.Framework.Toolkit library (not served by any registry):
 * a colour transformation on System.Drawing colours.
 */
namespace Ellemex.Framework.Toolkit
{
    /// <summary>
    /// Transforms a System.Drawing colour.
    /// </summary>
    public interface IColorTransformation
    {
        System.Drawing.Color Transform(System.Drawing.Color color);
    }
}
