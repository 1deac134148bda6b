/*
 * Builds one NamedFormatHelper whose format property and keyed argument entries are filled by
 * other text sources, then binds each target element to the helper's Value. Changes in any nested
 * source reach the helper and, through the binding, every target.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Ellemex.Framework.UXLibrary.Helper;

namespace Ellemex.Framework.UXLibrary {
    /// <summary>
    /// A text source that fills the named placeholders of a format, such as {name}, from
    /// argument sources, and follows every change of either.
    /// </summary>
    internal class CompoundImpl : PlainImpl {
        /// <summary>
        /// One helper is shared by every element this source is assigned to.
        /// </summary>
        private readonly NamedFormatHelper helper = new NamedFormatHelper();
        /// <summary>
        /// The format first, then the arguments in dictionary order; kept only to collect their
        /// auxiliary elements.
        /// </summary>
        private readonly List<IPlainTextSource> sources = new List<IPlainTextSource>();

        public CompoundImpl(IPlainTextSource format, Dictionary<string, IPlainTextSource> arguments) {
            format.Assign(this.helper, NamedFormatHelper.NamedFormatProperty);
            this.sources.Add(format);
            foreach (var argument in arguments) {
                // Each argument gets its own NamedFormatArgument carrying the dictionary key that
                // the format's placeholder names.
                var namedArgument = new NamedFormatArgument { Key = argument.Key };
                argument.Value.Assign(namedArgument, NamedFormatArgument.ValueProperty);
                this.helper.Arguments.Add(namedArgument);
                this.sources.Add(argument.Value);
            }
        }

        public override void Assign(FrameworkElement fe, DependencyProperty dp) {
            fe.SetBinding(dp, new Binding("Value") { Source = this.helper });
        }

        public override IEnumerable<FrameworkElement> AuxilliaryElements {
            // Lists the helper first, then each nested source's own elements in turn. For example,
            // a string format with one DynamicResourceImpl argument made from a plain key yields
            // just this helper.
            get { return new FrameworkElement[] { this.helper }.Concat(this.sources.SelectMany(source => source.AuxilliaryElements)); }
        }
    }
}
