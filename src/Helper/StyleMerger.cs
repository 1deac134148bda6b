/*
 * Exposes the merge of Base and MergedWith as a bindable Value, recomputed whenever either input
 * changes. Value keeps its last result between changes and stays null until one of the inputs is
 * set.
 */
using System.ComponentModel;
using System.Windows;

#pragma warning disable 1591
namespace Ellemex.Framework.UXLibrary.Helper
{
    [DefaultProperty("Value")]
    public class StyleMerger : InvisibleHelperElement
    {
        public Style Base
        {
            get { return (Style)GetValue(BaseProperty); }
            set { SetValue(BaseProperty, value); }
        }
        public static readonly DependencyProperty BaseProperty =
            DependencyProperty.Register(
                "Base",
                typeof(Style),
                typeof(StyleMerger),
                new PropertyMetadata(UpdateValue));

        public Style MergedWith
        {
            get { return (Style)GetValue(MergedWithProperty); }
            set { SetValue(MergedWithProperty, value); }
        }
        public static readonly DependencyProperty MergedWithProperty =
            DependencyProperty.Register(
                "MergedWith",
                typeof(Style),
                typeof(StyleMerger),
                new PropertyMetadata(UpdateValue));

        public Style Value
        {
            get { return (Style)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(
                "Value",
                typeof(Style),
                typeof(StyleMerger));

        private static void UpdateValue(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            StyleMerger self = (StyleMerger)d;
            // Each change builds a fresh Style. If only one input is set, that input itself
            // becomes Value, and a merged result takes the base style's TargetType.
            self.Value = StyleMergeBackend.MergeStyles(self.Base, self.MergedWith);
        }
    }
}
