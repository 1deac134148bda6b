/*
 * Numeric identifiers for kinds of UI events. IEventsPrinter.Print returns one of these for each
 * event it describes.
 */
namespace Ellemex.Framework.UXLibrary.Helper
{
    /// <summary>
    /// Identifiers of UI events.
    /// </summary>
    public enum UIEventId
    {
        /// <summary>
        /// Zero, so a default UIEventId value reads as Unknown.
        /// </summary>
        Unknown = 0,
        MouseLeftButtonDown = 1,
        MouseLeftButtonUp = 2,
        MouseRightButtonDown = 3,
        MouseRightButtonUp = 4,
        MouseMidButtonDown = 5,
        Click = 6,
        MouseDoubleClick = 7,
        SelectionChanged = 8,
        TextChanged = 9,
        ContextMenuOpening = 10,
        ToolTipOpening = 11,
        ToolTipClosing = 12,
        Selected = 13,
        Unselected = 14,
        ValueChanged = 15,
        Checked = 16,
        Indeterminate = 17,
        Unchecked = 18,
        LostFocus = 19,
    }
}
