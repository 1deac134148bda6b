/*
 * Draws a progress bar as a row of ProgressBarIndicator thumbs made in code inside PART_Track and
 * sized from PART_TrackContainer. ArrangeThumbs recomputes the count and size whenever the size
 * changes. AdjustThumbIllumination then inflates thumbs based on Value in normal mode. In
 * indeterminate mode it uses the private IndeterminateVal, which an endless animation sweeps
 * toward 100, and lights a window of about a third of the thumbs that wraps around the end. Each
 * thumb's Tag caches its last state, so only thumbs that change are updated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Ellemex.Framework.Toolkit;

namespace Ellemex.Framework.UXLibrary.Controls
{
    /// <summary>
    /// Interaction logic for UXProgressBar.xaml
    /// </summary>
    public partial class UXProgressBar : ProgressBar
    {
        /// <summary>
        /// ProgressBar offers no event for IsIndeterminate changes, so this descriptor is used to
        /// watch it; handlers are added in OnLoaded and removed in OnUnloaded.
        /// </summary>
        private static DependencyPropertyDescriptor IsIndeterminatePropertyDescriptor =
            DependencyPropertyDescriptor.FromProperty(IsIndeterminateProperty, typeof(UXProgressBar));

        /// <summary>
        /// Animated toward 100 in indeterminate mode; its change callback recomputes the lit thumbs
        /// on every animation tick.
        /// </summary>
        private static readonly DependencyProperty IndeterminateValProperty =
            DependencyProperty.Register("IndeterminateVal", typeof(double), typeof(UXProgressBar),
            new FrameworkPropertyMetadata(IndeterminateValChanged));

        /// <summary>
        /// Starts as NaN, and NaN never equals a real height, so the first successful ArrangeThumbs
        /// always resizes the thumbs.
        /// </summary>
        private double containerHeightCache = Double.NaN;

        public UXProgressBar()
        {
            // Divides the animation duration, so a Speed of 2 halves the time of one sweep.
            Speed = 1;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            ValueChanged += OnValueChanged;
            IsVisibleChanged += OnIsVisibleChanged;
            SizeChanged += OnSizeChanged;
            InitializeComponent();
        }

        public double Speed { get; set; }

        #region DependencyProperties

        #region Thumbs calculations

        /// <summary>
        /// For example, a range of 0 to 100 with 10 thumbs gives 10 per thumb.
        /// </summary>
        double ValuePerThumb
        {
            get { return (Maximum - Minimum)/NumberOfThumbs; }
        }

        /// <summary>
        /// Center value of thumb i: with a Minimum of 0 and 10 per thumb, thumb 2 gives 25.
        /// </summary>
        double ThumbValue(int i)
        {
            return Minimum + ValuePerThumb*(i + 0.5);
        }

        int NumberOfAnimatedThumbsForIndeterminate
        {
            get
            {
                // A third of the thumbs, rounded down but at least one: 10 thumbs give 3, and 2
                // thumbs give 1.
                int r = NumberOfThumbs/3;
                if (r == 0)
                    r = 1;
                return r;
            }
        }

        #endregion

        #region Event Handling

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (IsIndeterminatePropertyDescriptor != null)
                IsIndeterminatePropertyDescriptor.AddValueChanged(this, OnIsIndeterminateChanged);
            // Thumbs are built once here if no size change has built them already; the template
            // parts must exist by then.
            if (IsTrackInitialized == false)
                ArrangeThumbs();

            if (IsIndeterminate)
            {
                StartIndeterminateAnimation();
            }
            else
            {
                AdjustThumbIllumination();
            }
        }

        void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (IsIndeterminatePropertyDescriptor != null)
                IsIndeterminatePropertyDescriptor.RemoveValueChanged(this, OnIsIndeterminateChanged);
            // The endless animation would keep ticking after unload; OnLoaded starts it again.
            StopIndeterminateAnimation();
        }

        void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            bool oldVal = (bool)e.OldValue;
            bool newVal = (bool)e.NewValue;
            // Nothing happens when the visibility stays the same; on becoming visible, the same
            // setup as OnLoaded runs.
            if (oldVal == newVal)
                return;
            if (newVal)
            {
                if (IsTrackInitialized == false)
                    ArrangeThumbs();

                if (IsIndeterminate)
                {
                    StartIndeterminateAnimation();
                }
                else
                {
                    AdjustThumbIllumination();
                }
            }
        }

        void OnValueChanged(object sender, RoutedPropertyChangedEventArgs<Double> e)
        {
            // Value is ignored while indeterminate, because the animation drives the thumbs then.
            if (!IsIndeterminate)
                AdjustThumbIllumination();
        }

        void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            ArrangeThumbs();
            if (IsIndeterminate)
            {
                // restart animation because may be width has changed - speed of it relay on width ot he control
                StopIndeterminateAnimation();
                StartIndeterminateAnimation();
            }
            else
            {
                AdjustThumbIllumination();
            }
        }

        /// <summary>
        /// After StopIndeterminateAnimation, IndeterminateVal goes back to its base value and the
        /// thumbs are shown from Value again.
        /// </summary>
        void OnIsIndeterminateChanged(object sender, EventArgs e)
        {
            if (IsIndeterminate)
            {
                StartIndeterminateAnimation();
            }
            else
            {
                StopIndeterminateAnimation();
            }
            AdjustThumbIllumination();
        }
        #endregion

        #region Thumb Illuminations Logic

        List<bool> CalculateIlluminationNormalMode(double value)
        {
            var newStates = new List<bool>(NumberOfThumbs);
            for (int i = 0; i < NumberOfThumbs; i++)
            {
                newStates.Add(ShallThumbBeIlluminatedInNormalMode(i, value));
            }

            return newStates;
        }

        List<bool> CalculateIlluminationIndeterminateMode(double value)
        {
            // Maps the 0 to 100 sweep onto the width of the range. Example with range 0 to 100, 10
            // thumbs and a window of 3: 50 gives nMax 5+3=8 and nMin 5, so thumbs 6 to 8 light; 95
            // gives nMax 12, wrapped to 2, and nMin 9, so thumbs 0 to 2 light.
            value = value/100*(Maximum - Minimum);

            int nMax = (int)(value/ValuePerThumb) + NumberOfAnimatedThumbsForIndeterminate;
            int nMin = nMax - NumberOfAnimatedThumbsForIndeterminate;

            // These bring both ends back into 0 to NumberOfThumbs-1 so the window can wrap past
            // the last thumb.
            if (nMin < 0)
                nMin += NumberOfThumbs;
            if (nMax >= NumberOfThumbs)
                nMax -= NumberOfThumbs;

            var newStates = new List<bool>(NumberOfThumbs);
            for (int i = 0; i < NumberOfThumbs; i++)
            {
                newStates.Add(ShallThumbBeIlluminatedInIndeterminateMode(i, nMin, nMax));
            }

            return newStates;
        }

        void AdjustThumbIllumination()
        {
            var newStates = IsIndeterminate
                                ? CalculateIlluminationIndeterminateMode(IndeterminateVal)
                                : CalculateIlluminationNormalMode(Value);

            for (int i = 0; i < NumberOfThumbs; i++)
            {
                var thumb = GetThumb(i);
                // Tag holds the last applied state; ArrangeThumbs sets it to false for every new
                // thumb.
                bool state = (bool)thumb.Tag == true;
                if (state == newStates[i])
                    continue;

                SetThumbIlluminate(i, newStates[i]);
                thumb.Tag = newStates[i];
            }
        }

        static bool ShallThumbBeIlluminatedInIndeterminateMode(int i, int nMin, int nMax)
        {
            // The lit window is (nMin, nMax], open below and closed above; when nMin is not below
            // nMax the window has wrapped, so it is lit above nMin or at or below nMax.
            if (nMin < nMax)
            {
                return i > nMin && i <= nMax;
            }
            else
            {
                return i > nMin || i <= nMax;
            }
        }

        bool ShallThumbBeIlluminatedInNormalMode(int i, double value)
        {
            // A thumb is lit once its center is reached: with centers 5, 15, 25, a Value of 24
            // lights thumbs 0 and 1.
            return ThumbValue(i) <= value;
        }

        void SetThumbIlluminate(int thumbNumber, bool state)
        {
            ProgressBarIndicator thumb = GetThumb(thumbNumber);
            thumb.IsInflated = state;
        }
        #endregion

        void StartIndeterminateAnimation()
        {
            if (Double.IsNaN(ActualWidth))
                return;

            // One sweep takes ActualWidth / (78.75 × Speed) seconds: a width of 315 at Speed 1
            // gives 4 seconds, so wider bars sweep for longer.
            double sweepSeconds = ActualWidth / (78.75 * Speed);

            var da = new DoubleAnimation(100, TimeSpan.FromSeconds(sweepSeconds))
                         {
                             RepeatBehavior = RepeatBehavior.Forever
                         };
            // With only a To value, each repeat animates from the property's base value up to 100.
            BeginAnimation(IndeterminateValProperty, da);
        }

        void StopIndeterminateAnimation()
        {
            // Passing null removes the animation from the property.
            BeginAnimation(IndeterminateValProperty, null);
        }

        double IndeterminateVal
        {
            get { return (double)GetValue(IndeterminateValProperty); }
            set { SetValue(IndeterminateValProperty, value); }
        }

        static void IndeterminateValChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var progressBar = d as UXProgressBar;
            progressBar.AdjustThumbIllumination();
        }

        
        #endregion

        #region Drawing helpers

        ProgressBarIndicator GetThumb(int thumbNumber)
        {
            // Invariant culture keeps the digits the same as the names given in ArrangeThumbs;
            // returns null when PART_Track is not found.
            string thumbName = "Thumb" + thumbNumber.ToString(CultureInfo.InvariantCulture);
            var panel = GetTemplateChild("PART_Track") as Panel;
            if (panel == null)
                return null;
            return panel.Children.OfType<ProgressBarIndicator>().FirstOrDefault(b => b.Name.Equals(thumbName));
        }

        /// <summary>
        /// Set only at the end of a complete arrange; until then the load and visibility handlers
        /// call ArrangeThumbs.
        /// </summary>
        bool IsTrackInitialized = false;
        int NumberOfThumbs;

        /// <summary>
        /// Sizing example: a container height of 30 gives margin 4, thumb height 30-9=21, width 22
        /// and a 30-wide slot, so a width of 300 gives 10 thumbs. A height of 18 uses margin 3,
        /// giving 11 by 12 thumbs in 18-wide slots.
        /// </summary>
        void ArrangeThumbs()
        {
            var track = GetTemplateChild("PART_Track") as Panel;
            var trackContainer = GetTemplateChild("PART_TrackContainer") as Panel;
            if (track == null || trackContainer == null)
                return;

            double containerWidth = trackContainer.ActualWidth;
            double containerHeight = trackContainer.ActualHeight;
            if (Double.IsNaN(containerWidth) || Double.IsNaN(containerHeight))
                return;

            //==================== Calculate size and margin of the thumb =============
            double margin = 4;
            if (containerHeight < 20)
                margin = 3;
            double thumbHeight = containerHeight - (2 * margin + 1);  /* Thumb inside my container with margin */
            double thumbWidth = thumbHeight + 1;    /* Apperantly rectangle thumbs really look somewhere a triangles */

            // With margin 3, any container height of 7 or less gives no thumbs and leaves the old
            // arrangement as it was.
            if (thumbHeight <= 0 || thumbWidth <= 0)
                return;

            double thumbSize = thumbWidth + 2 * margin;

            int oldNumberOfThumbs = NumberOfThumbs;
            // Cast truncates, so part of a slot left over at the end stays empty.
            NumberOfThumbs = (int)(containerWidth / thumbSize);

            // Existing thumbs are only resized when the height changed; a width-only change just
            // adds or removes thumbs.
            bool containerHeightChanged = containerHeightCache != containerHeight;
            containerHeightCache = containerHeight;
            //=================== Add or remove thumbs ========================
            if (oldNumberOfThumbs < NumberOfThumbs)
            {
                // New thumbs are appended with names going on from the old count, so a name's
                // index always matches the thumb's position.
                for (int i = oldNumberOfThumbs; i < NumberOfThumbs; i++)
                {
                    var pbi = new ProgressBarIndicator()
                                  {
                                      Name = "Thumb" + i.ToString(CultureInfo.InvariantCulture),
                                      Visibility = Visibility.Visible,
                                      Width = thumbWidth,
                                      Height = thumbHeight,
                                      Margin = new Thickness(margin, 0, margin, 0),
                                      VerticalAlignment = VerticalAlignment.Center,
                                      Tag = false
                                  };
                    track.Children.Add(pbi);
                }
            }
            else
            {
                if (oldNumberOfThumbs > NumberOfThumbs)
                {
                    // Removes from the end, which keeps the names and positions of the remaining
                    // thumbs.
                    track.Children.RemoveRange(NumberOfThumbs, oldNumberOfThumbs - NumberOfThumbs);
                }
            }
            //=================== Resize thumbs if needed ==================
            if (containerHeightChanged)
            {
                for (int i = 0; i < NumberOfThumbs; i++)
                {
                    var pbi = (ProgressBarIndicator)track.Children[i];
                    pbi.Width = thumbWidth;
                    pbi.Height = thumbHeight;
                    pbi.Margin = new Thickness(margin, 0, margin, 0);
                }
            }
            // Forces a layout pass at once, so the new thumbs are measured and arranged before any
            // illumination update.
            UpdateLayout();
            IsTrackInitialized = true;
            Logger.DebugFormat("Number of thumbs in UXProgressBar: {0}", NumberOfThumbs);
        }

        #endregion
    }
}
