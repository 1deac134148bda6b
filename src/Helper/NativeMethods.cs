/*
 * Wraps user32 and gdi32 calls in WPF types: Win32 POINT and RECT structs become Point and Rect in
 * screen pixels, and a Rect goes back through MoveWindow. Separate helpers convert between
 * device-independent units and pixels, reading the DPI from a screen device context on each call.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace Ellemex.Framework.UXLibrary.Helper
{
    /// <summary>
    /// Win32 calls used to resize a window by its border, in screen pixels.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// The GetDeviceCaps index for horizontal pixels per logical inch.
        /// </summary>
        private const int LOGPIXELSX = 88;

        /// <summary>
        /// Sequential layout matches the native POINT, two 32-bit integers, so it can be filled
        /// through an out parameter.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int X;
            public int Y;
        }

        /// <summary>
        /// Holds edges, not sizes; GetWindowRect below turns them into width and height.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// EntryPoint lets the wrapper below keep the plain name GetCursorPos.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetCursorPos", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetCursorPosNative(out POINT point);

        [DllImport("user32.dll", EntryPoint = "GetWindowRect", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetWindowRectNative(IntPtr hwnd, out RECT rect);

        [DllImport("user32.dll", EntryPoint = "MoveWindow", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool MoveWindowNative(IntPtr hwnd, int x, int y, int width, int height, [MarshalAs(UnmanagedType.Bool)] bool repaint);

        /// <summary>
        /// Called with IntPtr.Zero, it returns the device context of the whole screen.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hwnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int index);

        internal static Point GetCursorPos()
        {
            POINT point;
            GetCursorPosNative(out point);
            return new Point(point.X, point.Y);
        }

        internal static Rect GetWindowRect(IntPtr hwnd)
        {
            RECT rect;
            GetWindowRectNative(hwnd, out rect);
            // Right and bottom are edges, so a window with Left 100 and Right 400 gets Width 300.
            return new Rect(rect.Left, rect.Top, rect.Right - rect.Left, rect.Bottom - rect.Top);
        }

        internal static void MoveWindow(IntPtr hwnd, Rect rect)
        {
            // The casts truncate toward zero, for example 10.7 becomes 10. Repaint is true, so the
            // window is redrawn after the move.
            MoveWindowNative(hwnd, (int)rect.Left, (int)rect.Top, (int)rect.Width, (int)rect.Height, true);
        }

        /// <summary>
        /// Converts device-independent units (1/96 inch) to pixels at the screen's DPI.
        /// </summary>
        internal static double ConvertDIUtoPixel(double value)
        {
            // The screen device context is released in the finally block even if GetDeviceCaps
            // throws.
            IntPtr hdc = GetDC(IntPtr.Zero);
            try
            {
                // At 144 DPI, 10 units become 10 * 144 / 96 = 15 pixels; at 96 DPI, values are
                // unchanged.
                return value * GetDeviceCaps(hdc, LOGPIXELSX) / 96.0;
            }
            finally
            {
                ReleaseDC(IntPtr.Zero, hdc);
            }
        }

        /// <summary>
        /// Converts pixels at the screen's DPI to device-independent units (1/96 inch).
        /// </summary>
        internal static double ConvertPixelToDIU(double value)
        {
            // ConvertDIUtoPixel(96) is the DPI itself, so this computes value * 96 / DPI; at 144
            // DPI, 15 pixels become 10 units.
            return value * 96.0 / ConvertDIUtoPixel(96.0);
        }
    }
}
