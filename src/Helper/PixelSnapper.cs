/*
 * A decorator that shifts its single child by a sub-unit offset derived from where it sits in its
 * window. After each layout pass, the LayoutUpdated handler translates this element's origin into
 * window coordinates and turns FloorRest of that point into an offset. It stores the offset in
 * compensation and re-arranges if the offset changed. ArrangeOverride then moves the child's
 * rectangle by that offset. With UseLayoutRounding on, measure and arrange defer to plain layout.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

#pragma warning disable 1591
namespace Ellemex.Framework.UXLibrary.Helper
{
    public sealed class PixelSnapper : Decorator
    {
        private static readonly Point nullPoint = default(Point);
        private Vector compensation;

        public PixelSnapper()
        {
            LayoutUpdated += self_LayoutUpdated;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            UIElement child = Child;
            if (child != null)
            {
                child.Measure(constraint);
                if (UseLayoutRounding)
                    return child.DesiredSize;
                // Without layout rounding, the desired size goes through Ceiling and grows by one
                // unit on each axis, leaving room for the sub-unit shift.
                return child.DesiredSize.Ceiling().Add(1, 1);
            }
            return default(Size);
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            UIElement child = Child;
            if (child != null)
            {
                if (UseLayoutRounding)
                    return base.ArrangeOverride(arrangeSize);
                Size desiredSize = child.DesiredSize;
                // The child gets its own desired size rather than the whole slot, moved by the
                // stored compensation; alignment is then applied by hand below.
                Rect finalRect = new Rect(desiredSize.Ceiling()).OffsetBy(compensation);
                FrameworkElement element = child as FrameworkElement;
                if (element != null)
                    CalcAlignment(ref finalRect, arrangeSize, desiredSize, element);
                child.Arrange(finalRect);
            }
            return arrangeSize;
        }

        private void self_LayoutUpdated(object sender, EventArgs e)
        {
            // Recomputed after every layout pass, because moving any ancestor can change this
            // position.
            Point topLeft = TranslatePoint(nullPoint, Window.GetWindow(this));
            Vector r = Compensation(topLeft.FloorRest());
            // The 0.01 tolerance stops tiny floating-point differences from forcing another
            // arrange, which would raise LayoutUpdated again.
            if (!r.IsWithinTolerance(compensation, 0.01))
            {
                compensation = r;
                InvalidateArrange();
            }
        }

        private static void CalcAlignment(ref Rect finalRect,
          Size arrangeSize, Size desiredSize, FrameworkElement frameworkElement)
        {
            switch (frameworkElement.HorizontalAlignment)
            {
                case HorizontalAlignment.Center:
                    // Alignment offsets are floored. For example, a 100-wide slot with a 33-wide
                    // child shifts by floor(33.5) = 33.
                    finalRect.X += System.Math.Floor((arrangeSize.Width - desiredSize.Width) / 2);
                    break;
                case HorizontalAlignment.Right:
                    finalRect.X += System.Math.Floor(arrangeSize.Width - desiredSize.Width);
                    break;
                case HorizontalAlignment.Stretch:
                    // Stretch sets the width to the slot minus one, floored and never negative, so
                    // a 50.6 slot gives 49.
                    finalRect.Width = System.Math.Max(0, System.Math.Floor(arrangeSize.Width - 1));
                    break;
                case HorizontalAlignment.Left:
                    break;
                default:
                    Trace.Fail("Invalid alignment for pixel snapper");
                    break;
            }
            switch (frameworkElement.VerticalAlignment)
            {
                case VerticalAlignment.Center:
                    finalRect.Y += System.Math.Floor((arrangeSize.Height - desiredSize.Height) / 2);
                    break;
                case VerticalAlignment.Bottom:
                    finalRect.Y += System.Math.Floor(arrangeSize.Height - desiredSize.Height);
                    break;
                case VerticalAlignment.Stretch:
                    finalRect.Height = System.Math.Max(0, System.Math.Floor(arrangeSize.Height - 1));
                    break;
                case VerticalAlignment.Top:
                    break;
                default:
                    Trace.Fail("Invalid alignment for pixel snapper");
                    break;
            }
        }

        private static Vector Compensation(Point value)
        {
            // Negates the point and adds one on each positive axis. An input of 0.3 gives 0.7, and
            // zero gives zero.
            Vector compensation = new Vector(-value.X, -value.Y);
            if (value.X > 0)
                compensation.X += 1;
            if (value.Y > 0)
                compensation.Y += 1;
            return compensation;
        }
    }
}
