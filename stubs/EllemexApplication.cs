/*
 * Stand-in for the maker's Ellemex.Framework.Wpf library (not served by any registry):
 * the application class that carries the UI culture.
 */
using System.Globalization;
using System.Windows;

namespace Ellemex.Framework.Wpf
{
    /// <summary>
    /// An application with a UI culture of its own.
    /// </summary>
    public class EllemexApplication : Application
    {
        public static new EllemexApplication Current { get { return Application.Current as EllemexApplication; } }

        public CultureInfo UICulture { get; set; }
    }
}
