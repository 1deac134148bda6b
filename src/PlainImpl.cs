/*
 * Abstract base for plain text sources: subclasses say how their text is written into a dependency
 * property and which extra elements come along, and Content reuses that to fill a wrapping
 * TextBlock.
 */
using Ellemex.Framework.UXLibrary.Controls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;


namespace Ellemex.Framework.UXLibrary {
    /// <summary>
    /// Implements the predefined plain text source
    /// </summary>
    public abstract class PlainImpl : IPlainTextSource, ITextSource {

        public abstract void Assign(FrameworkElement fe, DependencyProperty dp);

        public abstract IEnumerable<FrameworkElement> AuxilliaryElements { get; }

        /// <summary>
        /// Builds a new TextBlock on every read, so two reads give two separate elements.
        /// </summary>
        public TextBlock Content { get { TextBlock textBlock = new TextBlock { TextWrapping = TextWrapping.Wrap }; Assign(textBlock, TextBlock.TextProperty); return textBlock; } }
    }
}
