namespace Ellemex.Framework.UXLibrary.Controls
{
    /// <summary>
    /// Reason a tool window has been closed.
    /// </summary>
    public enum ToolWindowCloseReason
    {
        ByPredefinedButtonAccept = 0,
        ByEsc = 1,
        BySystemMenu = 2,
        ByExplicitClose = 3,
    }
}
