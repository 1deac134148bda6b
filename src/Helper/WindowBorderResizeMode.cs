namespace Ellemex.Framework.UXLibrary.Helper
{
    /// <summary>
    /// Border or corner of a window being dragged to resize it.
    /// </summary>
    public enum WindowBorderResizeMode
    {
        None = 0,
        West = 1,
        East = 2,
        North = 3,
        South = 4,
        WestNorth = 5,
        WestSouth = 6,
        EastNorth = 7,
        EastSouth = 8,
    }
}
