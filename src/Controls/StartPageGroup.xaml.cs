/*
 * Defines a page section control with a header element, an icon image and a content element, all
 * held as dependency properties for its XAML to display. ContentProperty makes a child element
 * written inside the tag in XAML become Content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace Ellemex.Framework.UXLibrary.Controls
{
    /// <summary>
    /// Interaction logic for StartPageGroup.xaml
    /// </summary>
    [ContentProperty("Content")]
    public partial class StartPageGroup : Control
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(FrameworkElement), typeof(StartPageGroup), new PropertyMetadata());

        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(ImageSource), typeof(StartPageGroup), new PropertyMetadata());

        /// <summary>
        /// Typed FrameworkElement rather than object, so only elements can be set as Content.
        /// </summary>
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(FrameworkElement), typeof(StartPageGroup), new PropertyMetadata());

        public StartPageGroup()
        {
            // Loads the XAML that belongs to this class.
            this.InitializeComponent();
        }

        public FrameworkElement Header
        {
            get
            {
                return (FrameworkElement)this.GetValue(HeaderProperty);
            }
            set
            {
                this.SetValue(HeaderProperty, value);
            }
        }

        public ImageSource Icon
        {
            get
            {
                return (ImageSource)this.GetValue(IconProperty);
            }
            set
            {
                this.SetValue(IconProperty, value);
            }
        }

        public FrameworkElement Content
        {
            get
            {
                return (FrameworkElement)this.GetValue(ContentProperty);
            }
            set
            {
                this.SetValue(ContentProperty, value);
            }
        }
    }
}
