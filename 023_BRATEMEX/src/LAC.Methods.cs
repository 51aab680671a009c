using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC
    {
        /// <summary>Box codes of old (pre-BoxTypes) project files, read by ConvertData.</summary>
        private enum dataTM
        {
            None, Box_8_DA5, Box_8_DA10, Box_8_DA20, Box_12_DA5, Box_12_DA10, Box_12_DA20,
            Box_8_DF5, Box_8_DF10, Box_8_DF20, Box_12_DF5, Box_12_DF10, Box_12_DF20,
            Box_15_DF5, Box_15_DF10, Box_15_DF20, Box_18_DF5, Box_18_DF10, Box_18_DF20,
            Box_8, Box_8_A, Box_12, Box_8_DF, Box_12_DF, Box_15, Box_Bass12_DF, Box_Bass12_DF_A, Box_Bass15_DF, Box_Bass18, Box_V8
        }

        // The acoustic engine (LACprima) is loaded at run time.
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>Room point (feet, or metres) to panelRoom pixels; y up.</summary>
        private PointF RoomToPanel(float x, float y) =>
            new PointF((x - _xGrmin) * Xint, panelRoom.Height - (y - _yGrmin) * Yint);

        /// <summary>
        /// The room plan background: the room colour and grid lines nXst / nYst apart over the
        /// RW x RH plan, labelled with their distances.
        /// </summary>
        private void DrawGrid(Graphics gr, float RW, float RH)
        {
            gr.Clear(Color.FromArgb(_panRoomR, panRoomG, _panRoomB));
            using (Pen pen = new Pen(Color.FromArgb(panRoomGridR, panRoomGridG, panRoomGridB)))
            using (Font font = new Font("Arial", 7f))
            {
                for (int i = 0; nYst > 0 && nYst * i <= RH; i++)
                {
                    PointF a = RoomToPanel(_xGrmin, _yGrmin + nYst * i), b = RoomToPanel(_xGrmin + RW, _yGrmin + nYst * i);
                    gr.DrawLine(pen, a, b);
                    gr.DrawString((_yGrmin + nYst * i).ToString("F0"), font, Brushes.Gray, a.X + 1, a.Y - 11);
                }
                for (int i = 0; nXst > 0 && nXst * i <= RW; i++)
                {
                    PointF a = RoomToPanel(_xGrmin + nXst * i, _yGrmin), b = RoomToPanel(_xGrmin + nXst * i, _yGrmin + RH);
                    gr.DrawLine(pen, a, b);
                    if (i > 0) gr.DrawString((_xGrmin + nXst * i).ToString("F0"), font, Brushes.Gray, a.X + 1, a.Y - 11);
                }
            }
        }

        /// <summary>
        /// Aiming rays: from the front centre of each box along its absolute angle (the array angle
        /// SA1 less, then each splay angle with the box orientation) to the edge of the plan. The
        /// selected ray (_nRayNum) is solid, the others dashed.
        /// </summary>
        private void DrawRays(Graphics gr)
        {
            float ang = 0f;
            for (int i = 0; i < _nBoxNum; i++)
            {
                float k = UnitsFeet ? 1f : M2Ft;
                float x1 = _boxTopX[i] * k, y1 = _boxTopY[i] * k, x2 = _boxBottomX[i] * k, y2 = _boxBottomY[i] * k;
                if (i == 0) ang -= SA1;
                else ang += _bdat.bOrientation[i] ? SA_deg[i] : -SA_deg[i];
                double a = ang / _data.RadDeg;
                float ox = (_bBoxes || bBoxesBot) ? _mXb * k : _horDist, oy = (_bBoxes || bBoxesBot) ? _mYb * k : _verDist;
                float px = ox + (x1 + x2) / 2f, py = oy + (y1 + y2) / 2f;
                float dx = (float)Math.Cos(a), dy = -(float)Math.Sin(a);
                // distance to the plan's edge along the ray
                float t = float.MaxValue;
                if (dx > 1e-6f) t = Math.Min(t, (_xGrmin + _rw - px) / dx);
                if (dx < -1e-6f) t = Math.Min(t, (_xGrmin - px) / dx);
                if (dy > 1e-6f) t = Math.Min(t, (_yGrmin + _rh - py) / dy);
                if (dy < -1e-6f) t = Math.Min(t, (_yGrmin - py) / dy);
                if (t == float.MaxValue || t <= 0) continue;
                using (Pen pen = new Pen(Color.FromArgb(51, 51, 51), i == _nRayNum ? 1.5f : 1f))
                {
                    if (i != _nRayNum) pen.DashStyle = IsTopBox(_dataTM[i]) ? DashStyle.Dash : DashStyle.DashDot;
                    gr.DrawLine(pen, RoomToPanel(px, py), RoomToPanel(px + t * dx, py + t * dy));
                }
            }
        }

        /// <summary>
        /// The OpenGL view of the room: grid, isobars and rays in plan coordinates (x along the
        /// floor, z up), drawn into the control's context and shown by swapping buffers.
        /// </summary>
        private void GLwin_Draw(object sender, PaintEventArgs e)
        {
            GL.glViewport(0, 0, GLwin.Width, GLwin.Height);
            GL.glClearColor(_panRoomR / 255f, panRoomG / 255f, _panRoomB / 255f, 1f);
            GL.glClear(GL.AttribMask.GL_COLOR_BUFFER_BIT);
            GL.glMatrixMode(GL.GL_PROJECTION);
            GL.glLoadIdentity();
            GL.glOrtho(0, _rw, 0, _rh, -1, 1);
            GL.glMatrixMode(GL.GL_MODELVIEW);
            GL.glLoadIdentity();
            GL.glRotatef(GLwin.AngleX, 1f, 0f, 0f);
            DrawGridGL(_rw, _rh);
            if (rbISO.Checked) DrawIsoGL();
            if (cbRays.Checked) DrawRaysGL();
            GL.glFlush();
            GL.SwapBuffers(GLwin.hDC);
        }

        /// <summary>
        /// A VTX top box chosen in a cluster that holds the other generation of the same model
        /// (V25 / V25-II, V25-CS / V25-II-CS) cannot stay mixed: ask to replace them. A V20 takes
        /// the boxes below it along (AskReplaceV20).
        /// </summary>
        private void WarningVTX(int n, BoxTypes bt)
        {
            if (bt == BoxTypes.VTX_V20 && dataTMprev[n] != BoxTypes.VTX_V20)
            {
                AskReplaceV20(n, bt);
                return;
            }
            BoxTypes other = bt == BoxTypes.VTX_V25 ? BoxTypes.VTX_V25_II
                : bt == BoxTypes.VTX_V25_II ? BoxTypes.VTX_V25
                : bt == BoxTypes.VTX_V25_CS ? BoxTypes.VTX_V25_II_CS
                : bt == BoxTypes.VTX_V25_II_CS ? BoxTypes.VTX_V25_CS : BoxTypes.None;
            if (other == BoxTypes.None) return;
            for (int i = 0; i < _nBoxNum; i++)
            {
                if (i != n && _dataTM[i] == other)
                {
                    AskBoxReplace(n, GetStrType(bt), GetStrType(other), bt, bt, other);
                    return;
                }
            }
        }
    }
}
