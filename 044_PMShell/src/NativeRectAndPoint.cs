/*
 * Defines sequentially laid out integer rectangle and point structs. Their field order matches the
 * native Win32 RECT and POINT layouts, so they can be passed to unmanaged calls or filled in by
 * them.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;

namespace PMShell
{
    /// <summary>
    /// Edges are stored as four ints in Left, Top, Right, Bottom order, with no width or height.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public RECT(int left, int top, int right, int bottom)
        {
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
        }
    }

    [Serializable, StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int X;
        public int Y;

        public POINT(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}
