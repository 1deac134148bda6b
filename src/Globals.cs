/*
 * Static access to the current skin: resource lookups and tool-window creation are forwarded to
 * Skinning, and Dictionary is another name for CurrentResources.
 */
using System.Windows;
using Ellemex.Framework.UXLibrary.Skins;
using Ellemex.Framework.UXLibrary.Controls;

namespace Ellemex.Framework.UXLibrary {
    /// <summary>
    /// Provides access to the resources of the current skin.
    /// </summary>
    public static class Globals {

        static Globals() {
            var app = Application.Current;
        }

        /// <summary>
        /// Evaluated on each read, so callers get whatever Skinning reports at that moment.
        /// </summary>
        public static ResourceDictionary CurrentResources { get { return Skinning.CurrentResources; } }

        public static ResourceDictionary Dictionary { get { return CurrentResources; } }


        public static Window CreateToolWindow() {
            return Skinning.CreateToolWindow();
        }
    }
}
