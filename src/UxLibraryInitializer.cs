/*
 * Initializer with no parent initializers that puts the skin dictionary into the application's
 * resources.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Ellemex.Framework.Toolkit;

namespace Ellemex.Framework.UXLibrary {
    public class UxLibraryInitializer : EllemexWpfInitializerBase {
        protected override IEnumerable<Lazy<IEllemexWpfInitializer>> Parents { get { return new Lazy<IEllemexWpfInitializer>[0]; } }

        protected override void OnMergeGlobalDictionaries() {
            base.OnMergeGlobalDictionaries();
            // Index 0 gives it the lowest priority, so later merged dictionaries override its
            // keys.
            Application.Current.Resources.MergedDictionaries.Insert(0, Globals.Dictionary);

        }
    }
}
