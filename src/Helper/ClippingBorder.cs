/*
 * Border that clips itself and its content to a rounded rectangle matching its CornerRadius. The
 * clip is rebuilt on every size change. While the border is loaded, it is also rebuilt whenever
 * CornerRadius changes, through a property descriptor notification added on Loaded and removed on
 * Unloaded.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Ellemex.Framework.UXLibrary.Helper
{
    public class ClippingBorder : Border
    {
        public ClippingBorder()
        {
            SizeChanged += RecalculateClip;

            // The descriptor holds a reference to this handler until it is removed. Pairing the
            // add on Loaded with the remove on Unloaded lets an unloaded border be released.
            Loaded += (o, args) => dpd.AddValueChanged(this, RecalculateClip);

            Unloaded += (o, args) => dpd.RemoveValueChanged(this, RecalculateClip);
        }

        /// <summary>
        /// One descriptor is shared by all instances; each instance registers its own handler
        /// through it.
        /// </summary>
        private static DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(Border.CornerRadiusProperty, typeof(ClippingBorder));

        private void RecalculateClip(object o, EventArgs args)
        {
            var size = RenderSize;

            var streamGeometry = new StreamGeometry();
            using (StreamGeometryContext context = streamGeometry.Open())
            {
                // The outline runs down the left edge, along the bottom, up the right side and
                // back along the top, with an arc at each corner. For example, a 100 by 50 border
                // with radius 10 goes (0,10), (0,40), arc to (10,50), (90,50), arc to (100,40),
                // (100,10), arc to (90,0), (10,0), then an arc back to (0,10).
                context.BeginFigure(new Point(0, CornerRadius.TopLeft), isFilled: true, isClosed: true);
                context.LineTo(new Point(0, size.Height - CornerRadius.BottomLeft), isStroked: true, isSmoothJoin: false);
                // Each arc's width and height equal its radius, so the 45 degree rotation has no
                // visible effect on the circle.
                context.ArcTo(new Point(CornerRadius.BottomLeft, size.Height), new Size(CornerRadius.BottomLeft, CornerRadius.BottomLeft), 45, isLargeArc: false, sweepDirection: SweepDirection.Counterclockwise, isStroked: true, isSmoothJoin: false);
                context.LineTo(new Point(size.Width - CornerRadius.BottomRight, size.Height), isStroked: true, isSmoothJoin: false);
                context.ArcTo(new Point(size.Width, size.Height - CornerRadius.BottomRight), new Size(CornerRadius.BottomRight, CornerRadius.BottomRight), 45, isLargeArc: false, sweepDirection: SweepDirection.Counterclockwise, isStroked: true, isSmoothJoin: false);
                context.LineTo(new Point(size.Width, CornerRadius.TopRight), isStroked: true, isSmoothJoin: false);
                context.ArcTo(new Point(size.Width - CornerRadius.TopRight, 0), new Size(CornerRadius.TopRight, CornerRadius.TopRight), 45, isLargeArc: false, sweepDirection: SweepDirection.Counterclockwise, isStroked: true, isSmoothJoin: false);
                context.LineTo(new Point(CornerRadius.TopLeft, 0), isStroked: true, isSmoothJoin: false);
                context.ArcTo(new Point(0, CornerRadius.TopLeft), new Size(CornerRadius.TopLeft, CornerRadius.TopLeft), 45, isLargeArc: false, sweepDirection: SweepDirection.Counterclockwise, isStroked: true, isSmoothJoin: false);
            }
            // Frozen, so the geometry can no longer change and is set as Clip without change
            // tracking.
            streamGeometry.Freeze();
            Clip = streamGeometry;
        }
    }
}
