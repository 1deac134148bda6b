/*
 * A content control whose own Resources holds at most the single ResourceKey and ResourceValue
 * pair, so content inside it resolves that key to the given value. A change to either property
 * clears the dictionary and re-adds the pair. The control is not focusable, so it stays out of
 * keyboard navigation.
 */
using System.Windows;
using System.Windows.Controls;

#pragma warning disable 1591

namespace Ellemex.Framework.UXLibrary.Helper
{
    /// <summary>
    /// Adds key-value pair to ResourceDictionary of grouped elements.
    /// </summary>
    public class ResourceMangler : ContentControl
    {
        public static readonly DependencyProperty ResourceKeyProperty;
        public static readonly DependencyProperty ResourceValueProperty;

        static ResourceMangler()
        {
            ResourceKeyProperty =
                DependencyProperty.Register(
                    "ResourceKey",
                    typeof(object),
                    typeof(ResourceMangler),
                    new UIPropertyMetadata(ParametersChanged));
            ResourceValueProperty =
                DependencyProperty.Register(
                    "ResourceValue",
                    typeof(object),
                    typeof(ResourceMangler),
                    new UIPropertyMetadata(ParametersChanged));
            FocusableProperty.OverrideMetadata(
                typeof(ResourceMangler),
                new FrameworkPropertyMetadata(false));
        }

        public object ResourceKey
        {
            get { return GetValue(ResourceKeyProperty); }
            set { SetValue(ResourceKeyProperty, value); }
        }

        public object ResourceValue
        {
            get { return GetValue(ResourceValueProperty); }
            set { SetValue(ResourceValueProperty, value); }
        }

        private static void ParametersChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ResourceMangler resourceMangler = (ResourceMangler)d;
            resourceMangler.UpdateDictionary();
        }

        private void UpdateDictionary()
        {
            // Clearing first removes the old pair when the key changes, and it also drops any
            // other resources placed in this control's dictionary.
            Resources.Clear();
            // Until both key and value are non-null, the dictionary stays empty, so lookups fall
            // through to ancestors.
            if (ResourceKey != null && ResourceValue != null)
                Resources[ResourceKey] = ResourceValue;
        }
    }
}
