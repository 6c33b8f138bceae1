/*
 * Declares user32 window functions through P/Invoke, so callers can find a top-level window by
 * class or title, show or restore it, bring it to the foreground and change its position or Z
 * order.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixsato
{
    public class Api
    {
        /// <summary>
        /// Passed as hWndInsertAfter, -1 makes SetWindowPos place the window above all non-topmost
        /// windows.
        /// </summary>
        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        /// <summary>
        /// The SWP flags are bits to OR into uFlags; NOSIZE | NOMOVE changes only the Z order.
        /// </summary>
        public const UInt32 SWP_NOSIZE = 0x0001;
        public const UInt32 SWP_NOMOVE = 0x0002;
        public const UInt32 SWP_SHOWWINDOW = 0x0040;
        public const uint SW_SHOWNORMAL = 0x00000001;
        public const uint SW_SHOW = 5;
        public const uint SW_RESTORE = 9;

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, UInt32 uFlags);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(String lpClassName, String lpWindowName);
    }
}
