/*
 * Draws one rigging outline onto a Graphics surface: a 20 by 4 bar with a raised profile along its
 * top and a row of eleven diamond markers. For the front or rear extension riggings it also draws
 * an extension bracket, the extension's own profile, extra diamonds and small cross marks. Every
 * point is first built in a local frame whose dimensions are divided by barStart. It is then
 * rotated using _apa1Sin and _apa1Cos, shifted by _xminPl and _ymaxPl, scaled by k and offset by
 * (x0, y0) into pixels, with the vertical axis flipped. Rotated, unscaled diamond positions are
 * written into THX/THY, and the rear branch also fills Xpb_eb/Ypb_eb before calling Recalculate.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        /// <summary>
        /// Horizontal offset subtracted from every rotated point before scaling, so a rotated
        /// coordinate equal to _xminPl lands exactly at screen x0.
        /// </summary>
        private float _xminPl;
        /// <summary>
        /// Bar length in local units before division by barStart; the rectangle, the profile and
        /// the marker row are all laid out to fit inside this length.
        /// </summary>
        private const float Fmin = 20.0f;
        /// <summary>
        /// Rotated, unscaled position of the lowest rear-extension diamond, written only in the
        /// rear-extension branch just before Recalculate is called.
        /// </summary>
        float Xpb_eb;
        float Ypb_eb;
        /// <summary>
        /// Sine and cosine of the rotation applied to each local point as vb = x·cos + y·sin, hb =
        /// −x·sin + y·cos; if both are still zero, every point collapses onto a single screen spot.
        /// </summary>
        private float _apa1Sin;
        private float _apa1Cos;
    


        /// <summary>
        /// k is pixels per rotated unit and (x0, y0) is the screen offset. Points are produced by
        /// stepping local x and y in sequence, so the order of the assignments matters: later
        /// shapes reuse xStart, xtmp, yBar and yTmp, which are captured along the way.
        /// </summary>
        private void DrawTopAFT_V20_N(Graphics gr, float k, float x0, float y0)
        {
            // pl is reallocated and reused for several outlines; ppl holds the six-point raised
            // profile of the main bar.
            PointF[] pl = new PointF[4];
            PointF[] ppl = new PointF[6];
            // The pen is disposed at the end of this block; Brushes.Black is a shared stock brush
            // and is not disposed.
            using (var p = new Pen(Color.Black))
            {
                p.Width = 2.0f;
                p.DashCap = DashCap.Flat;

                // Every local dimension is divided by barStart; when _nUnits is 2 the divisor is
                // multiplied by M2Ft, so the same literal dimensions come out at a different size.
                float barStart = 12.0f;
                if (_nUnits == 2)
                {
                    barStart *= M2Ft;
                }
                // The bar's lower-right corner sits at (0.39, 0.39) before division; with barStart
                // 12, both coordinates become 0.0325.
                float x = 0.39f / barStart;
                float y = 0.39f / barStart;
                float xStart = x;
                float yStart = y;

                // Rotate the local point into the plot frame; the same pair of lines repeats for
                // every point below.
                float vb = x * _apa1Cos + y * _apa1Sin;
                float hb = -x * _apa1Sin + y * _apa1Cos;

                // Map to pixels: shift by _xminPl and _ymaxPl, scale by k, then offset by (x0,
                // y0). hb is subtracted from _ymaxPl because screen y grows downward.
                pl[0] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                // Step left by the full bar length Fmin to reach the left end. xtmp keeps this
                // left-end x for the profile, the rear extension and the position-5 bracket of the
                // front branch.
                x -= Fmin / barStart;
                y = yStart;

                vb = x * _apa1Cos + y * _apa1Sin;
                hb = -x * _apa1Sin + y * _apa1Cos;

                pl[1] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                float xtmp = x;
                // The bar is 4 units tall, so the rectangle is 20 by 4 before division by
                // barStart.
                y += 4.0f / barStart;
                
                vb = xtmp * _apa1Cos + y * _apa1Sin;
                hb = -xtmp * _apa1Sin + y * _apa1Cos;

                pl[2] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                x = 0.39f / barStart;
                y += 0.0f;
                vb = x * _apa1Cos + y * _apa1Sin;
                hb = -x * _apa1Sin + y * _apa1Cos;

                pl[3] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                // DrawPolygon closes the outline back to pl[0], so only the four corners are
                // needed.
                gr.DrawPolygon(p, pl);

                // yBar is the top edge of the rectangle; the profile stands on it, and the marker
                // rows are placed relative to it.
                float yBar = y;
                // The profile starts 0.25 in from the left end, rises 1.75, chamfers 0.5
                // diagonally, runs 18.5, chamfers back and drops to yBar. Since 0.25 + 0.5 + 18.5
                // + 0.5 = 19.75, it also ends 0.25 short of the right end.
                x = xtmp + (0.25f / barStart);
                y = y - 0.0f;
                vb = x * _apa1Cos + y * _apa1Sin;
                hb = -x * _apa1Sin + y * _apa1Cos;

                ppl[0] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                y += 1.75f / barStart;
                vb = x * _apa1Cos + y * _apa1Sin;
                hb = -x * _apa1Sin + y * _apa1Cos;

                ppl[1] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                x += 0.5f / barStart;
                y += 0.5f / barStart;
                // yTmp records the profile's top at yBar + 2.25; both extension profiles reuse it
                // as their own top.
                float yTmp = y;
                vb = x * _apa1Cos + y * _apa1Sin;
                hb = -x * _apa1Sin + y * _apa1Cos;

                ppl[2] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                x += 18.5f / barStart;
                vb = x * _apa1Cos + y * _apa1Sin;
                hb = -x * _apa1Sin + y * _apa1Cos;

                ppl[3] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                x += 0.5f / barStart;
                y -= 0.5f / barStart;

                vb = x * _apa1Cos + y * _apa1Sin;
                hb = -x * _apa1Sin + y * _apa1Cos;
                ppl[4] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                y = yBar;
                vb = x * _apa1Cos + y * _apa1Sin;
                hb = -x * _apa1Sin + y * _apa1Cos;
                ppl[5] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                // DrawLines leaves the profile open along the bar edge, unlike the closed
                // rectangle.
                gr.DrawLines(p, ppl);


                // Eleven diamonds sit at half the profile height (1.125 of 2.25). They start 1.56
                // left of the right end and step 1.688 each, so the last lands at 1.56 + 10 ×
                // 1.688 = 18.44, which is again 1.56 from the left end.
                x = xStart - 1.56f / barStart;
                y = yBar + 1.125f / barStart;
                float dy = 1.688f / barStart;

                for (var i = 0; i < 11; i++)
                {
                    vb = x * _apa1Cos + y * _apa1Sin;
                    hb = -x * _apa1Sin + y * _apa1Cos;

                    float xx = (vb - _xminPl) * k + x0;
                    float yy = (_ymaxPl - hb) * k + y0;

                    // Entries 0 to 10 receive the rotated but unscaled position, not pixel
                    // coordinates.
                    THX[i] = vb;
                    THY[i] = hb;

                    // Diamond with a 3-pixel half-diagonal in screen space, so its size stays the
                    // same whatever k is.
                    PointF[] pp = new PointF[] {
                        new PointF(xx, yy + 3),
                        new PointF(xx + 3, yy),
                        new PointF(xx, yy - 3),
                        new PointF(xx - 3, yy)
                    };

                    gr.FillPolygon(Brushes.Black, pp);
                    // x decreases on each pass, so the markers run from the right end toward the
                    // left.
                    x -= dy;
                }

                // Front extension: attached beyond the right end of the bar, toward positive local
                // x.
                if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
                {
                    pl = new PointF[4];

                    // The extension length shrinks by 3 for each step of _extBarPos: position 1
                    // gives 15.88 and position 5 gives 3.88.
                    float w = (15.88f - (_extBarPos - 1) * 3.0f) / barStart;
                    // The bracket spans from 0.25 to 3.75 above the bar's lower edge, inside the
                    // 4-unit bar height.
                    float yt = yStart + 3.75f / barStart;
                    float yt1 = yStart + 0.25f / barStart;

                    vb = xStart * _apa1Cos + yt * _apa1Sin;
                    hb = -xStart * _apa1Sin + yt * _apa1Cos;

                    pl[0] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    float xt = xStart + w;

                    vb = xt * _apa1Cos + yt * _apa1Sin;
                    hb = -xt * _apa1Sin + yt * _apa1Cos;

                    pl[1] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    vb = xt * _apa1Cos + yt1 * _apa1Sin;
                    hb = -xt * _apa1Sin + yt1 * _apa1Cos;

                    pl[2] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    vb = xStart * _apa1Cos + yt1 * _apa1Sin;
                    hb = -xStart * _apa1Sin + yt1 * _apa1Cos;
                    pl[3] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    // Open three-sided bracket running from the right end out to xt and back; the
                    // side against the bar is not drawn.
                    gr.DrawLines(p, pl);

                    // At position 5 a second 3-unit bracket is drawn off the left end, with a
                    // cross 1 unit in from its outer edge, midway between yt and yt1.
                    if (_extBarPos == 5)
                    {
                        vb = xtmp * _apa1Cos + yt * _apa1Sin;
                        hb = -xtmp * _apa1Sin + yt * _apa1Cos;

                        pl[0] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                        float xtt = xtmp - (3.0f / barStart);

                        vb = xtt * _apa1Cos + yt * _apa1Sin;
                        hb = -xtt * _apa1Sin + yt * _apa1Cos;

                        pl[1] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                        vb = xtt * _apa1Cos + yt1 * _apa1Sin;
                        hb = -xtt * _apa1Sin + yt1 * _apa1Cos;

                        pl[2] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                        vb = xtmp * _apa1Cos + yt1 * _apa1Sin;
                        hb = -xtmp * _apa1Sin + yt1 * _apa1Cos;
                        pl[3] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                        gr.DrawLines(p, pl);

                        x = xtt + 1.0f / barStart;
                        y = (yt + yt1) / 2.0f;


                        vb = x * _apa1Cos + y * _apa1Sin;
                        hb = -x * _apa1Sin + y * _apa1Cos;
     
                        float v = (vb - _xminPl) * k + x0;
                        float h = (_ymaxPl - hb) * k + y0;

                        // Cross with 2-pixel arms, fixed in screen size like the diamonds.
                        gr.DrawLine(p, v, h - 2, v, h + 2);
                        gr.DrawLine(p, v - 2, h, v + 2, h);
                    }



                    // Eight-point open profile on the extension. It starts 3.51 inside xt, rises
                    // from yt to 0.5 below yTmp and chamfers up to yTmp. It then runs to 3.25 past
                    // xt, chamfers down, drops to 0.5 above yt1, and chamfers back to yt1 before
                    // ending at xt.
                    pl = new PointF[8];
                    float dx = 3.51f / barStart;
                    float dx_b = 3.25f / barStart;

                    float xxx = xt - dx;

                    vb = xxx * _apa1Cos + yt * _apa1Sin;
                    hb = -xxx * _apa1Sin + yt * _apa1Cos;

                    pl[0] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    float yyy = yTmp - 0.5f / barStart;

                    vb = xxx * _apa1Cos + yyy * _apa1Sin;
                    hb = -xxx * _apa1Sin + yyy * _apa1Cos;

                    pl[1] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    float xxxx = xxx + 0.5f / barStart;

                    vb = xxxx * _apa1Cos + yTmp * _apa1Sin;
                    hb = -xxxx * _apa1Sin + yTmp * _apa1Cos;

                    pl[2] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    xxxx = xt + dx_b - 0.5f / barStart;

                    vb = xxxx * _apa1Cos + yTmp * _apa1Sin;
                    hb = -xxxx * _apa1Sin + yTmp * _apa1Cos;

                    pl[3] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    float xxxxx = xxxx + 0.5f / barStart;

                    vb = xxxxx * _apa1Cos + yyy * _apa1Sin;
                    hb = -xxxxx * _apa1Sin + yyy * _apa1Cos;

                    pl[4] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);


                    yyy = yt1 + 0.5f / barStart;

                    vb = xxxxx * _apa1Cos + yyy * _apa1Sin;
                    hb = -xxxxx * _apa1Sin + yyy * _apa1Cos;

                    pl[5] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    xxxxx = xxxxx - 0.5f / barStart;

                    vb = xxxxx * _apa1Cos + yt1 * _apa1Sin;
                    hb = -xxxxx * _apa1Sin + yt1 * _apa1Cos;

                    pl[6] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    vb = xt * _apa1Cos + yt1 * _apa1Sin;
                    hb = -xt * _apa1Sin + yt1 * _apa1Cos;

                    pl[7] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);
                    

                    gr.DrawLines(p, pl);




                    // Three diamonds 2 units apart at 5 above yt1, at xt − 2.13, − 0.13 and +
                    // 1.87. Their positions overwrite the THX/THY entries 0 to 2 that the row loop
                    // filled.
                    x = xt - 2.13f / barStart;
                    y = yt1 + 5f / barStart;


                    vb = x * _apa1Cos + y * _apa1Sin;
                    hb = -x * _apa1Sin + y * _apa1Cos;


                    float xt1 = (vb - _xminPl) * k + x0;
                    float yt1x = (_ymaxPl - hb) * k + y0;

                    THX[0] = vb;
                    THY[0] = hb;

                    PointF[] p3 = new PointF[] {
                        new PointF(xt1, yt1x + 3),
                        new PointF(xt1 + 3, yt1x),
                        new PointF(xt1, yt1x - 3),
                        new PointF(xt1 - 3, yt1x)
                    };

                    gr.FillPolygon(Brushes.Black, p3);

                    x += 2.0f / barStart;


                    vb = x * _apa1Cos + y * _apa1Sin;
                    hb = -x * _apa1Sin + y * _apa1Cos;


                    float xt3 = (vb - _xminPl) * k + x0;
                    float ytt2x = (_ymaxPl - hb) * k + y0;

                    THX[1] = vb;
                    THY[1] = hb;

                    PointF[] p4 = new PointF[] {
                        new PointF(xt3, ytt2x + 3),
                        new PointF(xt3 + 3, ytt2x),
                        new PointF(xt3, ytt2x - 3),
                        new PointF(xt3 - 3, ytt2x)
                    };

                    gr.FillPolygon(Brushes.Black, p4);

                    x += 2.0f / barStart;


                    vb = x * _apa1Cos + y * _apa1Sin;
                    hb = -x * _apa1Sin + y * _apa1Cos;


                    float xt4 = (vb - _xminPl) * k + x0;
                    float ytt3x = (_ymaxPl - hb) * k + y0;

                    THX[2] = vb;
                    THY[2] = hb;


                    PointF[] p5 = new PointF[] {
                        new PointF(xt4, ytt3x + 3),
                        new PointF(xt4 + 3, ytt3x),
                        new PointF(xt4, ytt3x - 3),
                        new PointF(xt4 - 3, ytt3x)
                    };

                    gr.FillPolygon(Brushes.Black, p5);

                    // A fourth diamond 2.5 below the last one; it is drawn, but its position is
                    // not stored.
                    y -= 2.5f / barStart;

                    vb = x * _apa1Cos + y * _apa1Sin;
                    hb = -x * _apa1Sin + y * _apa1Cos;


                    float xt5 = (vb - _xminPl) * k + x0;
                    float ytt5x = (_ymaxPl - hb) * k + y0;

                    PointF[] p6 = new PointF[] {
                        new PointF(xt5, ytt5x + 3),
                        new PointF(xt5 + 3, ytt5x),
                        new PointF(xt5, ytt5x - 3),
                        new PointF(xt5 - 3, ytt5x)
                    };

                    gr.FillPolygon(Brushes.Black, p6);

                    // Crosses sit 2 below yBar, at mid-height of the bar, at fixed distances of 1,
                    // 10 and 19 in from the right end.
                    y = yBar - 2.0f / barStart;
                    x = xStart - 1.0f / barStart;


                    vb = x * _apa1Cos + y * _apa1Sin;
                    hb = -x * _apa1Sin + y * _apa1Cos;


                    float xtx = (vb - _xminPl) * k + x0;
                    float ytx = (_ymaxPl - hb) * k + y0;

                    gr.DrawLine(p, xtx, ytx - 2, xtx, ytx + 2);
                    gr.DrawLine(p, xtx - 2, ytx, xtx + 2, ytx);


                    x = xStart - 1.0f / barStart;


                    vb = x * _apa1Cos + y * _apa1Sin;
                    hb = -x * _apa1Sin + y * _apa1Cos;

                    float xtx1 = (vb - _xminPl) * k + x0;
                    float ytx1 = (_ymaxPl - hb) * k + y0;

                    gr.DrawLine(p, xtx1, ytx1 - 2, xtx1, ytx1 + 2);
                    gr.DrawLine(p, xtx1 - 2, ytx1, xtx1 + 2, ytx1);

                    x = xStart - 10.0f / barStart;



                    vb = x * _apa1Cos + y * _apa1Sin;
                    hb = -x * _apa1Sin + y * _apa1Cos;


                    float xtx2 = (vb - _xminPl) * k + x0;
                    float ytx2 = (_ymaxPl - hb) * k + y0;

                    gr.DrawLine(p, xtx2, ytx2 - 2, xtx2, ytx2 + 2);
                    gr.DrawLine(p, xtx2 - 2, ytx2, xtx2 + 2, ytx2);

                    x = xStart - 19.0f / barStart;



                    vb = x * _apa1Cos + y * _apa1Sin;
                    hb = -x * _apa1Sin + y * _apa1Cos;


                    float xtx3 = (vb - _xminPl) * k + x0;
                    float ytx3 = (_ymaxPl - hb) * k + y0;

                    gr.DrawLine(p, xtx3, ytx3 - 2, xtx3, ytx3 + 2);
                    gr.DrawLine(p, xtx3 - 2, ytx3, xtx3 + 2, ytx3);

                    // Extra crosses, one per step below position 5, running back from 4.88 inside
                    // xt at a 3-unit pitch. The last always lands at xStart + 2: for _extBarPos 1,
                    // xt is xStart + 15.88 and crosses fall at +11, +8, +5 and +2. For position 4
                    // there is a single cross at +2, and position 5 or more draws none.
                    if (_extBarPos < 5)
                    {
                        x = xt - (1.97f + 2.91f) / barStart;
                        int t = 5 - _extBarPos;

                        for (int i = 0; i < t; i++)
                        {
                            vb = x * _apa1Cos + y * _apa1Sin;
                            hb = -x * _apa1Sin + y * _apa1Cos;


                            float xtx4 = (vb - _xminPl) * k + x0;
                            float ytx4 = (_ymaxPl - hb) * k + y0;

                            gr.DrawLine(p, xtx4, ytx4 - 2, xtx4, ytx4 + 2);
                            gr.DrawLine(p, xtx4 - 2, ytx4, xtx4 + 2, ytx4);

                            x -= 3.0f / barStart;
                        }
                    }
                }
                else if (RiggingTop == Rigging.VTX_V20_AF_EXT_REAR || RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
                {
                    // The rear extension mirrors the front one: it hangs off the left end xtmp
                    // toward negative x, with every offset sign flipped.
                    pl = new PointF[4];

                    // Same length rule as the front branch: 15.88 at position 1, shrinking by 3
                    // per step.
                    float w = (15.88f - (_extBarPos - 1) * 3.0f) / barStart;
                    float yt = yStart + 3.75f / barStart;
                    float yt1 = yStart + 0.25f / barStart;

                    vb = xtmp * _apa1Cos + yt * _apa1Sin;
                    hb = -xtmp * _apa1Sin + yt * _apa1Cos;

                    pl[0] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    // xt is the outer end of the rear extension, w to the left of the bar's left
                    // end.
                    float xt = xtmp - w;

                    vb = xt * _apa1Cos + yt * _apa1Sin;
                    hb = -xt * _apa1Sin + yt * _apa1Cos;

                    pl[1] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    vb = xt * _apa1Cos + yt1 * _apa1Sin;
                    hb = -xt * _apa1Sin + yt1 * _apa1Cos;

                    pl[2] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    vb = xtmp * _apa1Cos + yt1 * _apa1Sin;
                    hb = -xtmp * _apa1Sin + yt1 * _apa1Cos;
                    pl[3] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    gr.DrawLines(p, pl);

                    // At position 5 the extra 3-unit bracket goes off the right end instead, with
                    // its cross 1 unit in from the outer edge.
                    if (_extBarPos == 5)
                    {
                        vb = xStart * _apa1Cos + yt * _apa1Sin;
                        hb = -xStart * _apa1Sin + yt * _apa1Cos;

                        pl[0] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                        float xtt = xStart + (3.0f / barStart);

                        vb = xtt * _apa1Cos + yt * _apa1Sin;
                        hb = -xtt * _apa1Sin + yt * _apa1Cos;

                        pl[1] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                        vb = xtt * _apa1Cos + yt1 * _apa1Sin;
                        hb = -xtt * _apa1Sin + yt1 * _apa1Cos;

                        pl[2] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                        vb = xStart * _apa1Cos + yt1 * _apa1Sin;
                        hb = -xStart * _apa1Sin + yt1 * _apa1Cos;
                        pl[3] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                        gr.DrawLines(p, pl);

                        x = xtt - 1.0f / barStart;
                        y = (yt + yt1) / 2.0f;


                        vb = x * _apa1Cos + y * _apa1Sin;
                        hb = -x * _apa1Sin + y * _apa1Cos;

                        float v = (vb - _xminPl) * k + x0;
                        float h = (_ymaxPl - hb) * k + y0;

                        gr.DrawLine(p, v, h - 2, v, h + 2);
                        gr.DrawLine(p, v - 2, h, v + 2, h);
                    }



                    // Same profile as the front one, mirrored: it starts 3.51 from xt on the bar
                    // side and ends 3.25 beyond xt on the outer side.
                    pl = new PointF[8];
                    float dx = 3.51f / barStart;
                    float dx_b = 3.25f / barStart;

                    float xxx = xt + dx;

                    vb = xxx * _apa1Cos + yt * _apa1Sin;
                    hb = -xxx * _apa1Sin + yt * _apa1Cos;

                    pl[0] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    float yyy = yTmp - 0.5f / barStart;

                    vb = xxx * _apa1Cos + yyy * _apa1Sin;
                    hb = -xxx * _apa1Sin + yyy * _apa1Cos;

                    pl[1] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    float xxxx = xxx - 0.5f / barStart;

                    vb = xxxx * _apa1Cos + yTmp * _apa1Sin;
                    hb = -xxxx * _apa1Sin + yTmp * _apa1Cos;

                    pl[2] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    xxxx = xt - dx_b + 0.5f / barStart;

                    vb = xxxx * _apa1Cos + yTmp * _apa1Sin;
                    hb = -xxxx * _apa1Sin + yTmp * _apa1Cos;

                    pl[3] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    float xxxxx = xxxx - 0.5f / barStart;

                    vb = xxxxx * _apa1Cos + yyy * _apa1Sin;
                    hb = -xxxxx * _apa1Sin + yyy * _apa1Cos;

                    pl[4] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);


                    yyy = yt1 + 0.5f / barStart;

                    vb = xxxxx * _apa1Cos + yyy * _apa1Sin;
                    hb = -xxxxx * _apa1Sin + yyy * _apa1Cos;

                    pl[5] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    xxxxx = xxxxx + 0.5f / barStart;

                    vb = xxxxx * _apa1Cos + yt1 * _apa1Sin;
                    hb = -xxxxx * _apa1Sin + yt1 * _apa1Cos;

                    pl[6] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);

                    vb = xt * _apa1Cos + yt1 * _apa1Sin;
                    hb = -xt * _apa1Sin + yt1 * _apa1Cos;

                    pl[7] = new PointF((vb - _xminPl) * k + x0, (_ymaxPl - hb) * k + y0);


                    gr.DrawLines(p, pl);




                    // Rear diamonds sit at xt + 2.13, + 0.13 and − 1.87 and use THX/THY indices 11
                    // to 13. Those arrays must therefore hold at least 14 entries, or the
                    // assignments throw.
                    x = xt + 2.13f / barStart;
                    y = yt1 + 5f / barStart;


                    vb = x * _apa1Cos + y * _apa1Sin;
                    hb = -x * _apa1Sin + y * _apa1Cos;


                    float xt1 = (vb - _xminPl) * k + x0;
                    float yt1x = (_ymaxPl - hb) * k + y0;

                    THX[11] = vb;
                    THY[11] = hb;

                    PointF[] p3 = new PointF[] {
                        new PointF(xt1, yt1x + 3),
                        new PointF(xt1 + 3, yt1x),
                        new PointF(xt1, yt1x - 3),
                        new PointF(xt1 - 3, yt1x)
                    };

                    gr.FillPolygon(Brushes.Black, p3);
                    x -= 2.0f / barStart;

                    vb = x * _apa1Cos + y * _apa1Sin;
                    hb = -x * _apa1Sin + y * _apa1Cos;


                    float xt2 = (vb - _xminPl) * k + x0;
                    float ytt1x = (_ymaxPl - hb) * k + y0;

                    THX[12] = vb;
                    THY[12] = hb;

                    PointF[] p4 = new PointF[] {
                        new PointF(xt2, ytt1x + 3),
                        new PointF(xt2 + 3, ytt1x),
                        new PointF(xt2, ytt1x - 3),
                        new PointF(xt2 - 3, ytt1x)
                    };

                    gr.FillPolygon(Brushes.Black, p4);

                    x -= 2.0f / barStart;


                    vb = x * _apa1Cos + y * _apa1Sin;
                    hb = -x * _apa1Sin + y * _apa1Cos;


                    float xt3 = (vb - _xminPl) * k + x0;
                    float ytt2x = (_ymaxPl - hb) * k + y0;

                    THX[13] = vb;
                    THY[13] = hb;


                    PointF[] p5 = new PointF[] {
                        new PointF(xt3, ytt2x + 3),
                        new PointF(xt3 + 3, ytt2x),
                        new PointF(xt3, ytt2x - 3),
                        new PointF(xt3 - 3, ytt2x)
                    };

                    gr.FillPolygon(Brushes.Black, p5);

                    // The lower fourth diamond's rotated, unscaled position goes into
                    // Xpb_eb/Ypb_eb rather than THX/THY.
                    y -= 2.5f / barStart;

                    vb = x * _apa1Cos + y * _apa1Sin;
                    hb = -x * _apa1Sin + y * _apa1Cos;


                    float xt4 = (vb - _xminPl) * k + x0;
                    float ytt3x = (_ymaxPl - hb) * k + y0;

                    Xpb_eb = vb;
                    Ypb_eb = hb;

                  
                    PointF[] p6 = new PointF[] {
                        new PointF(xt4, ytt3x + 3),
                        new PointF(xt4 + 3, ytt3x),
                        new PointF(xt4, ytt3x - 3),
                        new PointF(xt4 - 3, ytt3x)
                    };

                    gr.FillPolygon(Brushes.Black, p6);
                    // Crosses sit 2 below yBar, at 1, 10 and 19 in from the left end.
                    y = yBar - 2.0f / barStart;
                    x = xtmp + 1.0f / barStart;


                    vb = x * _apa1Cos + y * _apa1Sin;
                    hb = -x * _apa1Sin + y * _apa1Cos;


                    float xtx = (vb - _xminPl) * k + x0;
                    float ytx = (_ymaxPl - hb) * k + y0;

                    gr.DrawLine(p, xtx, ytx - 2, xtx, ytx + 2);
                    gr.DrawLine(p, xtx - 2, ytx, xtx + 2, ytx);

                    x = xtmp + 10.0f / barStart;

                    vb = x * _apa1Cos + y * _apa1Sin;
                    hb = -x * _apa1Sin + y * _apa1Cos;


                    float xtx2 = (vb - _xminPl) * k + x0;
                    float ytx2 = (_ymaxPl - hb) * k + y0;

                    gr.DrawLine(p, xtx2, ytx2 - 2, xtx2, ytx2 + 2);
                    gr.DrawLine(p, xtx2 - 2, ytx2, xtx2 + 2, ytx2);

                    x = xtmp + 19.0f / barStart;
       
                    vb = x * _apa1Cos + y * _apa1Sin;
                    hb = -x * _apa1Sin + y * _apa1Cos;


                    float xtx3 = (vb - _xminPl) * k + x0;
                    float ytx3 = (_ymaxPl - hb) * k + y0;

                    gr.DrawLine(p, xtx3, ytx3 - 2, xtx3, ytx3 + 2);
                    gr.DrawLine(p, xtx3 - 2, ytx3, xtx3 + 2, ytx3);

                    // As in the front branch, the extra crosses end at xtmp − 2 whatever the
                    // position: for position 1, xt is xtmp − 15.88 and the crosses fall at −11,
                    // −8, −5 and −2.
                    if (_extBarPos < 5)
                    {
                        x = xt + (1.97f + 2.91f) / barStart;
                        int t = 5 - _extBarPos;

                        for (int i = 0; i < t; i++)
                        {
                            vb = x * _apa1Cos + y * _apa1Sin;
                            hb = -x * _apa1Sin + y * _apa1Cos;


                            float xtx4 = (vb - _xminPl) * k + x0;
                            float ytx4 = (_ymaxPl - hb) * k + y0;

                            gr.DrawLine(p, xtx4, ytx4 - 2, xtx4, ytx4 + 2);
                            gr.DrawLine(p, xtx4 - 2, ytx4, xtx4 + 2, ytx4);

                            x += 3.0f / barStart;
                        }
                    }

                    // Recalculate runs only in this branch, after THX/THY 11 to 13 and
                    // Xpb_eb/Ypb_eb have been written by this draw.
                    Recalculate();
                }
            }
        }
    }
}
