/*
 * Lets a FrameworkElement act as a resize grip for its window through the attached ResizeMode
 * property: any value but None sets a matching cursor and hooks three mouse handlers, and None
 * removes them. Button down stores the native handle, its screen rectangle and the cursor offset
 * in static fields, then captures the mouse. Each captured move computes a new rectangle for the
 * chosen edge and moves either the native window or an enclosing popup. Button up clears the
 * handle and restores the popup. All elements share this static drag state.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;

namespace Ellemex.Framework.UXLibrary.Helper
{
	public static class WindowBorderHelper
	{
		public static readonly DependencyProperty ResizeModeProperty;

		/// <summary>
		/// Window being resized; IntPtr.Zero outside a drag, which makes fe_MouseMove do nothing.
		/// </summary>
		static IntPtr _hwnd;
		/// <summary>
		/// Cursor position relative to the window's top-left corner at button down, in screen
		/// pixels.
		/// </summary>
		static Point _offset;
		/// <summary>
		/// Window rectangle at button down; west and north sizes are measured against its Right and
		/// Bottom so those edges stay fixed.
		/// </summary>
		static Rect _startRect;

		/// <summary>
		/// Set only while a popup is being resized; its placement and offsets are kept in the next
		/// two fields and put back at button up.
		/// </summary>
		static Popup _popup;
		static PlacementMode _popupPlacement;
		static Point _popupOffset;

		static WindowBorderHelper()
		{
			ResizeModeProperty =
				DependencyProperty.RegisterAttached("ResizeMode", typeof(WindowBorderResizeMode), typeof(WindowBorderHelper),
		        	new UIPropertyMetadata(WindowBorderResizeMode.None, ResizeModeChanged));
		}

		public static WindowBorderResizeMode GetResizeMode(DependencyObject obj)
		{
			return (WindowBorderResizeMode)obj.GetValue(ResizeModeProperty);
		}

		public static void SetResizeMode(DependencyObject obj, WindowBorderResizeMode value)
		{
			obj.SetValue(ResizeModeProperty, value);
		}

		static void ResizeModeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			var fe = obj as FrameworkElement;
			if (fe != null) {
				if (object.Equals(e.NewValue, WindowBorderResizeMode.None)) {
					fe.Cursor = null;
					fe.MouseLeftButtonDown -= new MouseButtonEventHandler(fe_MouseLeftButtonDown);
					fe.MouseLeftButtonUp -= new MouseButtonEventHandler(fe_MouseLeftButtonUp);
					fe.MouseMove -= new MouseEventHandler(fe_MouseMove);
				} else {
					Cursor resizeCursor;
					switch ((WindowBorderResizeMode)e.NewValue) {
					case WindowBorderResizeMode.West:
					case WindowBorderResizeMode.East:
						resizeCursor = Cursors.SizeWE;
						break;
					case WindowBorderResizeMode.North:
					case WindowBorderResizeMode.South:
						resizeCursor = Cursors.SizeNS;
						break;
					case WindowBorderResizeMode.WestNorth:
					case WindowBorderResizeMode.EastSouth:
						resizeCursor = Cursors.SizeNWSE;
						break;
					case WindowBorderResizeMode.WestSouth:
					case WindowBorderResizeMode.EastNorth:
						resizeCursor = Cursors.SizeNESW;
						break;
					default:
						throw new ArgumentException("Invalid ResizeMode");
					}
					fe.Cursor = resizeCursor;
					// Taken off first, so a change from one edge to another leaves a single subscription.
					fe.MouseLeftButtonDown -= new MouseButtonEventHandler(fe_MouseLeftButtonDown);
					fe.MouseLeftButtonUp -= new MouseButtonEventHandler(fe_MouseLeftButtonUp);
					fe.MouseMove -= new MouseEventHandler(fe_MouseMove);
					fe.MouseLeftButtonDown += new MouseButtonEventHandler(fe_MouseLeftButtonDown);
					fe.MouseLeftButtonUp += new MouseButtonEventHandler(fe_MouseLeftButtonUp);
					fe.MouseMove += new MouseEventHandler(fe_MouseMove);
				}
			}
		}

		static void fe_MouseMove(object sender, MouseEventArgs e)
		{
			if (Mouse.Captured != sender || _hwnd == IntPtr.Zero)
				return;
			Point cursorPos = NativeMethods.GetCursorPos();
			Rect rect = NativeMethods.GetWindowRect(_hwnd);
			Point cursorInWindow = new Point(cursorPos.X - rect.Left, cursorPos.Y - rect.Top);
			// 100 pixels is the floor when the element has no Window; otherwise the floor is the
			// window's MinWidth and MinHeight, converted from device-independent units to pixels.
			double minimumWidth = 100.0, minimumHeight = 100.0;
			var feFrom = sender as FrameworkElement;
			if (feFrom != null) {
				var wFrom = Window.GetWindow(feFrom);
				if (wFrom != null) {
					minimumWidth = NativeMethods.ConvertDIUtoPixel(wFrom.MinWidth);
					minimumHeight = NativeMethods.ConvertDIUtoPixel(wFrom.MinHeight);
				}
			}

			// Each candidate size is floored at the minimum. Example: a 400-pixel window grabbed
			// 395 pixels in from its left, with the cursor now 450 in, gives eastWidth 450 + 400 -
			// 395 = 455. For west, starting edges 100 and 500 with offset 5 and the cursor at 55
			// give 500 - 50 = 450.
			var eastWidth = Math.Max(minimumWidth, cursorInWindow.X + _startRect.Width - _offset.X);
			var southHeight = Math.Max(minimumHeight, cursorInWindow.Y + _startRect.Height - _offset.Y);
			var westWidth = Math.Max(minimumWidth, _startRect.Right - (cursorPos.X - _offset.X));
			var northHeight = Math.Max(minimumHeight, _startRect.Bottom - (cursorPos.Y - _offset.Y));

			Rect rcNewRect;
			switch (GetResizeMode((DependencyObject)sender)) {
			// West and north move the left or top edge against the fixed starting right or bottom;
			// east and south keep the current left and top.
			case WindowBorderResizeMode.West:
				rcNewRect = new Rect(_startRect.Right - westWidth, rect.Y, westWidth, rect.Height);
				break;
			case WindowBorderResizeMode.East:
				rcNewRect = new Rect(rect.Left, rect.Top, eastWidth, rect.Height);
				break;
			case WindowBorderResizeMode.North:
				rcNewRect = new Rect(rect.Left, _startRect.Bottom - northHeight, rect.Width, northHeight);
				break;
			case WindowBorderResizeMode.South:
				rcNewRect = new Rect(rect.Left, rect.Top, rect.Width, southHeight);
				break;
			case WindowBorderResizeMode.WestNorth:
				rcNewRect = new Rect(_startRect.Right - westWidth, _startRect.Bottom - northHeight, westWidth, northHeight);
				break;
			case WindowBorderResizeMode.EastSouth:
				rcNewRect = new Rect(rect.Left, rect.Top, eastWidth, southHeight);
				break;
			case WindowBorderResizeMode.WestSouth:
				rcNewRect = new Rect(_startRect.Right - westWidth, rect.Top, westWidth, southHeight);
				break;
			case WindowBorderResizeMode.EastNorth:
				rcNewRect = new Rect(rect.Left, _startRect.Bottom - northHeight, eastWidth, northHeight);
				break;
			default:
				throw new ArgumentException("Invalid ResizeMode");
			}
			if (_popup != null) {
				// The popup's size and offsets are in device-independent units, the window rectangle in pixels.
				_popup.Width = NativeMethods.ConvertPixelToDIU(rcNewRect.Width);
				_popup.Height = NativeMethods.ConvertPixelToDIU(rcNewRect.Height);
				_popup.HorizontalOffset = NativeMethods.ConvertPixelToDIU(rcNewRect.Left);
				_popup.VerticalOffset = NativeMethods.ConvertPixelToDIU(rcNewRect.Top);
			} else {
				NativeMethods.MoveWindow(_hwnd, rcNewRect);
			}
		}

		static void fe_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			_hwnd = IntPtr.Zero;
			if (_popup != null) {
				_popup.VerticalOffset = _popupOffset.Y;
				_popup.HorizontalOffset = _popupOffset.X;
				_popup.Placement = _popupPlacement;
				_popup = null;
			}
			Mouse.Capture(null);
		}

		static void fe_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			var source = (HwndSource)PresentationSource.FromVisual((Visual)sender);
			if (source == null)
				return;
			if (IntPtr.Zero == (_hwnd = source.Handle))
				return;
			_startRect = NativeMethods.GetWindowRect(_hwnd);
			var point = NativeMethods.GetCursorPos();
			_offset = new Point(point.X - _startRect.Left, point.Y - _startRect.Top);

			var wContainer = Window.GetWindow((DependencyObject)sender);
			if (wContainer == null)
				return;
			var hWnd = new WindowInteropHelper(wContainer).Handle;
			// A handle other than the Window's own means the element sits in a separate native
			// window. A Popup among its logical ancestors is then switched to absolute placement
			// at the window's current position, in device-independent units, so moves can set its
			// offsets directly.
			if (hWnd != _hwnd) {
				_popup = (Popup)FindLogicalAncestor(typeof(Popup), (Visual)sender);
				if (_popup != null) {
					_popupPlacement = _popup.Placement;
					_popupOffset = new Point(_popup.HorizontalOffset, _popup.VerticalOffset);
					_popup.VerticalOffset = NativeMethods.ConvertPixelToDIU(_startRect.Top);
					_popup.HorizontalOffset = NativeMethods.ConvertPixelToDIU(_startRect.Left);
					_popup.Placement = PlacementMode.Absolute;
				}
			}
			// Capture keeps move and up events coming to this element when the cursor leaves it
			// mid-drag, and fe_MouseMove requires it.
			Mouse.Capture((IInputElement)sender);
		}

		/// <summary>
		/// Tests the starting element itself before climbing LogicalTreeHelper parents; returns
		/// null when the root passes without a match.
		/// </summary>
		static DependencyObject FindLogicalAncestor(Type ancestorType, DependencyObject logical)
		{
			while (logical != null && !ancestorType.IsInstanceOfType(logical)) {
				logical = LogicalTreeHelper.GetParent(logical);
			}
			return logical;
		}
	}
}
