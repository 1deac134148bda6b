using System.Windows;
using System.Windows.Controls;

namespace Ellemex.Framework.UXLibrary.Dialogs
{
    using UX = Ellemex.Framework.UXLibrary.Controls;

    /// <summary>
    /// Code-behide of wrapper implementation to the message box's window.
    /// </summary>
    public partial class MessageBoxDlg : UX.ToolWindow
    {
    }
}
