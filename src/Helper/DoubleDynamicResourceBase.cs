/*
 * Turns a resource key held in a bindable property into a live dynamic resource reference, so the
 * resolved resource can itself be read or bound through ResourceValue. Each ResourceKey change
 * calls SetResourceReference on ResourceValue, which then tracks the resource found from this
 * element's place in the tree.
 */
using System.Windows;

#pragma warning disable 1591
namespace Ellemex.Framework.UXLibrary.Helper
{
    public class DoubleDynamicResourceBase<T> : InvisibleHelperElement where T : class
    {
        #region ResourceKey (DP)
        public string ResourceKey
        {
            get { return (string)GetValue(ResourceKeyProperty); }
            set { SetValue(ResourceKeyProperty, value); }
        }
        public static readonly DependencyProperty ResourceKeyProperty =
            DependencyProperty.Register("ResourceKey", typeof(string), typeof(DoubleDynamicResourceBase<T>), new PropertyMetadata(OnResourceKeyChanged));
        private static void OnResourceKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DoubleDynamicResourceBase<T> self = (DoubleDynamicResourceBase<T>)d;
            // Every key change replaces the earlier reference on ResourceValue, along with any
            // value set on it directly, and a null key is passed on as the empty string.
            self.SetResourceReference(ResourceValueProperty, self.ResourceKey ?? "");
        }
        #endregion
        #region ResourceValue (DP)
        public T ResourceValue
        {
            get { return (T)GetValue(ResourceValueProperty); }
            set { SetValue(ResourceValueProperty, value); }
        }
        public static readonly DependencyProperty ResourceValueProperty =
            DependencyProperty.Register("ResourceValue", typeof(T), typeof(DoubleDynamicResourceBase<T>));
        #endregion
    }
}
