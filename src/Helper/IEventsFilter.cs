namespace Ellemex.Framework.UXLibrary.Helper
{
    using System.Windows;

    /// <summary>
    /// Decides which UI events are let through.
    /// </summary>
    public interface IEventsFilter
    {
        bool Allow(object sender, RoutedEventArgs e);
        bool Allow(RoutedEvent e);
        IEventsFilter Clone();
    }
}
