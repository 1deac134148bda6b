/*
 * One key and string value pair for NamedFormatHelper to read. Both are dependency properties, so
 * either can be bound in markup, and being a FrameworkElement lets the pair be held as a logical
 * child of its helper.
 */
using System.Windows;

#pragma warning disable 1591

namespace Ellemex.Framework.UXLibrary.Helper
{
    public class NamedFormatArgument : FrameworkElement
    {
        public string Key
        {
            get { return (string)GetValue(KeyProperty); }
            set { SetValue(KeyProperty, value); }
        }
        public static readonly DependencyProperty KeyProperty =
            DependencyProperty.Register("Key", typeof(string), typeof(NamedFormatArgument));


        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(string), typeof(NamedFormatArgument));
    }
}
