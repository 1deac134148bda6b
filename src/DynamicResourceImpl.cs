using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Ellemex.Framework.UXLibrary.Helper;

namespace Ellemex.Framework.UXLibrary {
    /// <summary>
    /// A text source that refers to a resource, so a skin or language switch updates the text.
    /// The key is either given or comes from another text source.
    /// </summary>
    internal class DynamicResourceImpl : PlainImpl {
        private readonly string key;
        private readonly IPlainTextSource keySource;
        private readonly LocalizedDynamicString helper;

        public DynamicResourceImpl(string key) {
            this.key = key;
        }

        public DynamicResourceImpl(IPlainTextSource keySource) {
            this.keySource = keySource;
            this.helper = new LocalizedDynamicString();
            keySource.Assign(this.helper, LocalizedDynamicString.ResourceKeyProperty);
        }

        public override void Assign(FrameworkElement fe, DependencyProperty dp) {
            if (this.helper == null) {
                fe.SetResourceReference(dp, this.key);
            }
            else {
                fe.SetBinding(dp, new Binding("ResourceValue") { Source = this.helper });
            }
        }

        public override IEnumerable<FrameworkElement> AuxilliaryElements {
            get {
                return this.helper == null
                    ? Enumerable.Empty<FrameworkElement>()
                    : new FrameworkElement[] { this.helper }.Concat(this.keySource.AuxilliaryElements);
            }
        }
    }
}
