/*
 * Makes a text source out of a WPF binding, so the target property follows whatever the binding
 * supplies.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;

namespace Ellemex.Framework.UXLibrary {
    /// <summary>
    /// A text source that binds the element's property.
    /// </summary>
    internal class BindingImpl : PlainImpl {
        private readonly BindingBase binding;

        public BindingImpl(BindingBase binding) {
            this.binding = binding;
        }

        public override void Assign(FrameworkElement fe, DependencyProperty dp) {
            // The same BindingBase is passed to every element this source is assigned to, and no
            // helper element is needed.
            fe.SetBinding(dp, this.binding);
        }

        public override IEnumerable<FrameworkElement> AuxilliaryElements { get { yield break; } }
    }
}
