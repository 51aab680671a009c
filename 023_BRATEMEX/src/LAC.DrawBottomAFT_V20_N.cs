/*
 * Draws three things onto a caller's Graphics: a bottom-frame side view with optional extension
 * bars, a background grid, and a set of frequency-response curves. The frame method builds every
 * vertex in a local frame anchored at the bottom point of the last entry in Boxes. It rotates each
 * vertex by the ApaCos/ApaSin pair, then maps it to pixels through _xminPl, _ymaxPl, K, X0 and Y0.
 * The grid method reads the same plot bounds, but with its own scales Wgr and Hgr and no pixel
 * offset. The curve method plots up to six level-versus-frequency series on a logarithmic
 * frequency axis, and cuts each series wherever its level falls below PminFR.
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
        /// K is the pixels-per-world-unit scale, and X0, Y0 are the pixel offsets of the plot.
        /// Every vertex goes local offset → rotated world point → pixel point, so world data only
        /// needs to be computed once per call. The method reads RiggingBot, _nUnits, _nBoxNum and
        /// _extBarPos. It writes world coordinates into THX and THY only in the rear-extension
        /// branch.
        /// </summary>
        private void DrawBottomAFT_V20_N(Graphics gr, float K, float X0, float Y0)
        {
            float worldX;
            PointF[] outline = new PointF[4];
            PointF[] rail = new PointF[6];
            // With no frame selected, nothing is drawn, and THX/THY are left untouched.
            if (RiggingBot == Rigging.No_Frame)
            {
                return;
            }
            // One 2-pixel pen serves every outline, rail, bar and cross mark, and the using block
            // disposes it. Hole diamonds are filled with the shared Brushes.Black, which must not
            // be disposed.
            using (Pen p = new Pen(Color.Black))
            {
                p.Width = 2f;
                p.DashCap = DashCap.Flat;
                // Every dimension constant below is divided by unitScale. That is 12, or 12·M2Ft
                // when _nUnits is 2, so the constants are converted into world units before use.
                // For example, with unitScale 12 the frame length 20 becomes about 1.667.
                float unitScale = 12f;
                if (_nUnits == 2)
                {
                    unitScale *= M2Ft;
                }
                // Boxes is indexed with _nBoxNum − 1, so _nBoxNum must be at least 1 and at most
                // Boxes.Length. Otherwise the lookup throws before anything is drawn.
                float originX = this.Boxes[this._nBoxNum - 1].X_bottom_of_box;
                float originY = this.Boxes[this._nBoxNum - 1].Y_bottom_of_box;
                float frontX = 0.39f / unitScale;
                float topY = -0.39f / unitScale;
                // Local x runs along the frame and local y across it. World = origin + (x·cos +
                // y·sin, −x·sin + y·cos), which is a clockwise turn by the angle whose cosine and
                // sine are ApaCos and ApaSin. With ApaCos = 1 and ApaSin = 0 the local offsets are
                // added to the origin unchanged.
                worldX = originX + frontX * this.ApaCos + topY * this.ApaSin;
                float worldY = originY - frontX * this.ApaSin + topY * this.ApaCos;
                // World-to-pixel mapping, repeated for every vertex in this method. Y is taken as
                // _ymaxPl − worldY so that larger world Y appears higher on screen. For example,
                // worldY equal to _ymaxPl lands at pixel row Y0.
                outline[0] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                // The rear edge sits 20 units behind the front, and the outline is 4 units tall
                // (set two steps below). Later parts are placed relative to frontX, rearX, topY
                // and bottomY, so changing these moves everything else with them.
                float rearX = frontX - 20f / unitScale;
                float rearTopY = topY;
                worldX = originX + rearX * this.ApaCos + rearTopY * this.ApaSin;
                worldY = originY - rearX * this.ApaSin + rearTopY * this.ApaCos;
                outline[1] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                float rearBottomX = rearX;
                float bottomY = topY - 4f / unitScale;
                worldX = originX + rearBottomX * this.ApaCos + bottomY * this.ApaSin;
                worldY = originY - rearBottomX * this.ApaSin + bottomY * this.ApaCos;
                outline[2] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                float frontBottomX = frontX;
                float frontBottomY = bottomY;
                worldX = originX + frontBottomX * this.ApaCos + frontBottomY * this.ApaSin;
                worldY = originY - frontBottomX * this.ApaSin + frontBottomY * this.ApaCos;
                outline[3] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                // DrawPolygon closes the rectangle, so four corners are enough for all four sides.
                gr.DrawPolygon(p, outline);
                // The rail starts 0.25 in from the rear edge. Its length is 0.5 bevel + 18.5
                // straight + 0.5 bevel, which puts its far end at rearX + 19.75 = frontX − 0.25.
                // The rail is therefore inset by the same 0.25 at both ends.
                float railX = rearBottomX + 0.25f / unitScale;
                float railY = bottomY;
                worldX = originX + railX * this.ApaCos + railY * this.ApaSin;
                worldY = originY - railX * this.ApaSin + railY * this.ApaCos;
                rail[0] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                // The rail hangs 1.75 below the frame bottom before the first bevel. The straight
                // run then sits at bottomY − 2.25.
                railY -= 1.75f / unitScale;
                worldX = originX + railX * this.ApaCos + railY * this.ApaSin;
                worldY = originY - railX * this.ApaSin + railY * this.ApaCos;
                rail[1] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                // One 0.5 bevel is reused for the rail corners and later for the clamp corners.
                // Each bevel moves x and y by the same amount, giving a 45° chamfer in local
                // coordinates.
                float bevel = 0.5f / unitScale;
                railX += bevel;
                railY -= bevel;
                float lipY = railY;
                worldX = originX + railX * this.ApaCos + railY * this.ApaSin;
                worldY = originY - railX * this.ApaSin + railY * this.ApaCos;
                rail[2] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                railX += 18.5f / unitScale;
                worldX = originX + railX * this.ApaCos + railY * this.ApaSin;
                worldY = originY - railX * this.ApaSin + railY * this.ApaCos;
                rail[3] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                railX += bevel;
                railY += bevel;
                worldX = originX + railX * this.ApaCos + railY * this.ApaSin;
                worldY = originY - railX * this.ApaSin + railY * this.ApaCos;
                rail[4] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                // The last rail point returns straight up to the frame bottom, so the rail forms
                // an open U under the outline.
                railY = frontBottomY;
                worldX = originX + railX * this.ApaCos + railY * this.ApaSin;
                worldY = originY - railX * this.ApaSin + railY * this.ApaCos;
                rail[5] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                // DrawLines leaves the rail open, so no segment is drawn back along the frame
                // bottom.
                gr.DrawLines(p, rail);
                // Eleven holes start 1.56 behind the front and step back by 1.688 each. The last
                // one lands at frontX − 1.56 − 10·1.688 = frontX − 18.44, which is 1.56 ahead of
                // rearX. The row is therefore symmetric on the frame.
                int holeCount = 11;
                float holeX = frontBottomX - 1.56f / unitScale;
                float holeY = frontBottomY - 1.125f / unitScale;
                float holePitch = 1.688f / unitScale;
                for (int i = 0; i < holeCount; i++)
                {
                    worldX = originX + holeX * this.ApaCos + holeY * this.ApaSin;
                    worldY = originY - holeX * this.ApaSin + holeY * this.ApaCos;
                    float markX = (worldX - this._xminPl) * K + X0;
                    float markY = (this._ymaxPl - worldY) * K + Y0;
                    // The diamond half-size is a fixed 3 pixels and is not scaled by K, so hole
                    // marks keep the same screen size at any zoom.
                    PointF[] diamond = new PointF[]
                    {
                        new PointF(markX, markY + 3f),
                        new PointF(markX + 3f, markY),
                        new PointF(markX, markY - 3f),
                        new PointF(markX - 3f, markY)
                    };
                    gr.FillPolygon(Brushes.Black, diamond);
                    holeX -= holePitch;
                }
                // Front-extension riggings draw a bar that sticks out past frontX. The rear
                // variant below is the mirror image, sticking out behind rearX.
                if (RiggingBot == Rigging.VTX_V20_AF_EXT_FRONT || RiggingBot == Rigging.VTX_V20_AF_2_EXT_FRONT)
                {
                    outline = new PointF[4];
                    // The bar shortens by 3 for each step of _extBarPos above 1. Position 1 gives
                    // 15.88, position 2 gives 12.88, and position 5 gives 3.88, each divided by
                    // unitScale.
                    float barLength = (15.88f - (float)(this._extBarPos - 1) * 3f) / unitScale;
                    // The bar occupies the band from 0.25 to 3.75 below the frame top. Both values
                    // are measured from rearTopY, which equals topY.
                    float barTopY = rearTopY - 3.75f / unitScale;
                    float barBottomY = rearTopY - 0.25f / unitScale;
                    worldX = originX + frontX * this.ApaCos + barTopY * this.ApaSin;
                    worldY = originY - frontX * this.ApaSin + barTopY * this.ApaCos;
                    outline[0] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    float barEndX = frontX + barLength;
                    worldX = originX + barEndX * this.ApaCos + barTopY * this.ApaSin;
                    worldY = originY - barEndX * this.ApaSin + barTopY * this.ApaCos;
                    outline[1] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    worldX = originX + barEndX * this.ApaCos + barBottomY * this.ApaSin;
                    worldY = originY - barEndX * this.ApaSin + barBottomY * this.ApaCos;
                    outline[2] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    worldX = originX + frontX * this.ApaCos + barBottomY * this.ApaSin;
                    worldY = originY - frontX * this.ApaSin + barBottomY * this.ApaCos;
                    outline[3] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    // DrawLines with four points draws only the top, outer end and bottom of the
                    // bar. The side at frontX is left open where the bar meets the frame.
                    gr.DrawLines(p, outline);
                    // At the shortest setting, a 3-unit stub in the same band is also drawn behind
                    // rearX. Like the bar, it is left open toward the frame.
                    if (this._extBarPos == 5)
                    {
                        worldX = originX + rearX * this.ApaCos + barTopY * this.ApaSin;
                        worldY = originY - rearX * this.ApaSin + barTopY * this.ApaCos;
                        outline[0] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                        float stubX = rearX - 3f / unitScale;
                        worldX = originX + stubX * this.ApaCos + barTopY * this.ApaSin;
                        worldY = originY - stubX * this.ApaSin + barTopY * this.ApaCos;
                        outline[1] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                        worldX = originX + stubX * this.ApaCos + barBottomY * this.ApaSin;
                        worldY = originY - stubX * this.ApaSin + barBottomY * this.ApaCos;
                        outline[2] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                        worldX = originX + rearX * this.ApaCos + barBottomY * this.ApaSin;
                        worldY = originY - rearX * this.ApaSin + barBottomY * this.ApaCos;
                        outline[3] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                        gr.DrawLines(p, outline);
                    }
                    // The clamp outline runs from barEndX − 3.51 on the bar's 0.25 line. It rises
                    // to lipY, crosses beyond the bar end to barEndX + 3.25, drops to the 3.75
                    // line, and returns to the bar end. All corners on the far side use the shared
                    // bevel.
                    outline = new PointF[8];
                    float clampOffset = 3.51f / unitScale;
                    float clampWidth = 3.25f / unitScale;
                    float clampX = barEndX - clampOffset;
                    worldX = originX + clampX * this.ApaCos + barBottomY * this.ApaSin;
                    worldY = originY - clampX * this.ApaSin + barBottomY * this.ApaCos;
                    outline[0] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    // lipY is recomputed here as 2.75 beyond the bar's 0.25 line. Its earlier
                    // value from the rail is not used after this point.
                    lipY = barBottomY + 2.75f / unitScale;
                    float clampY = lipY - bevel;
                    worldX = originX + clampX * this.ApaCos + clampY * this.ApaSin;
                    worldY = originY - clampX * this.ApaSin + clampY * this.ApaCos;
                    outline[1] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    clampX += bevel;
                    worldX = originX + clampX * this.ApaCos + lipY * this.ApaSin;
                    worldY = originY - clampX * this.ApaSin + lipY * this.ApaCos;
                    outline[2] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    // Right-hand clamp edge: barEndX + 3.25 − bevel, and the next bevel step
                    // brings it to exactly barEndX + 3.25.
                    clampX = barEndX + clampWidth - bevel;
                    worldX = originX + clampX * this.ApaCos + lipY * this.ApaSin;
                    worldY = originY - clampX * this.ApaSin + lipY * this.ApaCos;
                    outline[3] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    clampX += bevel;
                    worldX = originX + clampX * this.ApaCos + clampY * this.ApaSin;
                    worldY = originY - clampX * this.ApaSin + clampY * this.ApaCos;
                    outline[4] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    clampY = barTopY + bevel;
                    worldX = originX + clampX * this.ApaCos + clampY * this.ApaSin;
                    worldY = originY - clampX * this.ApaSin + clampY * this.ApaCos;
                    outline[5] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    clampX -= bevel;
                    worldX = originX + clampX * this.ApaCos + barTopY * this.ApaSin;
                    worldY = originY - clampX * this.ApaSin + barTopY * this.ApaCos;
                    outline[6] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    worldX = originX + barEndX * this.ApaCos + barTopY * this.ApaSin;
                    worldY = originY - barEndX * this.ApaSin + barTopY * this.ApaCos;
                    outline[7] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    gr.DrawLines(p, outline);
                    // Clamp holes lie on the line frontBottomY + 5.38 = topY + 1.38. Three are
                    // spaced 2 apart, at barEndX − 2.13, − 0.13 and + 1.87.
                    holeX = barEndX - 2.13f / unitScale;
                    holeY = frontBottomY + 5.38f / unitScale;
                    worldX = originX + holeX * this.ApaCos + holeY * this.ApaSin;
                    worldY = originY - holeX * this.ApaSin + holeY * this.ApaCos;
                    float markX = (worldX - this._xminPl) * K + X0;
                    float markY = (this._ymaxPl - worldY) * K + Y0;
                    PointF[] diamond = new PointF[]
                    {
                        new PointF(markX, markY + 3f),
                        new PointF(markX + 3f, markY),
                        new PointF(markX, markY - 3f),
                        new PointF(markX - 3f, markY)
                    };
                    gr.FillPolygon(Brushes.Black, diamond);
                    holeX += 2f / unitScale;
                    worldX = originX + holeX * this.ApaCos + holeY * this.ApaSin;
                    worldY = originY - holeX * this.ApaSin + holeY * this.ApaCos;
                    markX = (worldX - this._xminPl) * K + X0;
                    markY = (this._ymaxPl - worldY) * K + Y0;
                    diamond = new PointF[]
                    {
                        new PointF(markX, markY + 3f),
                        new PointF(markX + 3f, markY),
                        new PointF(markX, markY - 3f),
                        new PointF(markX - 3f, markY)
                    };
                    gr.FillPolygon(Brushes.Black, diamond);
                    holeX += 2f / unitScale;
                    worldX = originX + holeX * this.ApaCos + holeY * this.ApaSin;
                    worldY = originY - holeX * this.ApaSin + holeY * this.ApaCos;
                    markX = (worldX - this._xminPl) * K + X0;
                    markY = (this._ymaxPl - worldY) * K + Y0;
                    diamond = new PointF[]
                    {
                        new PointF(markX, markY + 3f),
                        new PointF(markX + 3f, markY),
                        new PointF(markX, markY - 3f),
                        new PointF(markX - 3f, markY)
                    };
                    gr.FillPolygon(Brushes.Black, diamond);
                    // The fourth hole sits 2 below the third, at the same x.
                    holeY -= 2f / unitScale;
                    worldX = originX + holeX * this.ApaCos + holeY * this.ApaSin;
                    worldY = originY - holeX * this.ApaSin + holeY * this.ApaCos;
                    markX = (worldX - this._xminPl) * K + X0;
                    markY = (this._ymaxPl - worldY) * K + Y0;
                    diamond = new PointF[]
                    {
                        new PointF(markX, markY + 3f),
                        new PointF(markX + 3f, markY),
                        new PointF(markX, markY - 3f),
                        new PointF(markX - 3f, markY)
                    };
                    gr.FillPolygon(Brushes.Black, diamond);
                    // Three plus-shaped marks of ±2 pixels sit 2 above the frame bottom, at 1, 10
                    // and 19 behind the front.
                    holeY = frontBottomY + 2f / unitScale;
                    holeX = frontBottomX - 1f / unitScale;
                    worldX = originX + holeX * this.ApaCos + holeY * this.ApaSin;
                    worldY = originY - holeX * this.ApaSin + holeY * this.ApaCos;
                    markX = (worldX - this._xminPl) * K + X0;
                    markY = (this._ymaxPl - worldY) * K + Y0;
                    gr.DrawLine(p, markX, markY - 2f, markX, markY + 2f);
                    gr.DrawLine(p, markX - 2f, markY, markX + 2f, markY);
                    holeX = frontBottomX - 10f / unitScale;
                    worldX = originX + holeX * this.ApaCos + holeY * this.ApaSin;
                    worldY = originY - holeX * this.ApaSin + holeY * this.ApaCos;
                    markX = (worldX - this._xminPl) * K + X0;
                    markY = (this._ymaxPl - worldY) * K + Y0;
                    gr.DrawLine(p, markX, markY - 2f, markX, markY + 2f);
                    gr.DrawLine(p, markX - 2f, markY, markX + 2f, markY);
                    holeX = frontBottomX - 19f / unitScale;
                    worldX = originX + holeX * this.ApaCos + holeY * this.ApaSin;
                    worldY = originY - holeX * this.ApaSin + holeY * this.ApaCos;
                    markX = (worldX - this._xminPl) * K + X0;
                    markY = (this._ymaxPl - worldY) * K + Y0;
                    gr.DrawLine(p, markX, markY - 2f, markX, markY + 2f);
                    gr.DrawLine(p, markX - 2f, markY, markX + 2f, markY);
                    // Extra marks appear only for positions 1 to 4, with 5 − _extBarPos of them,
                    // starting 4.88 inside the bar end and stepping back by 3. For position 2,
                    // barEndX = frontX + 12.88, so marks fall at frontX + 8, + 5 and + 2. Every
                    // position ends its row at frontX + 2.
                    if (this._extBarPos < 5)
                    {
                        holeX = barEndX - 4.88f / unitScale;
                        int extraHoles = 5 - this._extBarPos;
                        for (int i = 0; i < extraHoles; i++)
                        {
                            worldX = originX + holeX * this.ApaCos + holeY * this.ApaSin;
                            worldY = originY - holeX * this.ApaSin + holeY * this.ApaCos;
                            markX = (worldX - this._xminPl) * K + X0;
                            markY = (this._ymaxPl - worldY) * K + Y0;
                            gr.DrawLine(p, markX, markY - 2f, markX, markY + 2f);
                            gr.DrawLine(p, markX - 2f, markY, markX + 2f, markY);
                            holeX -= 3f / unitScale;
                        }
                    }
                }
                else if (RiggingBot == Rigging.VTX_V20_AF_EXT_REAR || RiggingBot == Rigging.VTX_V20_AF_2_EXT_REAR)
                {
                    // Rear extension: same bar length, band, clamp and marks as the front branch,
                    // but every x offset is measured backward from rearX instead of forward from
                    // frontX.
                    outline = new PointF[4];
                    float barLength = (15.88f - (float)(this._extBarPos - 1) * 3f) / unitScale;
                    float barTopY = rearTopY - 3.75f / unitScale;
                    float barBottomY = rearTopY - 0.25f / unitScale;
                    worldX = originX + rearX * this.ApaCos + barTopY * this.ApaSin;
                    worldY = originY - rearX * this.ApaSin + barTopY * this.ApaCos;
                    outline[0] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    // The bar end lies behind the rear edge. For position 1 it is at rearX − 15.88
                    // before scaling.
                    float barEndX = rearX - barLength;
                    worldX = originX + barEndX * this.ApaCos + barTopY * this.ApaSin;
                    worldY = originY - barEndX * this.ApaSin + barTopY * this.ApaCos;
                    outline[1] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    worldX = originX + barEndX * this.ApaCos + barBottomY * this.ApaSin;
                    worldY = originY - barEndX * this.ApaSin + barBottomY * this.ApaCos;
                    outline[2] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    worldX = originX + rearX * this.ApaCos + barBottomY * this.ApaSin;
                    worldY = originY - rearX * this.ApaSin + barBottomY * this.ApaCos;
                    outline[3] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    gr.DrawLines(p, outline);
                    // At position 5 the 3-unit stub goes ahead of frontX, mirroring the front
                    // branch's stub behind rearX.
                    if (this._extBarPos == 5)
                    {
                        worldX = originX + frontX * this.ApaCos + barTopY * this.ApaSin;
                        worldY = originY - frontX * this.ApaSin + barTopY * this.ApaCos;
                        outline[0] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                        float stubX = frontX + 3f / unitScale;
                        worldX = originX + stubX * this.ApaCos + barTopY * this.ApaSin;
                        worldY = originY - stubX * this.ApaSin + barTopY * this.ApaCos;
                        outline[1] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                        worldX = originX + stubX * this.ApaCos + barBottomY * this.ApaSin;
                        worldY = originY - stubX * this.ApaSin + barBottomY * this.ApaCos;
                        outline[2] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                        worldX = originX + frontX * this.ApaCos + barBottomY * this.ApaSin;
                        worldY = originY - frontX * this.ApaSin + barBottomY * this.ApaCos;
                        outline[3] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                        gr.DrawLines(p, outline);
                    }
                    outline = new PointF[8];
                    float clampOffset = 3.51f / unitScale;
                    float clampWidth = 3.25f / unitScale;
                    // Clamp x offsets are negated relative to the front branch. The clamp spans
                    // barEndX + 3.51 back to barEndX − 3.25, with its bevels on the outer side.
                    float clampX = barEndX + clampOffset;
                    worldX = originX + clampX * this.ApaCos + barBottomY * this.ApaSin;
                    worldY = originY - clampX * this.ApaSin + barBottomY * this.ApaCos;
                    outline[0] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    lipY = barBottomY + 2.75f / unitScale;
                    float clampY = lipY - bevel;
                    worldX = originX + clampX * this.ApaCos + clampY * this.ApaSin;
                    worldY = originY - clampX * this.ApaSin + clampY * this.ApaCos;
                    outline[1] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    clampX -= bevel;
                    worldX = originX + clampX * this.ApaCos + lipY * this.ApaSin;
                    worldY = originY - clampX * this.ApaSin + lipY * this.ApaCos;
                    outline[2] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    clampX = barEndX - clampWidth + bevel;
                    worldX = originX + clampX * this.ApaCos + lipY * this.ApaSin;
                    worldY = originY - clampX * this.ApaSin + lipY * this.ApaCos;
                    outline[3] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    clampX -= bevel;
                    worldX = originX + clampX * this.ApaCos + clampY * this.ApaSin;
                    worldY = originY - clampX * this.ApaSin + clampY * this.ApaCos;
                    outline[4] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    clampY = barTopY + bevel;
                    worldX = originX + clampX * this.ApaCos + clampY * this.ApaSin;
                    worldY = originY - clampX * this.ApaSin + clampY * this.ApaCos;
                    outline[5] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    clampX += bevel;
                    worldX = originX + clampX * this.ApaCos + barTopY * this.ApaSin;
                    worldY = originY - clampX * this.ApaSin + barTopY * this.ApaCos;
                    outline[6] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    worldX = originX + barEndX * this.ApaCos + barTopY * this.ApaSin;
                    worldY = originY - barEndX * this.ApaSin + barTopY * this.ApaCos;
                    outline[7] = new PointF((worldX - this._xminPl) * K + X0, (this._ymaxPl - worldY) * K + Y0);
                    gr.DrawLines(p, outline);
                    outline = null;
                    // Holes are mirrored: barEndX + 2.13, then + 0.13 and − 1.87, on the same line
                    // topY + 1.38.
                    holeX = barEndX + 2.13f / unitScale;
                    holeY = frontBottomY + 5.38f / unitScale;
                    worldX = originX + holeX * this.ApaCos + holeY * this.ApaSin;
                    worldY = originY - holeX * this.ApaSin + holeY * this.ApaCos;
                    float markX = (worldX - this._xminPl) * K + X0;
                    float markY = (this._ymaxPl - worldY) * K + Y0;
                    // The three row holes are also stored in world coordinates, before the pixel
                    // mapping, in slots 10, 9 and 8 in that order. Code reading THX/THY therefore
                    // gets positions that do not depend on zoom or pan. The fourth, lower hole is
                    // not stored.
                    this.THX[10] = worldX;
                    this.THY[10] = worldY;
                    PointF[] diamond = new PointF[]
                    {
                        new PointF(markX, markY + 3f),
                        new PointF(markX + 3f, markY),
                        new PointF(markX, markY - 3f),
                        new PointF(markX - 3f, markY)
                    };
                    gr.FillPolygon(Brushes.Black, diamond);
                    holeX -= 2f / unitScale;
                    worldX = originX + holeX * this.ApaCos + holeY * this.ApaSin;
                    worldY = originY - holeX * this.ApaSin + holeY * this.ApaCos;
                    markX = (worldX - this._xminPl) * K + X0;
                    markY = (this._ymaxPl - worldY) * K + Y0;
                    this.THX[9] = worldX;
                    this.THY[9] = worldY;
                    diamond = new PointF[]
                    {
                        new PointF(markX, markY + 3f),
                        new PointF(markX + 3f, markY),
                        new PointF(markX, markY - 3f),
                        new PointF(markX - 3f, markY)
                    };
                    gr.FillPolygon(Brushes.Black, diamond);
                    holeX -= 2f / unitScale;
                    worldX = originX + holeX * this.ApaCos + holeY * this.ApaSin;
                    worldY = originY - holeX * this.ApaSin + holeY * this.ApaCos;
                    markX = (worldX - this._xminPl) * K + X0;
                    markY = (this._ymaxPl - worldY) * K + Y0;
                    this.THX[8] = worldX;
                    this.THY[8] = worldY;
                    diamond = new PointF[]
                    {
                        new PointF(markX, markY + 3f),
                        new PointF(markX + 3f, markY),
                        new PointF(markX, markY - 3f),
                        new PointF(markX - 3f, markY)
                    };
                    gr.FillPolygon(Brushes.Black, diamond);
                    holeY -= 2f / unitScale;
                    worldX = originX + holeX * this.ApaCos + holeY * this.ApaSin;
                    worldY = originY - holeX * this.ApaSin + holeY * this.ApaCos;
                    markX = (worldX - this._xminPl) * K + X0;
                    markY = (this._ymaxPl - worldY) * K + Y0;
                    diamond = new PointF[]
                    {
                        new PointF(markX, markY + 3f),
                        new PointF(markX + 3f, markY),
                        new PointF(markX, markY - 3f),
                        new PointF(markX - 3f, markY)
                    };
                    gr.FillPolygon(Brushes.Black, diamond);
                    // bottomY equals frontBottomY, so these marks sit on the same line as in the
                    // front branch, measured 1, 10 and 19 ahead of rearX.
                    holeY = bottomY + 2f / unitScale;
                    holeX = rearX + 1f / unitScale;
                    worldX = originX + holeX * this.ApaCos + holeY * this.ApaSin;
                    worldY = originY - holeX * this.ApaSin + holeY * this.ApaCos;
                    markX = (worldX - this._xminPl) * K + X0;
                    markY = (this._ymaxPl - worldY) * K + Y0;
                    gr.DrawLine(p, markX, markY - 2f, markX, markY + 2f);
                    gr.DrawLine(p, markX - 2f, markY, markX + 2f, markY);
                    holeX = rearX + 10f / unitScale;
                    worldX = originX + holeX * this.ApaCos + holeY * this.ApaSin;
                    worldY = originY - holeX * this.ApaSin + holeY * this.ApaCos;
                    markX = (worldX - this._xminPl) * K + X0;
                    markY = (this._ymaxPl - worldY) * K + Y0;
                    gr.DrawLine(p, markX, markY - 2f, markX, markY + 2f);
                    gr.DrawLine(p, markX - 2f, markY, markX + 2f, markY);
                    holeX = rearX + 19f / unitScale;
                    worldX = originX + holeX * this.ApaCos + holeY * this.ApaSin;
                    worldY = originY - holeX * this.ApaSin + holeY * this.ApaCos;
                    markX = (worldX - this._xminPl) * K + X0;
                    markY = (this._ymaxPl - worldY) * K + Y0;
                    gr.DrawLine(p, markX, markY - 2f, markX, markY + 2f);
                    gr.DrawLine(p, markX - 2f, markY, markX + 2f, markY);
                    // Mirror of the front rule. For position 2, barEndX = rearX − 12.88, so marks
                    // fall at rearX − 8, − 5 and − 2.
                    if (this._extBarPos < 5)
                    {
                        holeX = barEndX + 4.88f / unitScale;
                        int extraHoles = 5 - this._extBarPos;
                        for (int i = 0; i < extraHoles; i++)
                        {
                            worldX = originX + holeX * this.ApaCos + holeY * this.ApaSin;
                            worldY = originY - holeX * this.ApaSin + holeY * this.ApaCos;
                            markX = (worldX - this._xminPl) * K + X0;
                            markY = (this._ymaxPl - worldY) * K + Y0;
                            gr.DrawLine(p, markX, markY - 2f, markX, markY + 2f);
                            gr.DrawLine(p, markX - 2f, markY, markX + 2f, markY);
                            holeX += 3f / unitScale;
                        }
                    }
                }
            }
            outline = null;
            rail = null;
        }

        /// <summary>
        /// Draws grey grid lines across the whole of panelPlotA at every multiple of _stepGr inside
        /// the plot bounds. World values map to pixels as (_ymaxPl − v)·Hgr vertically and (v −
        /// _xminPl)·Wgr horizontally. Both loops end only by stepping past a limit, so _stepGr must
        /// be positive.
        /// </summary>
        private void DrawGridArray(Graphics gr)
		{
			int height = panelPlotA.Height;
			int width = panelPlotA.Width;
			using (Pen pen = new Pen(Color.Gray))
			{
				pen.Width = 1f;
				pen.DashCap = DashCap.Flat;
				float lineX = width - 4f * Wgr;
				float lineY = _ymaxPl * Hgr;
                float gridValue;
				// Positive pass: lines at _stepGr, 2·_stepGr and so on, while the value stays
				// below _ymaxPl. If _ymaxPl is not above one step, this pass draws nothing.
				if (_ymaxPl > _stepGr)
				{
					gridValue = _stepGr;
					for (; ; )
					{
						lineY = (_ymaxPl - gridValue) * Hgr;
						gr.DrawLine(pen, 0f, lineY, (float)width, lineY);
						// The value is incremented before the test, so the last line drawn is the
						// largest multiple strictly below _ymaxPl. With _ymaxPl = 10 and step 2,
						// lines appear at 2, 4, 6 and 8, and 10 stops the loop.
						if ((gridValue += _stepGr) >= _ymaxPl)
						{
							break;
						}
					}
				}
				// Zero-and-down pass: the do-while always draws the 0 line, even when 0 lies
				// outside the bounds. It continues at −step, −2·step and so on while the value
				// stays above _yminPl. With _yminPl = −5 and step 2, it draws 0, −2 and −4.
				gridValue = 0f;
				do
				{
					lineY = (_ymaxPl - gridValue) * Hgr;
					gr.DrawLine(pen, 0f, lineY, (float)width, lineY);
				}
				while (!((gridValue -= _stepGr) <= _yminPl));
				int lineHeight = height;
				// Vertical lines follow the same two-pass rule on x against _xmaxPl and _xminPl.
				if (_xmaxPl > _stepGr)
				{
					gridValue = _stepGr;
					for (; ; )
					{
						// Columns are offset from _xminPl, so the world value _xminPl lands at
						// pixel 0.
						lineX = (gridValue - _xminPl) * Wgr + 0f;
						gr.DrawLine(pen, lineX, 0f, lineX, (float)lineHeight);
						if ((gridValue += _stepGr) >= _xmaxPl)
						{
							break;
						}
					}
				}
				gridValue = 0f;
				do
				{
					lineX = (gridValue - _xminPl) * Wgr + 0f;
					gr.DrawLine(pen, lineX, 0f, lineX, (float)lineHeight);
				}
				while (!((gridValue -= _stepGr) <= _xminPl));
			}
		}

		/// <summary>
		/// Plots each enabled response curve on panFR, with x proportional to log10 of frequency
		/// and y falling as level rises. Samples below PminFR are left out. Each above-floor run is
		/// drawn as its own polyline, with its ends extended to where the curve crosses the panel's
		/// bottom edge.
		/// </summary>
		private void DrawFRmf(Graphics gr)
		{
			// Buffer for one run. 27 slots are enough: a run that starts at sample 0 holds at most
			// its 27 samples. A run that starts later has one entry point plus samples up to the
			// one before the exit sample, plus one exit point, which is never more than 27.
			PointF[] points = new PointF[27];
			PointF[] segment = null;
			// 40 level units span Yh pixels. A level equal to PmaxFR plots at y = 0, and one 40
			// below plots at y = Yh.
			float scaleY = Yh / 40f;
			// Anti-aliasing is switched on only for this method. The previous mode is saved here
			// and restored at the end.
			SmoothingMode smoothingMode = gr.SmoothingMode;
			gr.SmoothingMode = SmoothingMode.AntiAlias;
			// penUp means no run is open. It is reset for each curve, so a run never joins points
			// from two different curves.
			bool penUp = true;
			int count = 0;
			// The bottom edge of panFR, used as the clipping line when a curve crosses the floor.
			PointF floorStart = new PointF(0f, (float)panFR.Height);
			PointF floorEnd = new PointF((float)panFR.Width, (float)panFR.Height);
			// Six series are checked, each with 27 samples in _levFR. _bFR chooses which series
			// are drawn, and clrFR gives the colour of each.
			for (int i = 0; i < 6; i++)
			{
				if (_bFR[i])
				{
					penUp = true;
					using (Pen pen = new Pen(clrFR[i]))
					{
						pen.Width = 2f;
						for (int j = 0; j < 27; j++)
						{
							// Samples at exactly PminFR count as visible.
							if (_levFR[i, j] >= PminFR)
							{
								if (penUp)
								{
									penUp = false;
									// Entering above the floor after a point below it: the run
									// starts at the crossing with the bottom edge, not at the
									// previous sample, and goes on to this sample. t is the
									// fraction of the way from the previous point to this one.
									if (j > 0)
									{
										// The x position uses frequency relative to 20: a
										// frequency of 20 maps to x = 0, and 200 maps to x =
										// CoefX. The same mapping is used at every point of the
										// curve.
										PointF from = new PointF((float)(CoefX * Math.Log10(_frequency[j - 1] / 20f)), (PmaxFR - _levFR[i, j - 1]) * scaleY);
										PointF to = new PointF((float)(CoefX * Math.Log10(_frequency[j] / 20f)), (PmaxFR - _levFR[i, j]) * scaleY);
										LineSLineS(from, to, floorStart, floorEnd, out double t, out _);
										points[0].X = (float)(from.X + t * (to.X - from.X));
										points[0].Y = (float)(from.Y + t * (to.Y - from.Y));
										points[1] = to;
										count = 2;
									}
									else
									{
										// A run that begins at the first sample has no earlier
										// point to clip from, so it starts at the sample itself.
										points[0].X = (float)(CoefX * Math.Log10(_frequency[j] / 20f));
										points[0].Y = (PmaxFR - _levFR[i, j]) * scaleY;
										count = 1;
									}
								}
								else
								{
									// While a run is open, each further visible sample is appended
									// unchanged.
									points[count].X = (float)(CoefX * Math.Log10(_frequency[j] / 20f));
									points[count].Y = (PmaxFR - _levFR[i, j]) * scaleY;
									count++;
								}
							}
							else if (!penUp)
							{
								// Leaving the visible range: the segment from the last kept point
								// to this below-floor sample is cut at the bottom edge. The cut
								// point becomes the end of the run, and the below-floor sample
								// itself is not stored.
								PointF from = points[count - 1];
								PointF to = new PointF((float)(CoefX * Math.Log10(_frequency[j] / 20f)), (PmaxFR - _levFR[i, j]) * scaleY);
								LineSLineS(from, to, floorStart, floorEnd, out double t, out _);
								points[count].X = (float)(from.X + t * (to.X - from.X));
								points[count].Y = (float)(from.Y + t * (to.Y - from.Y));
								count++;
								// The finished run is copied into an array of the exact length,
								// because DrawLines takes the whole array it is given.
								if (count > 1)
								{
									segment = new PointF[count];
									for (int k = 0; k < count; k++)
									{
										segment[k] = points[k];
									}
									gr.DrawLines(pen, segment);
								}
								penUp = true;
							}
						}
						// A run still open after the last sample has not yet been drawn, so it is
						// flushed here. A single isolated point is skipped because it cannot form
						// a line.
						if (!penUp && count > 1)
						{
							segment = new PointF[count];
							for (int k = 0; k < count; k++)
							{
								segment[k] = points[k];
							}
							gr.DrawLines(pen, segment);
						}
					}
				}
			}
			// Restores the caller's smoothing mode, so later drawing on the same Graphics is not
			// affected.
			gr.SmoothingMode = smoothingMode;
			points = null;
			segment = null;
		}
	}
}
