/*
 * Code-behind for a user control whose markup stacks three empty Border layers, named for default,
 * hover and disabled, in one Grid cell, with later layers drawn on top. It exposes a Target
 * control property. It also defines the attached properties HoveredBackground, DisabledBackground
 * and CornerRadius, which any element can carry and which styles or bindings can read through the
 * static accessors.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Ellemex.Framework.UXLibrary.Helper
{
    public partial class BackgroundLayers : UserControl
    {
        public BackgroundLayers()
        {
            // Loads the markup and assigns the named borders to their fields; this must run before
            // those borders are used.
            this.InitializeComponent();
        }

        public Control Target
        {
            get{ return (Control)this.GetValue(TargetProperty); }
            set{ this.SetValue(TargetProperty, value); }
        }

        /// <summary>
        /// Registered with no default value or change callback, so setting Target only stores the
        /// value.
        /// </summary>
        public static readonly DependencyProperty TargetProperty = DependencyProperty.Register("Target", typeof(Control), typeof(BackgroundLayers));

        /// <summary>
        /// Because the property is attached, each element can carry its own hover brush. The Get
        /// and Set pair is what XAML uses for the attribute syntax.
        /// </summary>
        public static readonly DependencyProperty HoveredBackgroundProperty = DependencyProperty.RegisterAttached("HoveredBackground", typeof(Brush), typeof(BackgroundLayers));
        public static Brush GetHoveredBackground(DependencyObject obj){ return (Brush)obj.GetValue(HoveredBackgroundProperty); }
        public static void SetHoveredBackground(DependencyObject obj, Brush value){ obj.SetValue(HoveredBackgroundProperty, value); }

        public static readonly DependencyProperty DisabledBackgroundProperty = DependencyProperty.RegisterAttached("DisabledBackground", typeof(Brush), typeof(BackgroundLayers));
        public static Brush GetDisabledBackground(DependencyObject obj) { return (Brush)obj.GetValue(DisabledBackgroundProperty); }
        public static void SetDisabledBackground(DependencyObject obj, Brush value){ obj.SetValue(DisabledBackgroundProperty, value); }

        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.RegisterAttached("CornerRadius", typeof(CornerRadius), typeof(BackgroundLayers));
        public static CornerRadius GetCornerRadius(DependencyObject obj){return (CornerRadius)obj.GetValue(CornerRadiusProperty);}
        public static void SetCornerRadius(DependencyObject obj, CornerRadius value){obj.SetValue(CornerRadiusProperty, value);}
    }
}
