using System;
using System.Collections.Generic;
using System.Windows;
using Ellemex.Framework.Toolkit;
using Ellemex.Framework.UXLibrary;
using Ellemex.Framework.Wpf;

namespace Elterix.UXLibrary.Example
{
    /// <summary>
    /// The host's part: runs the initializer chain, which merges the UX library's resources into
    /// the application, then shows the main window.
    /// </summary>
    public class App : EllemexApplication
    {
        [STAThread]
        public static void Main()
        {
            new App().Run();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new AppInitializer().Initialize();
            new ExampleWindow().Show();
        }

        private class AppInitializer : EllemexWpfInitializerBase
        {
            protected override IEnumerable<Lazy<IEllemexWpfInitializer>> Parents
            {
                get { return new[] { new Lazy<IEllemexWpfInitializer>(() => new UxLibraryInitializer()) }; }
            }
        }
    }
}
