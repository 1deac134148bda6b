/*
 * A user control that exposes a target control and a geometry as bindable properties and reports
 * pointer hover through IsHovered. The mouse overrides act only while IsTargetHovered is false.
 * The isMouseOver flag is set by a left-button press and cleared by any mouse move, and it decides
 * whether leaving the control keeps IsHovered true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

#pragma warning disable 1591
namespace Ellemex.Framework.UXLibrary.Helper
{
    public partial class PathLayers : UserControl
    {
        public static readonly DependencyProperty TargetProperty =
            DependencyProperty.Register("Target", typeof(Control), typeof(PathLayers));

        public static readonly DependencyProperty GeometryProperty =
            DependencyProperty.Register("Geometry", typeof(Geometry), typeof(PathLayers));

        public static readonly DependencyProperty IsTargetHoveredProperty =
            DependencyProperty.Register("IsTargetHovered", typeof(bool), typeof(PathLayers));

        public static readonly DependencyProperty IsHoveredProperty =
            DependencyProperty.Register("IsHovered", typeof(bool), typeof(PathLayers));

        /// <summary>
        /// True only between a left-button press and the next mouse move; read when the pointer
        /// leaves.
        /// </summary>
        private bool isMouseOver;

        public PathLayers()
        {
            InitializeComponent();
        }

        public Control Target
        {
            get { return (Control)GetValue(TargetProperty); }
            set { SetValue(TargetProperty, value); }
        }

        public Geometry Geometry
        {
            get { return (Geometry)GetValue(GeometryProperty); }
            set { SetValue(GeometryProperty, value); }
        }

        public bool IsTargetHovered
        {
            get { return (bool)GetValue(IsTargetHoveredProperty); }
            set { SetValue(IsTargetHoveredProperty, value); }
        }

        public bool IsHovered
        {
            get { return (bool)GetValue(IsHoveredProperty); }
            set { SetValue(IsHoveredProperty, value); }
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            // While IsTargetHovered is true, these handlers leave IsHovered and isMouseOver
            // untouched, so whatever last set them stays in effect.
            if (IsTargetHovered)
                return;
            IsHovered = true;
        }
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            if (IsTargetHovered)
                return;
            // IsHovered stays true on leave only if no mouse move has arrived since the last
            // left-button press; otherwise it turns false.
            IsHovered = isMouseOver;
        }
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (IsTargetHovered)
                return;
            isMouseOver = true;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (IsTargetHovered)
                return;
            isMouseOver = false;
        }
    }
}
