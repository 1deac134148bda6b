namespace Ellemex.Framework.UXLibrary.Helper
{
    using System.Windows;

    /// <summary>
    /// Logs UI events.
    /// </summary>
    public interface IEventsLogger
    {
        void Log(object sender, RoutedEventArgs evt);
    }
}
