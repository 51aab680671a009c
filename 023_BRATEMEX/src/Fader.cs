/*
 * Replaces part of a TrackBar's drawing by answering the custom-draw notifications the parent
 * reflects back. During each paint pass, the item prepaint stage records the thumb and channel
 * rectangles, and the postpaint stage then uses them to draw five black marks on the left edge and
 * fill the thumb face. The fill colour comes from the public fields bGroup, nGroup and nGroupCol,
 * which outside code sets before the control repaints. Because postpaint reads the rectangles
 * stored earlier in the same pass, it depends on the prepaint answer asking for both item and
 * postpaint notifications.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

namespace BRATEMEX
{
    internal class Fader : TrackBar
    {
        public bool bGroup;
        public int nGroup = -1;
        public int nGroupCol = -1;
        public int nSlNum;
        private Rectangle rcThumb;
        private Rectangle rcChannel;
        /// <summary>
        /// Eight fill brushes, indexed by nGroupCol 0 to 7; brGr0 is the button-face fallback.
        /// </summary>
        private Brush[] brGr = new Brush[8];
        private Brush brGr0;

        public Fader()
        {
            brGr[0] = new SolidBrush(Color.FromArgb(0, 0, 255));
            brGr[1] = new SolidBrush(Color.FromArgb(255, 0, 0));
            brGr[2] = new SolidBrush(Color.FromArgb(0, 255, 0));
            brGr[3] = new SolidBrush(Color.FromArgb(255, 255, 0));
            brGr[4] = new SolidBrush(Color.FromArgb(255, 0, 255));
            brGr[5] = new SolidBrush(Color.FromArgb(0, 255, 255));
            brGr[6] = new SolidBrush(Color.FromArgb(255, 128, 0));
            brGr[7] = new SolidBrush(Color.FromArgb(0, 128, 0));
            brGr0 = new SolidBrush(SystemColors.ButtonFace);
        }

        public void SetSlNumber(int nNum)
        {
            nSlNum = nNum;
        }

        ~Fader()
        {
            brGr0 = null;
            brGr = null;
        }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == Win32.OCM_NOTIFY)
            {
                // The shared header is read first so the larger custom-draw structure is only
                // marshalled for NM_CUSTOMDRAW.
                NMHDR notify = (NMHDR)m.GetLParam(typeof(NMHDR));
                if (notify.code == Win32.NM_CUSTOMDRAW)
                {
                    NMCUSTOMDRAW customDraw = (NMCUSTOMDRAW)m.GetLParam(typeof(NMCUSTOMDRAW));
                    uint draw = customDraw.dwDrawStage;
                    uint item = customDraw.dwItemSpec;
                    switch (draw)
                    {
                        case Win32.CDDS_PREPAINT:
                            // Asking for item and postpaint notifications makes the control report
                            // each part and call back once all are drawn.
                            m.Result = (IntPtr)(Win32.CDRF_NOTIFYITEMDRAW | Win32.CDRF_NOTIFYPOSTPAINT);
                            break;
                        case Win32.CDDS_PREERASE:
                        case Win32.CDDS_POSTERASE:
                        case Win32.CDDS_ITEMPOSTPAINT:
                        case Win32.CDDS_ITEMPREERASE:
                        case Win32.CDDS_ITEMPOSTERASE:
                            m.Result = (IntPtr)Win32.CDRF_DODEFAULT;
                            break;
                        // Both rectangles are kept as position plus width and height for the
                        // postpaint stage; the parts themselves still draw normally.
                        case Win32.CDDS_PREPAINT | Win32.CDDS_ITEM:
                            if (item == Win32.TBCD_THUMB)
                            {
                                rcThumb = new Rectangle(customDraw.rc.left,
                                                        customDraw.rc.top,
                                                        customDraw.rc.right - customDraw.rc.left,
                                                        customDraw.rc.bottom - customDraw.rc.top);
                            }
                            else if (item == Win32.TBCD_CHANNEL)
                            {
                                rcChannel = new Rectangle(customDraw.rc.left,
                                                          customDraw.rc.top,
                                                          customDraw.rc.right - customDraw.rc.left,
                                                          customDraw.rc.bottom - customDraw.rc.top);
                            }
                            m.Result = (IntPtr)Win32.CDRF_DODEFAULT;
                            break;
                        case Win32.CDDS_POSTPAINT:
                            using (Graphics graphics = Graphics.FromHdc(customDraw.hdc))
                            {
                                // fStart is the thumb centre at the top end of travel, and fStep
                                // is 6/25 of the travel length; with a channel 125 high and a
                                // thumb 25 high, fStep is 24 and the marks land at Y+12, 36, 60,
                                // 84 and 108 after truncation.
                                float fStart = rcChannel.Y + rcThumb.Height / 2f;
                                float fStep = 6f * (rcChannel.Height - rcThumb.Height) / 25f;
                                Rectangle rc0 = new Rectangle(3, (int)fStart, 6, 2);
                                Rectangle rc1 = new Rectangle(3, (int)(fStart + fStep), 6, 2);
                                Rectangle rc2 = new Rectangle(3, (int)(fStart + 2f * fStep), 6, 2);
                                Rectangle rc3 = new Rectangle(3, (int)(fStart + 3f * fStep), 6, 2);
                                Rectangle rc4 = new Rectangle(3, (int)(fStart + 4f * fStep), 6, 2);
                                graphics.FillRectangle(Brushes.Black, rc0);
                                graphics.FillRectangle(Brushes.Black, rc1);
                                graphics.FillRectangle(Brushes.Black, rc2);
                                graphics.FillRectangle(Brushes.Black, rc3);
                                graphics.FillRectangle(Brushes.Black, rc4);
                                // The fill sits inside the thumb's border: a thumb at (10,50)
                                // sized 20x30 gives (17,53) sized 9x24.
                                Rectangle rcGr = new Rectangle(rcThumb.Left + 7, rcThumb.Top + 3, rcThumb.Width - 11, rcThumb.Height - 6);
                                if (bGroup)
                                {
                                    // With no group number the fill shrinks by 2 on each side
                                    // horizontally and 1 vertically, 5x22 in the example.
                                    if (nGroup == -1)
                                    {
                                        rcGr.Inflate(-2, -1);
                                    }
                                    // Out-of-range colour indices fall back to the button-face
                                    // brush instead of indexing past the array.
                                    if (nGroupCol >= 0 && nGroupCol < 8)
                                    {
                                        graphics.FillRectangle(brGr[nGroupCol], rcGr);
                                    }
                                    else
                                    {
                                        graphics.FillRectangle(brGr0, rcGr);
                                    }
                                }
                                else
                                {
                                    graphics.FillRectangle(brGr0, rcGr);
                                }
                            }
                            m.Result = (IntPtr)Win32.CDRF_SKIPDEFAULT;
                            break;
                    }
                    // Returning here keeps base.WndProc from seeing the notification, so the
                    // Result set above is what the control receives.
                    return;
                }

            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }
}
