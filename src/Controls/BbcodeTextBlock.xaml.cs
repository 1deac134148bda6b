/*
 * Shows markup-formatted text by parsing the Text property into the inlines of a private TextBlock
 * that the XAML presents. Every change of Text reparses the whole string and replaces all inlines.
 * A parse failure is logged and leaves the previously shown text in place. The text colour follows
 * the control's Foreground, which is tied to the TextBrush resource, so a skin swap recolours it.
 * Because Text is the content property, text written between the control's tags in XAML is parsed
 * too.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Ellemex.Framework.Toolkit;
using Ellemex.Framework.UXLibrary.Helper.Bbcode;

namespace Ellemex.Framework.UXLibrary.Controls
{
    /// <summary>
    /// Interaction logic for BbcodeTextBlock.xaml
    /// </summary>
    [System.Windows.Markup.ContentProperty("Text")]
    public partial class BbcodeTextBlock : UserControl
    {
        /// <summary>
        /// The text property
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(BbcodeTextBlock), new PropertyMetadata(TextChanged));

        /// <summary>
        /// The textblock property
        /// </summary>
        private static readonly DependencyProperty TextblockProperty =
            DependencyProperty.Register("Textblock", typeof(TextBlock), typeof(BbcodeTextBlock));

        /// <summary>
        /// Initializes a new instance of the <see cref="BbcodeTextBlock"/> class.
        /// </summary>
        public BbcodeTextBlock()
        {
            InitializeComponent();

            // Created after InitializeComponent; the ContentPresenter is bound to this property,
            // so it shows the TextBlock as soon as it is assigned.
            Textblock = new TextBlock();

            Binding binding = new Binding();
            binding.Source = this;
            binding.Path = new PropertyPath("Foreground");

            // Binding rather than copying keeps the inner text in step when Foreground later
            // changes, for example after a skin switch.
            Textblock.SetBinding(TextBlock.ForegroundProperty, binding);
            SetResourceReference(Control.ForegroundProperty, "TextBrush");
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
        /// Gets or sets the textblock.
        /// </summary>
        private TextBlock Textblock
        {
            get { return (TextBlock)GetValue(TextblockProperty); }
            set { SetValue(TextblockProperty, value); }
        }

        /// <summary>
        /// Called when [text changed].
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BbcodeTextBlock control = d as BbcodeTextBlock;

            try
            {
                var inlines = BbcodeParser.Parse(control.Text);

                // Clearing happens only after Parse has succeeded, which is what keeps the old
                // text visible when the parser throws BbcodeException.
                control.Textblock.Inlines.Clear();
                control.Textblock.Inlines.AddRange(inlines);
            }
            catch (BbcodeException ex)
            {
                Logger.Error(ex);
            }
        }
    }
}
