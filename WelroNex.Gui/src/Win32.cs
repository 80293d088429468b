/*
 * Declares only the native calls and structs; the structs mirror the native SIZE, POINT and
 * BLENDFUNCTION layouts so they can be passed by reference to UpdateLayeredWindow.
 */
using System;
using System.Runtime.InteropServices;

namespace WelroNex.Gui
{
    /// <summary>
    /// The user32 and gdi32 calls that the layered windows (IoSplash, IoCloseAni, IoTraceForm) use
    /// to show a 32-bit ARGB frame with UpdateLayeredWindow.
    /// </summary>
    public class Win32
    {
        public const byte AC_SRC_OVER = 0x00;
        /// <summary>
        /// Set in AlphaFormat, this makes the blend use each pixel's own alpha, so the bitmap's
        /// colours must already be premultiplied by it.
        /// </summary>
        public const byte AC_SRC_ALPHA = 0x01;
        /// <summary>
        /// With this flag UpdateLayeredWindow blends by the BLENDFUNCTION and ignores crKey.
        /// </summary>
        public const int ULW_ALPHA = 0x02;

        [StructLayout(LayoutKind.Sequential)]
        public struct Size
        {
            public int cx;
            public int cy;

            public Size(int cx, int cy)
            {
                this.cx = cx;
                this.cy = cy;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct Point
        {
            public int x;
            public int y;

            public Point(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        /// <summary>
        /// Pack = 1 keeps the four byte fields at offsets 0 to 3, four bytes in all, as the native
        /// struct has.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            /// <summary>
            /// 255 uses the per-pixel alpha unchanged; 128 halves it, so a pixel of alpha 200 shows
            /// at about 100.
            /// </summary>
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        /// <summary>
        /// Each DC from GetDC goes back here with the same window handle.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("user32.dll")]
        public static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize, IntPtr hdcSrc, ref Point pprSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
    }
}
