/*
 * Keeps the scroll position when restyled: OnStyleChanged saves the content offsets, and
 * OnApplyTemplate scrolls back to them once the new template is in place.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ellemex.Framework.UXLibrary.Controls
{
    public class UXScrollViewer : ScrollViewer
    {
        /// <summary>
        /// Both start at zero, so the first template application scrolls to the top left.
        /// </summary>
        double oldHorizontalOffset;
        double oldVerticalOffset;

        protected override void OnStyleChanged(Style oldStyle, Style newStyle)
        {
            base.OnStyleChanged(oldStyle, newStyle);

            oldHorizontalOffset = this.ContentHorizontalOffset;
            oldVerticalOffset = this.ContentVerticalOffset;
        }

        
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this.ScrollToHorizontalOffset(oldHorizontalOffset);
            this.ScrollToVerticalOffset(oldVerticalOffset);
        }

    }
}
