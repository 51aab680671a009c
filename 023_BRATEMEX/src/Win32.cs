/*
 * Constants and sequentially laid-out structs let managed code read the NM_CUSTOMDRAW
 * notifications that Windows common controls send during custom drawing.
 */
using System;
using System.Runtime.InteropServices;

namespace BRATEMEX
{
    /// <summary>Windows custom-draw message and notification constants (commctrl.h).</summary>
    internal static class Win32
    {
        public const int OCM_NOTIFY = 0x204E;          // OCM__BASE (WM_USER + 0x1c00) + WM_NOTIFY
        /// <summary>
        /// Negative, as in the header, so it compares directly with NMHDR.code as an int.
        /// </summary>
        public const int NM_CUSTOMDRAW = -12;
        public const uint CDDS_PREPAINT = 0x00000001;
        public const uint CDDS_POSTPAINT = 0x00000002;
        public const uint CDDS_PREERASE = 0x00000003;
        public const uint CDDS_POSTERASE = 0x00000004;
        /// <summary>
        /// OR-ed with a stage value, this marks a per-item stage rather than a whole-control stage.
        /// </summary>
        public const uint CDDS_ITEM = 0x00010000;
        public const uint CDDS_ITEMPREPAINT = CDDS_ITEM | CDDS_PREPAINT;
        public const uint CDDS_ITEMPOSTPAINT = CDDS_ITEM | CDDS_POSTPAINT;
        public const uint CDDS_ITEMPREERASE = CDDS_ITEM | CDDS_PREERASE;
        public const uint CDDS_ITEMPOSTERASE = CDDS_ITEM | CDDS_POSTERASE;
        /// <summary>
        /// Return values for a custom-draw notification.
        /// </summary>
        public const uint CDRF_DODEFAULT = 0x00000000;
        public const uint CDRF_SKIPDEFAULT = 0x00000004;
        public const uint CDRF_NOTIFYPOSTPAINT = 0x00000010;
        public const uint CDRF_NOTIFYITEMDRAW = 0x00000020;
        /// <summary>
        /// Trackbar part identifiers, found in NMCUSTOMDRAW.dwItemSpec.
        /// </summary>
        public const uint TBCD_TICS = 0x0001;
        public const uint TBCD_THUMB = 0x0002;
        public const uint TBCD_CHANNEL = 0x0003;
    }

    /// <summary>
    /// Sequential layout keeps field order and sizes matching the native struct for marshalling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct NMHDR
    {
        /// <summary>
        /// Pointer-sized fields track the 32- or 64-bit process width.
        /// </summary>
        public IntPtr hwndFrom;
        public IntPtr idFrom;
        public int code;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct NMCUSTOMDRAW
    {
        public NMHDR hdr;
        public uint dwDrawStage;
        public IntPtr hdc;
        public RECT rc;
        public uint dwItemSpec;
        public uint uItemState;
        public IntPtr lItemlParam;
    }
}
