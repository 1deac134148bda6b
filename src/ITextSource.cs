namespace Ellemex.Framework.UXLibrary
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Collections.Generic;

    /// <summary>
    /// Provides a widget with enough information to turn ordinary UI element
    /// into a localization target, as well as virtualize actual data sources in generic way,
    /// e.g. for ToolTips whose text comes as a result of a conversion.
    /// </summary>
    public interface ITextSource
    {
        /// <summary>
        /// Used to access the localizable content.
        /// </summary>
        TextBlock Content { get; }

        /// <summary>
        /// Returns a list of elements being of use as the data source for the <see cref="ITextSource.Content"/>.
        /// </summary>
        IEnumerable<FrameworkElement> AuxilliaryElements { get; }
    }
}
