/*
 * Draws a plan view of a frame onto a caller's Graphics, with the optional front and rear
 * extension brackets and their point markers. Each point is first laid out in local (z, y)
 * coordinates, where every dimension constant is divided by uft. It is then turned by the angle
 * held in _apa1Cos/_apa1Sin and mapped to pixels with scale K, origin (X0, Y0) and the plot bounds
 * _xminPl/_ymaxPl, so those fields must be current before the call. Besides drawing, the extension
 * branches write rotated, unscaled hang and hitch coordinates into THX/THY and Xpb_eb/Ypb_eb for
 * later use by other code. When RiggingTop is VTX_V25_AF_EXT_FRONT_REAR, both extension branches
 * run.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using EQGraphControl;


namespace BRATEMEX
{
    /// <summary>
    /// Изображения/пояснения по конфигурациям
    /// </summary>
    public partial class LAC : Form, IDisposable
    {
        //------------------------------------------------------------ DrawTopAFT_V25 -----------++++++-------------
        /// <summary>
        /// Предварительная отрисовка монтажного чертежа
        /// </summary>
        /// <param name="gr">The gr.</param>
        /// <param name="K">The k.</param>
        /// <param name="X0">The x0.</param>
        /// <param name="Y0">The y0.</param>
        private void DrawTopAFT_V25(Graphics gr, float K, float X0, float Y0)
        {
            
            // Four corners of the closed main outline, drawn with DrawPolygon.
            PointF[] p1 = new PointF[4];
            // Six vertices of the open raised profile that sits on top of the main outline, drawn
            // with DrawLines.
            PointF[] p2 = new PointF[6];
            // Scratch values reused for every point: the rotated model coordinates, before the
            // pixel mapping.
            float xt, yt;                        
       
            // The pen is disposed when the using block ends. The markers use the shared
            // Brushes.Black, so nothing else here needs disposing.
            using (Pen graphPen = new Pen(Color.Black))
            {                
                graphPen.Width = 2;
                graphPen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;

                // The shape constants below are written in one unit and divided by uft. With
                // _nUnits other than 2 the divisor is 12, so 30f / uft is 2.5 model units; with
                // _nUnits == 2 it is further multiplied by M2Ft.
                float uft = 12;
                if (_nUnits == 2) { uft = uft * M2Ft; }
                // z0 is the end of the main outline from which the others are laid out toward
                // smaller z. y0 is its lower edge. Both are in model units.
                float z0 = 2.25f / uft;
                float y0 = 0.78f / uft;

                // Because && binds tighter than ||, this tests two separate enum ranges: B2 to B6
                // inclusive, or I28 to I212 inclusive. Both rely on the integer order of the
                // BoxTypes values.
                if ((int)_dataTM[0] >= (int)BoxTypes.B2 && (int)_dataTM[0] <= (int)BoxTypes.B6 ||
                    (int)_dataTM[0] >= (int)BoxTypes.I28 && (int)_dataTM[0] <= (int)BoxTypes.I212)
                {
                    // For those box types the outline moves 3.25 units toward +z, so z0 goes from
                    // 2.25/uft to 5.5/uft. Every later point that is derived from z0, z1 or z3
                    // moves with it.
                    z0 = z0 + 3.25f / uft;
                }

                // Rotates (z, y) by the angle whose cosine and sine are cached in
                // _apa1Cos/_apa1Sin. Every point below repeats this same pair of formulas.
                xt = z0 * _apa1Cos + y0 * _apa1Sin;
                yt = (-z0 * _apa1Sin + y0 * _apa1Cos);
                // Maps to pixels: x is shifted by the plot minimum and scaled. y is measured down
                // from _ymaxPl, so a larger model y lands higher on screen. The same mapping is
                // repeated for each point.
                p1[0] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                // The main outline is 30 units long toward -z, so z1 = z0 - 30/uft is its other
                // end.
                float z1 = z0 - 30f / uft;
                float y1 = y0;
                xt = z1 * _apa1Cos + y1 * _apa1Sin;
                yt = -z1 * _apa1Sin + y1 * _apa1Cos;
                p1[1] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                float z2 = z1;
                // The outline is 4.19 units tall, so y2 and y3 are its upper edge.
                float y2 = y1 + 4.19f / uft;
                xt = z2 * _apa1Cos + y2 * _apa1Sin;
                yt = -z2 * _apa1Sin + y2 * _apa1Cos;
                p1[2] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                float z3 = z0;
                float y3 = y2;
                xt = z3 * _apa1Cos + y3 * _apa1Sin;
                yt = -z3 * _apa1Sin + y3 * _apa1Cos;
                p1[3] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);
                // DrawPolygon closes the shape from p1[3] back to p1[0], so a rectangle is drawn
                // from z0 to z1 and from y0 to y0 + 4.19.
                gr.DrawPolygon(graphPen, p1);
                // The raised profile is inset 0.5 from each end of the outline. It starts at z1 +
                // 0.5 on the outline's upper edge.
                float z4 = z2 + 0.5f / uft;
                float y4 = y3;
                xt = z4 * _apa1Cos + y4 * _apa1Sin;
                yt = -z4 * _apa1Sin + y4 * _apa1Cos;
                p2[0] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                // The profile rises 2 units straight up before the chamfer.
                y4 = y4 + 2.0f / uft;
                xt = z4 * _apa1Cos + y4 * _apa1Sin;
                yt = -z4 * _apa1Sin + y4 * _apa1Cos;
                p2[1] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                // z5 is a 0.5-unit chamfer size. It is reused here and for the extension profiles
                // and their y5-based edges.
                float z5 = 0.5f / uft;
                float z6 = z4 + z5;
                y4 = y4 + z5;
                // y5 records the profile top, y3 + 2.5, before y4 steps back down. The extension
                // branches use it to join their profile to this one.
                float y5 = y4;
                xt = z6 * _apa1Cos + y4 * _apa1Sin;
                yt = -z6 * _apa1Sin + y4 * _apa1Cos;
                p2[2] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);
                // The flat top spans 28 units. Its ends are z1 + 1 and z1 + 29, and the descending
                // chamfer ends at z8 = z1 + 29.5, which is z0 - 0.5, matching the inset at the
                // start.
                float z7 = z6 + 28f / uft;
                xt = z7 * _apa1Cos + y4 * _apa1Sin;
                yt = -z7 * _apa1Sin + y4 * _apa1Cos;
                p2[3] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                float z8 = z7 + z5;
                y4 = y4 - z5;
                xt = z8 * _apa1Cos + y4 * _apa1Sin;
                yt = -z8 * _apa1Sin + y4 * _apa1Cos;
                p2[4] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);
                // The last vertex drops back to the outline's upper edge. DrawLines leaves the
                // shape open, so the outline's own edge closes it visually.
                y4 = y3;
                xt = z8 * _apa1Cos + y4 * _apa1Sin;
                yt = -z8 * _apa1Sin + y4 * _apa1Cos;
                p2[5] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);
                gr.DrawLines(graphPen, p2);
                // The first marker is 2 units in from z0 and 1.12 units above the outline's top
                // edge, at y0 + 5.31.
                float zo1 = z3 - 2f / uft;
                float yo1 = y3 + 1.12f / uft;
                // Markers are spaced 3.25 apart, so the nine of them cover z0 - 2 down to z0 - 28,
                // inside the 30-unit outline.
                float dz = 3.25f / uft;

                // Each marker's centre follows the rotation and scale, but its size is a fixed
                // 3-pixel half-width, so it does not grow with K.
                for (int i = 0; i < 9; ++i)
                {
                    xt = zo1 * _apa1Cos + yo1 * _apa1Sin;
                    yt = -zo1 * _apa1Sin + yo1 * _apa1Cos;
                    float Xp = (xt - _xminPl) * K + X0;
                    float Yp = (_ymaxPl - yt) * K + Y0;
                    // Bum
                    // arrow down
                    PointF[] dp = new PointF[] {
                        new PointF(Xp, Yp + 3f),
                        new PointF(Xp + 3f, Yp),
                        new PointF(Xp, Yp - 3f),
                        new PointF(Xp - 3f, Yp)
                    };
                    // The four points form a filled diamond, 6 pixels across, centred on (Xp, Yp).
                    gr.FillPolygon(Brushes.Black, dp);
                    zo1 = zo1 - dz;
                }
               
                // The front extension grows from z0 toward +z. It is drawn for the front-only
                // variants and for FRONT_REAR.
                if (RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_2_EXT_FRONT || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
                {
                    // кронштейн Extention
                    PointF[] p3 = new PointF[4];
                    // The bracket length shrinks by 2.5 for each step of _extBarPos above 1. For
                    // example, 1 gives 18, 3 gives 13 and 6 gives 5.5 units before the division by
                    // uft.
                    float dt = (18 - ((_extBarPos - 1) * 2.5f)) / uft;
                    // The bracket spans y0 + 0.44 to y0 + 3.94, inside the main outline's 4.19
                    // height.
                    float y6 = y0 + 3.94f / uft;
                    float y7 = y0 + 0.44f / uft;
                    xt = z0 * _apa1Cos + y6 * _apa1Sin;
                    yt = -z0 * _apa1Sin + y6 * _apa1Cos;
                    p3[0] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);
                    // z_lr is the far end of the bracket. The bracket profile, hang points and
                    // extra crosses are all placed relative to it.
                    float z_lr = z0 + dt;
                    xt = z_lr * _apa1Cos + y6 * _apa1Sin;
                    yt = -z_lr * _apa1Sin + y6 * _apa1Cos;
                    p3[1] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);
                    xt = z_lr * _apa1Cos + y7 * _apa1Sin;
                    yt = -z_lr * _apa1Sin + y7 * _apa1Cos;
                    p3[2] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);
                    xt = z0 * _apa1Cos + y7 * _apa1Sin;
                    yt = -z0 * _apa1Sin + y7 * _apa1Cos;
                    p3[3] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);
                    // Three open sides: out along y6, down at z_lr, back along y7. The fourth side
                    // lies on the main outline's end at z0.
                    gr.DrawLines(graphPen, p3);
                    // The array is replaced with 8 points for the bracket's raised profile. The
                    // first outline has already been drawn, so it is no longer needed.
                    p3 = new PointF[8];
                    float z_ld1 = 2.5f / uft;
                    float z_ld2 = 3.5f / uft;
                    // The profile starts 2.5 back from z_lr on the bracket's top edge and ends 3.5
                    // past it.
                    float z_l1 = z_lr - z_ld1;

                    xt = z_l1 * _apa1Cos + y6 * _apa1Sin;
                    yt = -z_l1 * _apa1Sin + y6 * _apa1Cos;
                    p3[0] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                    // y5 - z5 is y3 + 2.0, the height where the main profile's chamfer begins, so
                    // this profile's top matches it.
                    float y_l1 = y5 - z5;
                    xt = z_l1 * _apa1Cos + y_l1 * _apa1Sin;
                    yt = -z_l1 * _apa1Sin + y_l1 * _apa1Cos;
                    p3[1] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                    float z_l2 = z_l1 + z5;
                    xt = z_l2 * _apa1Cos + y5 * _apa1Sin;
                    yt = -z_l2 * _apa1Sin + y5 * _apa1Cos;
                    p3[2] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                    // z_l3 = z_lr + 3.0, so with z_l4 = z_lr + 3.5 the outer end has the same 0.5
                    // chamfer as the main profile.
                    float z_l3 = z_lr + z_ld2 - z5;
                    xt = z_l3 * _apa1Cos + y5 * _apa1Sin;
                    yt = -z_l3 * _apa1Sin + y5 * _apa1Cos;
                    p3[3] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                    float z_l4 = z_l3 + z5;
                    xt = z_l4 * _apa1Cos + y_l1 * _apa1Sin;
                    yt = -z_l4 * _apa1Sin + y_l1 * _apa1Cos;
                    p3[4] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                    // The outer end steps down to y7 + 0.5 and chamfers back to y7. The last point
                    // returns to z_lr on the bracket's lower edge.
                    y_l1 = y7 + z5;
                    xt = z_l4 * _apa1Cos + y_l1 * _apa1Sin;
                    yt = -z_l4 * _apa1Sin + y_l1 * _apa1Cos;
                    p3[5] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                    float z_l5 = z_l4 - z5;
                    xt = z_l5 * _apa1Cos + y7 * _apa1Sin;
                    yt = -z_l5 * _apa1Sin + y7 * _apa1Cos;
                    p3[6] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                    xt = z_lr * _apa1Cos + y7 * _apa1Sin;
                    yt = -z_lr * _apa1Sin + y7 * _apa1Cos;
                    p3[7] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                    gr.DrawLines(graphPen, p3);

                    // The first hang point sits 2 units beyond z_lr and 5 units above y7.
                    float zt6 = z_lr + 2.0f / uft;
                    float yt6 = y7 + 5f / uft;

                    xt = zt6 * _apa1Cos + yt6 * _apa1Sin;
                    yt = -zt6 * _apa1Sin + yt6 * _apa1Cos;
                    float X05 = (xt - _xminPl) * K + X0;
                    float Y05 = (_ymaxPl - yt) * K + Y0;
                    // prepare for RiggingCAD
                    THX[0] = xt;
                    // THX/THY keep the rotated model coordinates, not pixels. Index 0 is this
                    // outer front point and index 1 the point below. The rear branch writes
                    // indices 9 and 10.
                    THY[0] = yt;
                    // Top Hang
                    // arrow up
                    PointF[] dp1 = new PointF[] {
                        new PointF(X05, Y05 + 3f),
                        new PointF(X05 + 3f, Y05),
                        new PointF(X05, Y05 - 3f),
                        new PointF(X05 - 3f, Y05)
                   };
                    // This marker and the two that follow are 6-pixel filled diamonds like the row
                    // markers.
                    gr.FillPolygon(Brushes.Black, dp1);
                    // The second hang point is 0.5 inside z_lr at the same height. It is stored at
                    // index 1.
                    float zt7 = z_lr - 0.5f / uft;
                    float yt7 = yt6;
                    xt = zt7 * _apa1Cos + yt7 * _apa1Sin;
                    yt = -zt7 * _apa1Sin + yt7 * _apa1Cos;
                    X05 = (xt - _xminPl) * K + X0;
                    Y05 = (_ymaxPl - yt) * K + Y0;
                    // prepare for RiggingCAD
                    THX[1] = xt;
                    THY[1] = yt;
                    // no rigging frame
                    // arrow up
                    PointF[] dp2 = new PointF[] {
                        new PointF(X05, Y05 + 3f),
                        new PointF(X05 + 3f, Y05),
                        new PointF(X05, Y05 - 3f),
                        new PointF(X05 - 3f, Y05)};
                    gr.FillPolygon(Brushes.Black, dp2);
                    float zt8 = zt6;
                    // The third marker shares zt6's z and sits 2.5 above y7. Its coordinates are
                    // drawn but not stored.
                    float yt8 = y7 + 2.5f / uft;
                    xt = zt8 * _apa1Cos + yt8 * _apa1Sin;
                    yt = -zt8 * _apa1Sin + yt8 * _apa1Cos;
                    X05 = (xt - _xminPl) * K + X0;
                    Y05 = (_ymaxPl - yt) * K + Y0;
                    // Friction Hitch
                    PointF[] dp3 = new PointF[] {
                        new PointF(X05, Y05 + 3f),
                        new PointF(X05 + 3f, Y05),
                        new PointF(X05, Y05 - 3f),
                        new PointF(X05 - 3f, Y05)};
                    // arrow down
                    gr.FillPolygon(Brushes.Black, dp3);
                    // ростверк для Замка и обоймы для CAD
                    float zt9 = z0 - 1.25f / uft;
                    // The crosses sit 2 units below the main outline's top edge, at y0 + 2.19. The
                    // first two are at z0 - 1.25 and z0 - 11.25.
                    float yt9 = y3 - 2.0f / uft;
                    xt = zt9 * _apa1Cos + yt9 * _apa1Sin;
                    yt = -zt9 * _apa1Sin + yt9 * _apa1Cos;
                    X05 = (xt - _xminPl) * K + X0;
                    Y05 = (_ymaxPl - yt) * K + Y0;
                    // Each cross is two 4-pixel strokes drawn with the 2-pixel pen. Like the
                    // diamonds, its size does not depend on K.
                    gr.DrawLine(graphPen, X05, Y05 - 2f, X05, Y05 + 2f);
                    gr.DrawLine(graphPen, X05 - 2f, Y05, X05 + 2f, Y05);
                    zt9 = z0 - 11.25f / uft;
                    xt = zt9 * _apa1Cos + yt9 * _apa1Sin;
                    yt = -zt9 * _apa1Sin + yt9 * _apa1Cos;
                    X05 = (xt - _xminPl) * K + X0;
                    Y05 = (_ymaxPl - yt) * K + Y0;
                    gr.DrawLine(graphPen, X05, Y05 - 2f, X05, Y05 + 2f);
                    gr.DrawLine(graphPen, X05 - 2f, Y05, X05 + 2f, Y05);
                    // доп. обоймы       
                    if (_extBarPos < 6)
                    {
                        zt9 = z_lr - 6.75f / uft;
                        // One extra cross is drawn for each step of _extBarPos below 6. A value of
                        // 6 or more draws none.
                        int number_ast = 6 - _extBarPos;
                        // For example, with _extBarPos = 3, z_lr = z0 + 13. That gives three
                        // crosses at z0 + 6.25, z0 + 3.75 and z0 + 1.25.
                        for (int i = 0; i < number_ast; ++i)
                        {
                            xt = zt9 * _apa1Cos + yt9 * _apa1Sin;
                            yt = -zt9 * _apa1Sin + yt9 * _apa1Cos;
                            X05 = (xt - _xminPl) * K + X0;
                            Y05 = (_ymaxPl - yt) * K + Y0;
                            gr.DrawLine(graphPen, X05, Y05 - 2f, X05, Y05 + 2f);
                            gr.DrawLine(graphPen, X05 - 2f, Y05, X05 + 2f, Y05);
                            zt9 = zt9 - 2.5f / uft;
                        }
                    }
                }
                // The rear extension mirrors the front one about z1, growing toward -z. With
                // FRONT_REAR it runs after the front branch, on the same pen.
                if (RiggingTop == Rigging.VTX_V25_AF_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_2_EXT_REAR || RiggingTop == Rigging.VTX_V25_AF_EXT_FRONT_REAR)
                {
                    // кронштейн Extention
                    PointF[] p3 = new PointF[4];
                    // Same length rule as the front: (18 - (_extBarPos - 1) * 2.5) / uft.
                    float dt = (18 - ((_extBarPos - 1) * 2.5f)) / uft;
                    float y6 = y0 + 3.94f / uft;
                    float y7 = y0 + 0.44f / uft;
                    xt = z1 * _apa1Cos + y6 * _apa1Sin;
                    yt = -z1 * _apa1Sin + y6 * _apa1Cos;
                    p3[0] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);
                    // Mirrored about z1: the bracket's far end is z1 - dt, and every offset along
                    // z below is reversed in sign.
                    float z_lr = z1 - dt;
                    xt = z_lr * _apa1Cos + y6 * _apa1Sin;
                    yt = -z_lr * _apa1Sin + y6 * _apa1Cos;
                    p3[1] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);
                    xt = z_lr * _apa1Cos + y7 * _apa1Sin;
                    yt = -z_lr * _apa1Sin + y7 * _apa1Cos;
                    p3[2] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);
                    xt = z1 * _apa1Cos + y7 * _apa1Sin;
                    yt = -z1 * _apa1Sin + y7 * _apa1Cos;
                    p3[3] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);
                    gr.DrawLines(graphPen, p3);
                    p3 = new PointF[8];
                    float z_ld1 = 2.5f / uft;
                    float z_ld2 = 3.5f / uft;
                    // The profile starts 2.5 inside z_lr, toward the main outline, and reaches 3.5
                    // beyond it toward -z.
                    float z_l1 = z_lr + z_ld1;

                    xt = z_l1 * _apa1Cos + y6 * _apa1Sin;
                    yt = -z_l1 * _apa1Sin + y6 * _apa1Cos;
                    p3[0] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                    float y_l1 = y5 - z5;
                    xt = z_l1 * _apa1Cos + y_l1 * _apa1Sin;
                    yt = -z_l1 * _apa1Sin + y_l1 * _apa1Cos;
                    p3[1] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                    float z_l2 = z_l1 - z5;
                    xt = z_l2 * _apa1Cos + y5 * _apa1Sin;
                    yt = -z_l2 * _apa1Sin + y5 * _apa1Cos;
                    p3[2] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                    // z_lr - 3.0, mirroring the front's z_lr + 3.0, so the outer end again has a
                    // 0.5 chamfer.
                    float z_l3 = z_lr - z_ld2 + z5;
                    xt = z_l3 * _apa1Cos + y5 * _apa1Sin;
                    yt = -z_l3 * _apa1Sin + y5 * _apa1Cos;
                    p3[3] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                    float z_l4 = z_l3 - z5;
                    xt = z_l4 * _apa1Cos + y_l1 * _apa1Sin;
                    yt = -z_l4 * _apa1Sin + y_l1 * _apa1Cos;
                    p3[4] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                    y_l1 = y7 + z5;
                    xt = z_l4 * _apa1Cos + y_l1 * _apa1Sin;
                    yt = -z_l4 * _apa1Sin + y_l1 * _apa1Cos;
                    p3[5] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                    float z_l5 = z_l4 + z5;
                    xt = z_l5 * _apa1Cos + y7 * _apa1Sin;
                    yt = -z_l5 * _apa1Sin + y7 * _apa1Cos;
                    p3[6] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                    xt = z_lr * _apa1Cos + y7 * _apa1Sin;
                    yt = -z_lr * _apa1Sin + y7 * _apa1Cos;
                    p3[7] = new PointF((xt - _xminPl) * K + X0, (_ymaxPl - yt) * K + Y0);

                    // This is drawn with the same pen as the front profile, so both extensions
                    // look alike.
                    gr.DrawLines(graphPen, p3);
                    // подвес
                    float zt6 = z_lr + 0.5f / uft;
                    // The rear hang points are at the same height as the front ones, y7 + 5.
                    float yt6 = y7 + 5f / uft;

                    xt = zt6 * _apa1Cos + yt6 * _apa1Sin;
                    yt = -zt6 * _apa1Sin + yt6 * _apa1Cos;
                    float X05 = (xt - _xminPl) * K + X0;
                    float Y05 = (_ymaxPl - yt) * K + Y0;
                    // prepare for RiggingCAD
                    THX[9] = xt;
                    // Index 9 holds the point 0.5 inside z_lr. This is not the outer one, as index
                    // 0 is on the front.
                    THY[9] = yt;
                    // Top Hang                
                    // arrow up
                    PointF[] dp1 = new PointF[] {
                        new PointF(X05, Y05 + 3f),
                        new PointF(X05 + 3f, Y05),
                        new PointF(X05, Y05 - 3f),
                        new PointF(X05 - 3f, Y05)};
                    gr.FillPolygon(Brushes.Black, dp1);
                    // The outer rear hang point is 2 units beyond z_lr. It is stored at index 10.
                    float zt7 = z_lr - 2f / uft;
                    float yt7 = yt6;
                    xt = zt7 * _apa1Cos + yt7 * _apa1Sin;
                    yt = -zt7 * _apa1Sin + yt7 * _apa1Cos;
                    X05 = (xt - _xminPl) * K + X0;
                    Y05 = (_ymaxPl - yt) * K + Y0;
                    // prepare for RiggingCAD
                    THX[10] = xt;
                    THY[10] = yt;
                    // no Rigging Frame
                    // arrow down
                    PointF[] dp2 = new PointF[] {
                        new PointF(X05, Y05 + 3f),
                        new PointF(X05 + 3f, Y05),
                        new PointF(X05, Y05 - 3f),
                        new PointF(X05 - 3f, Y05)};
                    gr.FillPolygon(Brushes.Black, dp2);
                    float zt8 = zt7;
                    // This marker shares zt7's z, so on the rear side it lines up under the outer
                    // hang point, 2.5 above y7.
                    float yt8 = y7 + 2.5f / uft;
                    xt = zt8 * _apa1Cos + yt8 * _apa1Sin;
                    yt = -zt8 * _apa1Sin + yt8 * _apa1Cos;
                    X05 = (xt - _xminPl) * K + X0;
                    Y05 = (_ymaxPl - yt) * K + Y0;                    
                    // xt/yt still hold this marker's rotated coordinates. They are copied to
                    // Xpb_eb/Ypb_eb just after drawing.
                    PointF[] dp3 = new PointF[] {
                        new PointF(X05, Y05 + 3f),
                        new PointF(X05 + 3f, Y05),
                        new PointF(X05, Y05 - 3f),
                        new PointF(X05 - 3f, Y05)};
                    // arrow down
                    gr.FillPolygon(Brushes.Black, dp3);
                    // для CAD!
                    Xpb_eb = xt;
                    // Only the rear branch writes Xpb_eb/Ypb_eb. If neither rear variant is
                    // selected, they keep whatever value they had before.
                    Ypb_eb = yt;
                    // ростверк для Замка
                    float zt9 = z1 + 1.25f / uft;
                    // y2 - 2 is the same height as the front crosses, y3 - 2, because y2 and y3
                    // are equal.
                    float yt9 = y2 - 2.0f / uft;
                    xt = zt9 * _apa1Cos + yt9 * _apa1Sin;
                    yt = -zt9 * _apa1Sin + yt9 * _apa1Cos;
                    X05 = (xt - _xminPl) * K + X0;
                    Y05 = (_ymaxPl - yt) * K + Y0;
                    gr.DrawLine(graphPen, X05, Y05 - 2f, X05, Y05 + 2f);
                    gr.DrawLine(graphPen, X05 - 2f, Y05, X05 + 2f, Y05);
                    // The second cross is 11.25 in from z1, mirroring the front's z0 - 11.25.
                    zt9 = z1 + 11.25f / uft;
                    xt = zt9 * _apa1Cos + yt9 * _apa1Sin;
                    yt = -zt9 * _apa1Sin + yt9 * _apa1Cos;
                    X05 = (xt - _xminPl) * K + X0;
                    Y05 = (_ymaxPl - yt) * K + Y0;
                    gr.DrawLine(graphPen, X05, Y05 - 2f, X05, Y05 + 2f);
                    gr.DrawLine(graphPen, X05 - 2f, Y05, X05 + 2f, Y05);
                    // доп. обоймы колич.доп.балок
                    if (_extBarPos < 6)
                    {
                        // The extra crosses start 6.75 toward the outline from z_lr and step by
                        // +2.5. Their count is again 6 - _extBarPos.
                        zt9 = z_lr + 6.75f / uft;
                        int number_ast = 6 - _extBarPos;
                        for (int i = 0; i < number_ast; ++i)
                        {
                            xt = zt9 * _apa1Cos + yt9 * _apa1Sin;
                            yt = -zt9 * _apa1Sin + yt9 * _apa1Cos;
                            X05 = (xt - _xminPl) * K + X0;
                            Y05 = (_ymaxPl - yt) * K + Y0;
                            gr.DrawLine(graphPen, X05, Y05 - 2f, X05, Y05 + 2f);
                            gr.DrawLine(graphPen, X05 - 2f, Y05, X05 + 2f, Y05);
                            // The positive step walks the crosses back toward the main outline,
                            // mirroring the front loop's negative step.
                            zt9 = zt9 + 2.5f / uft;
                        }
                    }


                }

             }
          }

        }
}
