namespace Ellemex.Framework.UXLibrary.Helper
{
    /// <summary>
    /// Vertical placement of a button's icon.
    /// </summary>
    public enum ButtonIconVerticalPlacement
    {
        Inline = 0,
        Overlap = 1,
    }
}
