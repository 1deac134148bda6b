/*
 * A user control that shows an icon next to a bold title and a wrapping body text, all drawn by
 * the XAML through bindings to the dependency properties declared here. The class only stores
 * values; layout and appearance come from those bindings. The constructor sets default margins and
 * colours as local values. Because Text is the content property, text written between the
 * control's tags in markup becomes the body text.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Ellemex.Framework.UXLibrary.Controls
{
    /// <summary>
    /// Interaction logic for IconAndText.xaml
    /// </summary>
    [System.Windows.Markup.ContentProperty("Text")]
    public partial class IconAndText : UserControl
    {
        /// <summary>
        /// The text property
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(IconAndText));

        /// <summary>
        /// The text margin property
        /// </summary>
        public static readonly DependencyProperty TextMarginProperty =
            DependencyProperty.Register("TextMargin", typeof(Thickness), typeof(IconAndText));

        /// <summary>
        /// The title property
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(IconAndText));

        /// <summary>
        /// The title brush property
        /// </summary>
        public static readonly DependencyProperty TitleBrushProperty =
            DependencyProperty.Register("TitleBrush", typeof(Brush), typeof(IconAndText));

        /// <summary>
        /// The icon property
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(ImageSource), typeof(IconAndText));

        /// <summary>
        /// The icon margin property
        /// </summary>
        public static readonly DependencyProperty IconMarginProperty =
            DependencyProperty.Register("IconMargin", typeof(Thickness), typeof(IconAndText));

        /// <summary>
        /// Initializes a new instance of the <see cref="IconAndText"/> class.
        /// </summary>
        public IconAndText()
        {
            InitializeComponent();

            // Thickness arguments run left, top, right, bottom: 1 unit around the icon, and the
            // text inset by 1 above and below and 3 on the right, with nothing on the left.
            // Attributes set in markup are applied after the constructor and replace these
            // defaults.
            IconMargin = new Thickness(1);
            TextMargin = new Thickness(0, 1, 3, 1);

            // A resource reference rather than a fixed brush, so the body text takes the new
            // TextBrush whenever the active skin supplies one.
            SetResourceReference(Control.ForegroundProperty, "TextBrush");
            // Copies whatever brush Foreground resolves to at this moment, without binding to it.
            // The title therefore keeps that brush when TextBrush or Foreground later changes,
            // unless TitleBrush is set again.
            TitleBrush = Foreground;
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text margin.
        /// </summary>
        public Thickness TextMargin
        {
            get { return (Thickness)GetValue(TextMarginProperty); }
            set { SetValue(TextMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the title brush.
        /// </summary>
        public Brush TitleBrush
        {
            // Kept separate from Foreground so the title's colour can differ from the body text's
            // colour.
            get { return (Brush)GetValue(TitleBrushProperty); }
            set { SetValue(TitleBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the icon.
        /// </summary>
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        /// <summary>
        /// Gets or sets the icon margin.
        /// </summary>
        public Thickness IconMargin
        {
            get { return (Thickness)GetValue(IconMarginProperty); }
            set { SetValue(IconMarginProperty, value); }
        }
    }
}
