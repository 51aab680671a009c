/*
 * Draws a side view of a rectangular bottom frame onto a Graphics surface, with an optional offset
 * bar and its markers, and records some of the computed corner points on class fields. Every point
 * is first placed in a local frame measured from the bottom point of box Boxes[_nBoxNum - 1], then
 * rotated by the ApaCos/ApaSin pair, then mapped to screen pixels through _xminPl, _ymaxPl, K, X0
 * and Y0. Local lengths are written as constants divided by `scale`, so the unit setting in
 * _nUnits changes how large the frame is in world units. RiggingBot chooses whether a
 * forward-extended bar, a rearward-extended bar or no bar is drawn. The pen is created once and
 * disposed in the finally block, however the drawing ends.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BRATEMEX
{
	public partial class LAC : Form, IDisposable
	{
        /// <summary>
        /// K is the world-to-pixel factor and X0/Y0 the pixel offsets; the same three values go
        /// into every screen mapping below, so all parts stay aligned with whatever else is drawn
        /// with them.
        /// </summary>
        private void DrawBottomAFT_V25(Graphics gr, float K, float X0, float Y0)
        {
            float xtemp;
            float ytemp;
            PointF[] pts = new PointF[4];
            PointF[] ldrops = new PointF[6];
            float X0deg;
            float Y0deg;
            int i;
            // The pen is shared by all outlines and crosses below; diamonds use Brushes.Black, a
            // shared system brush, so only this pen has to be disposed.
            Pen p = new Pen(System.Drawing.Color.Black);
            try
            {
                p.Width = 2.0f;
                p.DashCap = DashCap.Flat;

                // Every local length below is divided by this value. With _nUnits == 2 the divisor
                // is also multiplied by M2Ft, so the same constants produce a smaller world size.
                float scale = 12.0f;
                if (_nUnits == 2) scale *= M2Ft;

                //	Вычисляем координаты нижней фермы
                float xA = Boxes[_nBoxNum - 1].X_bottom_of_box;	// X-координата центра нижнего подвеса короткой рамы
                // The index assumes _nBoxNum is 1-based; a value of 0 throws before anything is
                // drawn, and the finally block still disposes the pen.
                float yA = Boxes[_nBoxNum - 1].Y_bottom_of_box;	// Y-координата центра нижнего подвеса короткой рамы

                // Local axes: x grows toward the front of the frame and y grows upward, with y = 0
                // at the box point. The top edge lies 0.78 below it and the front edge 2.25 ahead
                // of it, in scaled units.
                float xFront = 2.25f / scale;
                float yTop = -0.78f / scale;

                // Rotates the local offset (x, y) by the frame angle and adds the anchor: x' =
                // x·cos + y·sin and y' = −x·sin + y·cos. With ApaCos = 1 and ApaSin = 0, the point
                // is simply (xA + 2.25/scale, yA − 0.78/scale).
                xtemp = xA + xFront * ApaCos + yTop * ApaSin;
                ytemp = yA - xFront * ApaSin + yTop * ApaCos;

                // Corners are kept in world units, before pixel mapping. The numbering is
                // front-top 1, front-bottom 2, rear-bottom 3, rear-top 4, which differs from the
                // order of pts.
                GroundFrameX1 = xtemp;
                GroundFrameY1 = ytemp;

                // The y axis is flipped here, (_ymaxPl − y), because world y grows upward while
                // screen y grows downward.
                pts[0] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                // The frame is 30 units long, so the rear edge sits at 2.25 − 30 = −27.75 in
                // scaled units.
                float xRear = xFront - 30.0f / scale;

                xtemp = xA + xRear * ApaCos + yTop * ApaSin;
                ytemp = yA - xRear * ApaSin + yTop * ApaCos;

                GroundFrameX4 = xtemp;
                GroundFrameY4 = ytemp;

                pts[1] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                // The frame is 4.19 units tall, so the bottom edge is at −0.78 − 4.19 = −4.97.
                float yBottom = yTop - 4.19f / scale;

                xtemp = xA + xRear * ApaCos + yBottom * ApaSin;
                ytemp = yA - xRear * ApaSin + yBottom * ApaCos;

                GroundFrameX3 = xtemp;
                GroundFrameY3 = ytemp;

                pts[2] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                xtemp = xA + xFront * ApaCos + yBottom * ApaSin;
                ytemp = yA - xFront * ApaSin + yBottom * ApaCos;

                GroundFrameX2 = xtemp;
                GroundFrameY2 = ytemp;

                pts[3] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                // DrawPolygon closes the outline itself, so the four corners need no repeated
                // first point.
                gr.DrawPolygon(p, pts);
                                
                //	Подготовка лидерных тросов

                X0deg = xRear + 0.5f / scale; Y0deg = yBottom;

                // Start of a U-shaped six-point polyline below the frame. It begins 0.5 inside the
                // rear edge and goes 2 units down. It then makes a 0.5 × 0.5 chamfer, runs 28
                // units along the bottom, chamfers back up and rises to the frame. The far leg
                // ends at xRear + 29.5 = xFront − 0.5, so the U is inset 0.5 at both ends.
                xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                ldrops[0] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                // Each coordinate step updates X0deg/Y0deg cumulatively, so reordering these steps
                // shifts every later point.
                Y0deg = Y0deg - 2.0f / scale;

                xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                ldrops[1] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                // `ch` is the chamfer size. It is reused by the offset-bar loops further down.
                float ch = 0.5f / scale;
                X0deg = X0deg + ch; Y0deg = Y0deg - ch;
                // yLow = yBottom − 2.5 is the lowest level of the U. The offset-bar loop is drawn
                // down to this same level.
                float yLow = Y0deg;

                xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                ldrops[2] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                // 0.5 + 0.5 + 28 + 0.5 brings the far leg to xRear + 29.5.
                X0deg = X0deg + 28.0f / scale;

                xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                ldrops[3] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                X0deg = X0deg + ch; Y0deg = Y0deg + ch;

                xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                ldrops[4] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                // The final point goes back up to the frame bottom, so the U is open at the top;
                // DrawLines does not close it.
                Y0deg = yBottom;

                xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                ldrops[5] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                gr.DrawLines(p, ldrops);
                                
                //  Подготовка траверс

                X0deg = xFront - 2.0f / scale; Y0deg = yBottom - 1.12f / scale;
                // Nine diamonds, spaced 3.25 apart and moving rearward, start 2 units behind the
                // front edge. The last one lands at xFront − 2 − 8·3.25 = xFront − 28 = xRear + 2,
                // so the row is symmetric inside the frame. They sit 1.12 below the bottom edge,
                // which is inside the U.
                float step = 3.25f / scale;

                for (i = 0; i < 9; i++)
                {
                    xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                    ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                    float xt1 = (xtemp - _xminPl) * K + X0;
                    float yt1 = (_ymaxPl - ytemp) * K + Y0;

                    PointF[] ptp = new PointF[4];

                    // Diamond corners are offset by a fixed 3 pixels in screen space, not by K, so
                    // the markers keep the same size at any zoom.
                    ptp[0] = new PointF(xt1, yt1 + 3.0f);
                    ptp[1] = new PointF(xt1 + 3.0f, yt1);
                    ptp[2] = new PointF(xt1, yt1 - 3.0f);
                    ptp[3] = new PointF(xt1 - 3.0f, yt1);

                    gr.FillPolygon(Brushes.Black, ptp);

                    X0deg = X0deg - step;
                }

                //  Подготовка внешней траверсы смещения фермы назад

                if ((RiggingBot == Rigging.VTX_V25_AF_EXT_FRONT) || (RiggingBot == Rigging.VTX_V25_AF_2_EXT_FRONT))
                {
                    // Bar length from _extBarPos: 1 gives 18, 3 gives 18 − 5 = 13, and 6 gives 5.5
                    // (before dividing by scale). A higher position gives a shorter bar.
                    float Bb = (18.0f - (_extBarPos - 1) * 2.5f) / scale;
                    // The bar spans from 3.94 to 0.44 below the top edge. Both levels are inside
                    // the frame's 4.19 height.
                    float yBar1 = yTop - 3.94f / scale;
                    float yBar2 = yTop - 0.44f / scale;

                    xtemp = xA + xFront * ApaCos + yBar1 * ApaSin;
                    ytemp = yA - xFront * ApaSin + yBar1 * ApaCos;

                    pts[0] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    // This branch extends the bar forward, beyond the front edge.
                    float xBar = xFront + Bb;

                    xtemp = xA + xBar * ApaCos + yBar1 * ApaSin;
                    ytemp = yA - xBar * ApaSin + yBar1 * ApaCos;

                    pts[1] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    xtemp = xA + xBar * ApaCos + yBar2 * ApaSin;
                    ytemp = yA - xBar * ApaSin + yBar2 * ApaCos;

                    pts[2] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    xtemp = xA + xFront * ApaCos + yBar2 * ApaSin;
                    ytemp = yA - xFront * ApaSin + yBar2 * ApaCos;

                    pts[3] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    // The three-sided bracket is drawn open on the frame side with DrawLines, so
                    // no line is drawn along the front edge itself.
                    gr.DrawLines(p, pts);

                    // pts is replaced by an eight-point array for the loop below. The earlier four
                    // points have already been drawn.
                    pts = new PointF[8];

                    float rp = 2.5f / scale;
                    float xp = 3.5f / scale;

                    // Eight-point loop with 0.5 chamfers at each turn. It starts 2.5 back from the
                    // bar end at the lower bar level and drops to yLow + ch. It runs forward to
                    // 3.5 past the bar end, then rises to the upper bar level. It finishes at the
                    // bar's upper corner.
                    X0deg = xBar - rp; Y0deg = yBar1;

                    xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                    ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                    pts[0] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    // Y0deg stays at yLow + ch until pts[5], so pts[4] reuses it for the matching
                    // chamfer on the far side.
                    Y0deg = yLow + ch;

                    xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                    ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                    pts[1] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    X0deg = X0deg + ch;

                    xtemp = xA + X0deg * ApaCos + yLow * ApaSin;
                    ytemp = yA - X0deg * ApaSin + yLow * ApaCos;

                    pts[2] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    // xp is measured from xBar, so the loop reaches 3.5 beyond the bar end no
                    // matter how long the bar is.
                    X0deg = xBar + xp - ch;

                    xtemp = xA + X0deg * ApaCos + yLow * ApaSin;
                    ytemp = yA - X0deg * ApaSin + yLow * ApaCos;

                    pts[3] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    X0deg = X0deg + ch;

                    xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                    ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                    pts[4] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    Y0deg = yBar2 - ch;

                    xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                    ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                    pts[5] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    X0deg = X0deg - ch;

                    xtemp = xA + X0deg * ApaCos + yBar2 * ApaSin;
                    ytemp = yA - X0deg * ApaSin + yBar2 * ApaCos;

                    pts[6] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    xtemp = xA + xBar * ApaCos + yBar2 * ApaSin;
                    ytemp = yA - xBar * ApaSin + yBar2 * ApaCos;

                    pts[7] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    gr.DrawLines(p, pts);

                    // Two diamonds sit 5 units below the upper bar level, at xBar + 2 and xBar −
                    // 0.5. yBar2 − 5 = yTop − 5.44 lies between the frame bottom and yLow.
                    X0deg = xBar + 2.0f / scale; Y0deg = yBar2 - 5.0f / scale;

                    xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                    ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                    float xt2 = (xtemp - _xminPl) * K + X0;
                    float yt2 = (_ymaxPl - ytemp) * K + Y0;

                    PointF[] ptp1 = new PointF[4];

                    ptp1[0] = new PointF(xt2, yt2 + 3.0f);
                    ptp1[1] = new PointF(xt2 + 3.0f, yt2);
                    ptp1[2] = new PointF(xt2, yt2 - 3.0f);
                    ptp1[3] = new PointF(xt2 - 3.0f, yt2);

                    gr.FillPolygon(Brushes.Black, ptp1);

                    // Y0deg is kept from the previous diamond, so both diamonds share one level.
                    X0deg = xBar - 0.5f / scale;

                    xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                    ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                    xt2 = (xtemp - _xminPl) * K + X0;
                    yt2 = (_ymaxPl - ytemp) * K + Y0;

                    PointF[] ptp2 = new PointF[4];

                    ptp2[0] = new PointF(xt2, yt2 + 3.0f);
                    ptp2[1] = new PointF(xt2 + 3.0f, yt2);
                    ptp2[2] = new PointF(xt2, yt2 - 3.0f);
                    ptp2[3] = new PointF(xt2 - 3.0f, yt2);

                    gr.FillPolygon(Brushes.Black, ptp2);

                    // Two fixed crosses sit 2 units above the frame bottom, at 1.25 and 11.25
                    // behind the front edge. Their arms are ±2 pixels in screen space.
                    Y0deg = yBottom + 2.0f / scale; X0deg = xFront - 1.25f / scale;

                    xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                    ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                    float xt1a = (xtemp - _xminPl) * K + X0;
                    float yt1a = (_ymaxPl - ytemp) * K + Y0;

                    gr.DrawLine(p, xt1a, yt1a - 2.0f, xt1a, yt1a + 2.0f);
                    gr.DrawLine(p, xt1a - 2.0f, yt1a, xt1a + 2.0f, yt1a);

                    // Y0deg is still yBottom + 2 here, and the extra crosses below use it as well.
                    X0deg = xFront - 11.25f / scale;

                    xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                    ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                    xt1a = (xtemp - _xminPl) * K + X0;
                    yt1a = (_ymaxPl - ytemp) * K + Y0;

                    gr.DrawLine(p, xt1a, yt1a - 2.0f, xt1a, yt1a + 2.0f);
                    gr.DrawLine(p, xt1a - 2.0f, yt1a, xt1a + 2.0f, yt1a);

                    // Дополнительные внешние траверсы смещения фермы назад

                    if (_extBarPos < 6)
                    {
                        // Extra crosses start 6.75 behind the bar end and step 2.5 toward the
                        // frame. Start = xFront + 11.25 − (e − 1)·2.5 and count = 6 − e, so the
                        // last cross always lands at xFront + 1.25. Example: e = 3 gives crosses
                        // at 6.25, 3.75 and 1.25. These mirror the fixed crosses at −1.25 and
                        // −11.25.
                        X0deg = xBar - 6.75f / scale;

                        // _extBarPos of 6 or more skips this block, so no extra crosses are drawn.
                        int nBarPos = 6 - _extBarPos;

                        for (i = 0; i < nBarPos; i++)
                        {
                            xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                            ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                            float xt4 = (xtemp - _xminPl) * K + X0;
                            float yt4 = (_ymaxPl - ytemp) * K + Y0;

                            gr.DrawLine(p, xt4, yt4 - 2.0f, xt4, yt4 + 2.0f);
                            gr.DrawLine(p, xt4 - 2.0f, yt4, xt4 + 2.0f, yt4);

                            X0deg = X0deg - 2.5f / scale;
                        }
                    }
                }

                //  Подготовка внешней траверсы смещения фермы вперед

                else if ((RiggingBot == Rigging.VTX_V25_AF_EXT_REAR) || (RiggingBot == Rigging.VTX_V25_AF_2_EXT_REAR))
                {
                    // Mirror of the forward branch: the same bar length formula and levels,
                    // measured from the rear edge and extending rearward.
                    float Bb = (18.0f - (_extBarPos - 1) * 2.5f) / scale;
                    float yBar1 = yTop - 3.94f / scale;
                    float yBar2 = yTop - 0.44f / scale;

                    xtemp = xA + xRear * ApaCos + yBar1 * ApaSin;
                    ytemp = yA - xRear * ApaSin + yBar1 * ApaCos;

                    pts[0] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    // xBar lies behind the rear edge, so every offset below flips sign compared
                    // with the forward branch.
                    float xBar = xRear - Bb;

                    xtemp = xA + xBar * ApaCos + yBar1 * ApaSin;
                    ytemp = yA - xBar * ApaSin + yBar1 * ApaCos;

                    pts[1] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    xtemp = xA + xBar * ApaCos + yBar2 * ApaSin;
                    ytemp = yA - xBar * ApaSin + yBar2 * ApaCos;

                    pts[2] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    xtemp = xA + xRear * ApaCos + yBar2 * ApaSin;
                    ytemp = yA - xRear * ApaSin + yBar2 * ApaCos;

                    pts[3] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    gr.DrawLines(p, pts);

                    pts = new PointF[8];

                    float rp = 2.5f / scale;
                    float xp = 3.5f / scale;

                    // The loop starts 2.5 toward the frame from the bar end and reaches 3.5 beyond
                    // it in the rearward direction.
                    X0deg = xBar + rp; Y0deg = yBar1;

                    xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                    ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                    pts[0] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    Y0deg = yLow + ch;

                    xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                    ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                    pts[1] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    X0deg = X0deg - ch;

                    xtemp = xA + X0deg * ApaCos + yLow * ApaSin;
                    ytemp = yA - X0deg * ApaSin + yLow * ApaCos;

                    pts[2] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    // xp is subtracted here because "beyond the bar" now means further rearward.
                    X0deg = xBar - xp + ch;

                    xtemp = xA + X0deg * ApaCos + yLow * ApaSin;
                    ytemp = yA - X0deg * ApaSin + yLow * ApaCos;

                    pts[3] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    X0deg = X0deg - ch;

                    xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                    ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                    pts[4] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    Y0deg = yBar2 - ch;

                    xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                    ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                    pts[5] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    X0deg = X0deg + ch;

                    xtemp = xA + X0deg * ApaCos + yBar2 * ApaSin;
                    ytemp = yA - X0deg * ApaSin + yBar2 * ApaCos;

                    pts[6] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    xtemp = xA + xBar * ApaCos + yBar2 * ApaSin;
                    ytemp = yA - xBar * ApaSin + yBar2 * ApaCos;

                    pts[7] = new PointF((xtemp - _xminPl) * K + X0, (_ymaxPl - ytemp) * K + Y0);

                    gr.DrawLines(p, pts);

                    // Diamonds at xBar − 2 and xBar + 0.5, mirroring xBar + 2 and xBar − 0.5 in
                    // the forward branch.
                    X0deg = xBar - 2.0f / scale; Y0deg = yBar2 - 5.0f / scale;

                    xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                    ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                    float xt2 = (xtemp - _xminPl) * K + X0;
                    float yt2 = (_ymaxPl - ytemp) * K + Y0;

                    // Only this rearward branch records diamond positions, in world units, in
                    // THX/THY slots 10 and 9. The forward branch leaves those slots untouched.
                    THX[10] = xtemp;
                    THY[10] = ytemp;

                    PointF[] ptp1 = new PointF[4];

                    ptp1[0] = new PointF(xt2, yt2 + 3.0f);
                    ptp1[1] = new PointF(xt2 + 3.0f, yt2);
                    ptp1[2] = new PointF(xt2, yt2 - 3.0f);
                    ptp1[3] = new PointF(xt2 - 3.0f, yt2);

                    gr.FillPolygon(Brushes.Black, ptp1);

                    X0deg = xBar + 0.5f / scale;

                    xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                    ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                    xt2 = (xtemp - _xminPl) * K + X0;
                    yt2 = (_ymaxPl - ytemp) * K + Y0;

                    THX[9] = xtemp;
                    THY[9] = ytemp;

                    PointF[] ptp2 = new PointF[4];

                    ptp2[0] = new PointF(xt2, yt2 + 3.0f);
                    ptp2[1] = new PointF(xt2 + 3.0f, yt2);
                    ptp2[2] = new PointF(xt2, yt2 - 3.0f);
                    ptp2[3] = new PointF(xt2 - 3.0f, yt2);

                    gr.FillPolygon(Brushes.Black, ptp2);

                    // Fixed crosses at 1.25 and 11.25 ahead of the rear edge, 2 above the frame
                    // bottom.
                    Y0deg = yBottom + 2.0f / scale; X0deg = xRear + 1.25f / scale;

                    xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                    ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                    float xt1a = (xtemp - _xminPl) * K + X0;
                    float yt1a = (_ymaxPl - ytemp) * K + Y0;

                    gr.DrawLine(p, xt1a, yt1a - 2.0f, xt1a, yt1a + 2.0f);
                    gr.DrawLine(p, xt1a - 2.0f, yt1a, xt1a + 2.0f, yt1a);

                    X0deg = xRear + 11.25f / scale;

                    xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                    ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                    xt1a = (xtemp - _xminPl) * K + X0;
                    yt1a = (_ymaxPl - ytemp) * K + Y0;

                    gr.DrawLine(p, xt1a, yt1a - 2.0f, xt1a, yt1a + 2.0f);
                    gr.DrawLine(p, xt1a - 2.0f, yt1a, xt1a + 2.0f, yt1a);

                    // Дополнительные внешние траверсы смещения фермы вперед

                    if (_extBarPos < 6)
                    {
                        // Start = xRear − 11.25 + (e − 1)·2.5, stepping +2.5 toward the frame.
                        // With count 6 − e, the last cross always lands at xRear − 1.25.
                        X0deg = xBar + 6.75f / scale;

                        int nBarPos = 6 - _extBarPos;

                        for (i = 0; i < nBarPos; i++)
                        {
                            xtemp = xA + X0deg * ApaCos + Y0deg * ApaSin;
                            ytemp = yA - X0deg * ApaSin + Y0deg * ApaCos;

                            float xt4 = (xtemp - _xminPl) * K + X0;
                            float yt4 = (_ymaxPl - ytemp) * K + Y0;

                            gr.DrawLine(p, xt4, yt4 - 2.0f, xt4, yt4 + 2.0f);
                            gr.DrawLine(p, xt4 - 2.0f, yt4, xt4 + 2.0f, yt4);

                            X0deg = X0deg + 2.5f / scale;
                        }
                    }
                }
            }
            finally
            {
                // The finally block disposes the pen even if indexing Boxes or any draw call
                // throws.
                if (p != null)
                {
                    p.Dispose();
                }
            }
        }
	}
}
