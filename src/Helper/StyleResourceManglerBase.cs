using System.Windows;
using System.Windows.Controls;

#pragma warning disable 1591

namespace Ellemex.Framework.UXLibrary.Helper
{
    /// <summary>
    /// Merges two styles a returns resulting Style to enclosing ResourceDictionary
    /// </summary>
    public abstract class StyleResourceManglerBase : Decorator
    {
        protected abstract ResourceDictionary PreparedDictionary { get; }


        #region make let the style base layer optional

        public object OverrideResourceKey
        {
            get { return GetValue(OverrideResourceKeyProperty); }
            set { SetValue(OverrideResourceKeyProperty, value); }
        }
        public static readonly DependencyProperty OverrideResourceKeyProperty =
            DependencyProperty.Register("OverrideResourceKey", typeof(object), typeof(StyleResourceManglerBase),
            new PropertyMetadata(OnParametersChanged));
        #endregion


        /// <summary>
        /// Gets or sets the base style.
        /// This value has base merge priority, the MergedStyle value has precedence over BaseStyle.
        /// </summary>
        /// <value>The base style.</value>
        public Style BaseStyle
        {
            get { return (Style)GetValue(BaseStyleProperty); }
            set { SetValue(BaseStyleProperty, value); }
        }
        public static readonly DependencyProperty BaseStyleProperty =
            DependencyProperty.Register("BaseStyle", typeof(Style), typeof(StyleResourceManglerBase),
            new PropertyMetadata(OnParametersChanged));

        /// <summary>
        /// Gets or sets the style which will be merged with BaseStyle,
        /// its property with same key will have precedence over BaseStyle value.
        /// </summary>
        /// <value>The style.</value>
        public Style MergedStyle
        {
            get { return (Style)GetValue(MergedStyleProperty); }
            set { SetValue(MergedStyleProperty, value); }
        }
        public static readonly DependencyProperty MergedStyleProperty =
            DependencyProperty.Register("MergedStyle", typeof(Style), typeof(StyleResourceManglerBase),
            new PropertyMetadata(OnParametersChanged));

        private static void OnParametersChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            StyleResourceManglerBase self = (StyleResourceManglerBase)d;
            self.UpdateValue();
        }

        protected void UpdateValue()
        {
            ResourceDictionary preparedDictionary = PreparedDictionary;
            if (preparedDictionary == null)
                return;

            object styleKey = OverrideResourceKey ?? MergedStyle?.TargetType ?? BaseStyle?.TargetType;
            if (styleKey == null)
                return;

            // if BaseStyle is not specified, try use finded Style from current ResourceDictionary
            Style baseStyle = BaseStyle ?? (TryFindResource(styleKey) as Style);
            preparedDictionary[styleKey] = StyleMergeBackend.MergeStyles(baseStyle, MergedStyle);
        }
    }
}
