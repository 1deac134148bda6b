namespace Ellemex.Framework.UXLibrary.Helper
{
    /// <summary>
    /// Horizontal alignment of a button's icon.
    /// </summary>
    public enum ButtonIconHorizontalAlignment
    {
        Left = 0,
        Right = 1,
    }
}
