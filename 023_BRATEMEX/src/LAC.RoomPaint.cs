/*
 * Paints the room panel, but only when bRecalc is set: it draws the grid, then the room graph with
 * antialiasing. When bClipboard is set, the same grid and graph are also recorded into an enhanced
 * metafile created from the panel's device context. A border and axis labels are added to that
 * metafile, and it is then put on the clipboard. bClipboard is cleared afterwards, so the copy
 * happens on a single paint pass.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : Form, IDisposable
    {
        private void panelRoom_Paint(object sender, PaintEventArgs e)
        {
            if (!bRecalc)
            {
                return;
            }

            Graphics gr = e.Graphics;
            Graphics gr1 = null;
            DrawGrid(gr, _rw, _rh);
            // Saved here so the original smoothing mode can be restored at the end.
            SmoothingMode st = gr.SmoothingMode;
            gr.SmoothingMode = SmoothingMode.AntiAlias;
            if (bClipboard)
            {
                IntPtr ipr = e.Graphics.GetHdc();
                try
                {
                    // The panel's HDC is only the reference device for the metafile. If creation
                    // fails, the message is shown and painting stops.
                    mf = new Metafile(ipr, EmfType.EmfPlusDual);
                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message);
                    return;
                }
                e.Graphics.ReleaseHdc(ipr);

                gr1 = Graphics.FromImage(mf);
                DrawGrid(gr1, _rw, _rh);

                SmoothingMode stGr1 = gr1.SmoothingMode;
                gr1.SmoothingMode = SmoothingMode.AntiAlias;
                RoomGraph(gr1);
                gr1.SmoothingMode = stGr1;

                using (Pen pp = new Pen(Color.Black))
                {
                    // metaFile의 경계선 표시
                    pp.Width = .5f;
                    gr1.DrawRectangle(pp, 0, 0, panelRoom.Width, panelRoom.Height);
                }

                StringFormat sfX = new StringFormat();
                using (Font fnt = new Font("Arial", 8))
                {
                    // metaFile의 눈금점에 용 Y 좌표 출력
                    float yy = fnt.GetHeight(gr1) / 2 + 2;
                    sfX.Alignment = StringAlignment.Far;
                    // Y labels: tick i lies nYst*i*Yint pixels above the bottom edge and shows
                    // nYst*i+_yGrmin. For example, nYst 5, Yint 2 and i 3 give 30 px and the label
                    // 15+_yGrmin. The labels are right-aligned at x 0 and shifted by yy to centre
                    // them on the tick.
                    for (int i = 0; ; i++)
                    {
                        float yPos = nYst * i * Yint;
                        if (yPos > panelRoom.Height)
                        {
                            break;
                        }
                        else
                        {
                            gr1.DrawString((nYst * i + _yGrmin).ToString(), fnt, Brushes.Black, 0, panelRoom.Height - yPos - yy, sfX);
                        }
                    }

                    // metaFile의 눈금점에 용 X 좌표 출력
                    float yLabel = panelRoom.Height;
                    sfX.Alignment = StringAlignment.Center;
                    // X labels are centred under each tick along the bottom edge, stepping the
                    // same way, until past the panel width.
                    for (int i = 0; ; i++)
                    {
                        float xPos = nXst * i * Xint;
                        if (xPos > panelRoom.Width)
                        {
                            break;
                        }
                        else
                        {
                            gr1.DrawString((nXst * i + _xGrmin).ToString(), fnt, Brushes.Black, xPos, yLabel, sfX);
                        }
                    }
                }
            }

            RoomGraph(gr);
            if (bClipboard)
            {
                if (gr1 != null)
                {
                    gr1.Dispose();
                }

                // gr1 is disposed before this point, which completes the recording. Resetting
                // bClipboard keeps later repaints from copying again.
                ClipboardMetafileHelper.PutEnhMetafileOnClipboard(this.Handle, mf);
                bClipboard = false;
                mf.Dispose();
                mf = null;
            }
            gr.SmoothingMode = st;
        }
    }
}
