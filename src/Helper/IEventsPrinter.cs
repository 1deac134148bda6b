namespace Ellemex.Framework.UXLibrary.Helper
{
    using System.Text;
    using System.Windows;

    /// <summary>
    /// Turns a UI event into its identifier and a textual description.
    /// </summary>
    public interface IEventsPrinter
    {
        UIEventId Print(object sender, RoutedEventArgs evt, out StringBuilder eventData);
    }
}
