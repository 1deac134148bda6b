namespace Ellemex.Framework.UXLibrary
{
    using System.Windows;

    /// <summary>
    /// A text source that can directly assign its plain text
    /// to a given dependency property of a given element.
    /// </summary>
    public interface IPlainTextSource : ITextSource
    {
        void Assign(FrameworkElement fe, DependencyProperty dp);
    }
}
