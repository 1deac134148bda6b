/*
 * Makes a text source out of a fixed string, set directly on the target property with no binding
 * or helper element.
 */
using System.Collections.Generic;
using System.Windows;

namespace Ellemex.Framework.UXLibrary {
    /// <summary>
    /// A text source of a fixed string.
    /// </summary>
    internal class StringImpl : PlainImpl {
        private readonly string text;

        public StringImpl(string text) {
            // Null becomes empty, so the value assigned to a property is never null.
            this.text = text ?? string.Empty;
        }

        public override void Assign(FrameworkElement fe, DependencyProperty dp) {
            // Sets a local value, which stays as it is, unlike the bound sources.
            fe.SetValue(dp, this.text);
        }

        public override IEnumerable<FrameworkElement> AuxilliaryElements { get { yield break; } }
    }
}
