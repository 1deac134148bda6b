/*
 * An indicator that animates its single Border in or out as IsInflated changes, using storyboards
 * fetched by key from resources so that a skin can supply them. The class has no timing logic of
 * its own; durations and effects come entirely from those storyboards.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Ellemex.Framework.Toolkit;

namespace Ellemex.Framework.UXLibrary.Controls
{
    /// <summary>
    /// Interaction logic for ProgressBarIndicator.xaml
    /// </summary>
    public partial class ProgressBarIndicator : UserControl
    {
        /// <summary>
        /// The is inflated property
        /// </summary>
        public static readonly DependencyProperty IsInflatedProperty =
            DependencyProperty.Register("IsInflated", typeof(bool), typeof(ProgressBarIndicator), new UIPropertyMetadata(false, (d, args) =>
                {
                    // Runs only when the value actually changes, so the initial false never starts
                    // the reverse animation. Setting true and then false plays the inflate
                    // storyboard and then the reverse storyboard.
                    ProgressBarIndicator p = (ProgressBarIndicator)d;
                    if ((bool)args.NewValue)
                    {
                        p.Inflate();
                    }
                    else
                    {
                        p.Deflate();
                    }
                }));

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressBarIndicator"/> class.
        /// </summary>
        public ProgressBarIndicator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is inflated.
        /// </summary>
        public bool IsInflated
        {
            get { return (bool)GetValue(IsInflatedProperty); }
            set { SetValue(IsInflatedProperty, value); }
        }

        /// <summary>
        /// Inflates this instance.
        /// </summary>
        private void Inflate()
        {
            // Looked up on every change, so a skin switched in the meantime supplies its current
            // storyboard. FindResource throws if no resource with this key can be found.
            Storyboard inflateStoryboard = (Storyboard)FindResource("UXProgressBarIndicatorStoryboard");
            // Starting a storyboard on the border replaces the one already running there under the
            // default handoff, so an interrupted inflation passes straight to the reverse
            // animation.
            border.BeginStoryboard(inflateStoryboard);
        }

        /// <summary>
        /// Deflates this instance.
        /// </summary>
        private void Deflate()
        {
            Storyboard deflateStoryboard = (Storyboard)FindResource("UXProgressBarReverseStoryboard");
            border.BeginStoryboard(deflateStoryboard);
        }
    }
}
