namespace Ellemex.Framework.UXLibrary.Controls
{
    /// <summary>
    /// Position of a window's shadow.
    /// </summary>
    public enum ShadowPosition
    {
        Around = 0,
        TopLeft = 1,
        TopRight = 2,
    }
}
