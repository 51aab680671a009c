/*
 * Draws a top plan view of a frame, its rail and a row of frame holes onto a Graphics, then, for
 * the front or rear extension riggings, an extension bar with its holes and crosses. Every point
 * is built in plan units from constants divided by unitScale, rotated by rotX/rotY and mapped to
 * pixels by toScreen. The extension branches also write rotated hole coordinates into THX/THY and
 * Xpb_eb/Ypb_eb, and the rear branch ends by calling Recalculate, so painting changes these
 * fields.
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
/// K is pixels per plan unit, and X0, Y0 are the pixel offset of the plot origin; all three are
/// used only inside toScreen.
/// </summary>
private void DrawTopAFT_V20(Graphics gr, float K, float X0, float Y0)
{
    var frame = new PointF[4];
    var rail = new PointF[6];
    using (var pen1 = new Pen(Color.Black))
    {
        pen1.Width = 2f;
        pen1.DashCap = DashCap.Flat;
        // Every dimension below is a constant divided by unitScale, which is 12, or 12 × M2Ft when
        // _nUnits is 2; with the default, 4f / unitScale is about 0.333.
        float unitScale = 12f;
        if (_nUnits == 2)
        {
            unitScale *= M2Ft;
        }

        // rotX and rotY give rotated but unscaled plan coordinates, which is the form stored in
        // THX, THY, Xpb_eb and Ypb_eb.
        Func<float, float, float> rotX = (px, py) => px * _apa1Cos + py * _apa1Sin;
        Func<float, float, float> rotY = (px, py) => -px * _apa1Sin + py * _apa1Cos;
        // The y axis is flipped, so a point whose rotY equals _ymaxPl lands on Y0 and larger plan
        // y moves up the screen, while rotX equal to _xminPl lands on X0.
        Func<float, float, PointF> toScreen = (px, py) =>
            new PointF((rotX(px, py) - _xminPl) * K + X0, (_ymaxPl - rotY(px, py)) * K + Y0);
        // Holes are diamonds with a 3-pixel half-diagonal in screen space, so their size stays the
        // same whatever K is.
        Action<PointF> fillHole = p => gr.FillPolygon(Brushes.Black, new[]
        {
            new PointF(p.X, p.Y + 3f),
            new PointF(p.X + 3f, p.Y),
            new PointF(p.X, p.Y - 3f),
            new PointF(p.X - 3f, p.Y)
        });
        // Crosses are 4-pixel plus signs drawn with the 2-pixel pen.
        Action<PointF> drawCross = p =>
        {
            gr.DrawLine(pen1, p.X, p.Y - 2f, p.X, p.Y + 2f);
            gr.DrawLine(pen1, p.X - 2f, p.Y, p.X + 2f, p.Y);
        };

        // Frame
        float front = 0.39f / unitScale;
        float side = 0.39f / unitScale;
        frame[0] = toScreen(front, side);
        // rear lies Fmin / unitScale behind front, so the frame's length follows Fmin while its
        // width stays fixed at 4 / unitScale.
        float rear = front - Fmin / unitScale;
        frame[1] = toScreen(rear, side);
        float far = side + 4f / unitScale;
        frame[2] = toScreen(rear, far);
        frame[3] = toScreen(front, far);
        gr.DrawPolygon(pen1, frame);

        // Rail
        float railX = rear + 2.25f / unitScale;
        float railY = far;
        // The rail rises 1.75 from the far edge, bevels 0.5 in both x and y, runs 16.5 along x,
        // bevels back down and drops to far; railTop keeps the flat top's y for the extension bar.
        rail[0] = toScreen(railX, railY);
        railY += 1.75f / unitScale;
        rail[1] = toScreen(railX, railY);
        float bevel = 0.5f / unitScale;
        railX += bevel;
        railY += bevel;
        float railTop = railY;
        rail[2] = toScreen(railX, railY);
        railX += 16.5f / unitScale;
        rail[3] = toScreen(railX, railY);
        railX += bevel;
        railY -= bevel;
        rail[4] = toScreen(railX, railY);
        railY = far;
        rail[5] = toScreen(railX, railY);
        gr.DrawLines(pen1, rail);

        // Frame holes
        float frameHoleX = front - 1.81f / unitScale;
        float frameHoleY = far + 1.125f / unitScale;
        float frameHoleStep = 2.876f / unitScale;
        for (int i = 0; i < 6; i++)
        {
            fillHole(toScreen(frameHoleX, frameHoleY));
            frameHoleX -= frameHoleStep;
        }

        if (RiggingTop == Rigging.VTX_V20_FT_EXT_FRONT || RiggingTop == Rigging.VTX_V20_FT_2_EXT_FRONT)
        {
            var points = new PointF[4];
            // dist shrinks by 3 for each _extBarPos step, so position 1 gives 15.88 / unitScale
            // and position 5 gives 3.88 / unitScale.
            var dist = (15.88f - (_extBarPos - 1) * 3f) / unitScale;
            float y1 = side + 3.75f / unitScale;
            float y2 = side + 0.25f / unitScale;
            float barEnd = front + dist;
            points[0] = toScreen(front, y1);
            points[1] = toScreen(barEnd, y1);
            points[2] = toScreen(barEnd, y2);
            points[3] = toScreen(front, y2);
            gr.DrawLines(pen1, points);
            // At position 5 only, a short 3-unit bracket is drawn off the rear end, with a cross 1
            // unit inside its outer edge.
            if (_extBarPos == 5)
            {
                float x1 = rear - 3f / unitScale;
                points[0] = toScreen(rear, y1);
                points[1] = toScreen(x1, y1);
                points[2] = toScreen(x1, y2);
                points[3] = toScreen(rear, y2);
                gr.DrawLines(pen1, points);
                drawCross(toScreen(x1 + 1f / unitScale, (y1 + y2) / 2f));
            }
            // Ext bar
            points = new PointF[8];
            // The eight-point outline starts 2.75 behind barEnd, climbs to railTop with a bevelled
            // corner, runs out to 3.25 past barEnd, bevels down to y2 and closes back at barEnd.
            float inset = 2.75f / unitScale;
            float overhang = 3.25f / unitScale;
            float x2 = barEnd - inset;
            points[0] = toScreen(x2, y1);
            float y3 = railTop - bevel;
            points[1] = toScreen(x2, y3);
            float x3 = x2 + bevel;
            points[2] = toScreen(x3, railTop);
            float x4 = barEnd + overhang - bevel;
            points[3] = toScreen(x4, railTop);
            float x5 = x4 + bevel;
            points[4] = toScreen(x5, y3);
            y3 = y2 + bevel;
            points[5] = toScreen(x5, y3);
            points[6] = toScreen(x5 - bevel, y2);
            points[7] = toScreen(barEnd, y2);
            gr.DrawLines(pen1, points);
            // Holes
            float holeX = barEnd - 0.56f / unitScale;
            float holeY = y2 + 5f / unitScale;
            // Hole coordinates are stored rotated but unscaled; the front bar fills THX/THY slots
            // 0 and 1, and the third hole, 2.5 below the second, goes to Xpb_eb/Ypb_eb.
            THX[0] = rotX(holeX, holeY);
            THY[0] = rotY(holeX, holeY);
            fillHole(toScreen(holeX, holeY));
            holeX += 2.5f / unitScale;
            THX[1] = rotX(holeX, holeY);
            THY[1] = rotY(holeX, holeY);
            fillHole(toScreen(holeX, holeY));
            holeY -= 2.5f / unitScale;
            Xpb_eb = rotX(holeX, holeY);
            Ypb_eb = rotY(holeX, holeY);
            fillHole(toScreen(holeX, holeY));
            holeY = far - 2f / unitScale;
            // Three fixed crosses sit at 1, 10 and 19 behind front, 2 units inside far, on the
            // same line as the position crosses below.
            drawCross(toScreen(front - 1f / unitScale, holeY));
            drawCross(toScreen(front - 10f / unitScale, holeY));
            drawCross(toScreen(front - 19f / unitScale, holeY));
            if (_extBarPos < 5)
            {
                holeX = barEnd - 4.88f / unitScale;
                // For example, _extBarPos 2 gives num 3, so crosses are drawn at barEnd − 4.88, −
                // 7.88 and − 10.88 (each divided by unitScale); position 5 or more draws none.
                int num = 5 - _extBarPos;
                for (int i = 0; i < num; i++)
                {
                    drawCross(toScreen(holeX, holeY));
                    holeX -= 3f / unitScale;
                }
                // The method exits straight after these crosses, and Recalculate is reached only
                // through the rear branch.
                return;
            }
        }
        else if (RiggingTop == Rigging.VTX_V20_FT_EXT_REAR || RiggingTop == Rigging.VTX_V20_FT_2_EXT_REAR)
        {
            // This branch mirrors the front one: distances are subtracted from rear instead of
            // added to front, and the position-5 bracket sits off the front end.
            var points = new PointF[4];
            var dist = (15.88f - (_extBarPos - 1) * 3f) / unitScale;
            float y1 = side + 3.75f / unitScale;
            float y2 = side + 0.25f / unitScale;
            float barEnd = rear - dist;
            points[0] = toScreen(rear, y1);
            points[1] = toScreen(barEnd, y1);
            points[2] = toScreen(barEnd, y2);
            points[3] = toScreen(rear, y2);
            gr.DrawLines(pen1, points);
            if (_extBarPos == 5)
            {
                float x1 = front + 3f / unitScale;
                points[0] = toScreen(front, y1);
                points[1] = toScreen(x1, y1);
                points[2] = toScreen(x1, y2);
                points[3] = toScreen(front, y2);
                gr.DrawLines(pen1, points);
                drawCross(toScreen(x1 - 1f / unitScale, (y1 + y2) / 2f));
            }
            // Ext bar
            points = new PointF[8];
            float inset = 2.75f / unitScale;
            float overhang = 3.25f / unitScale;
            float x2 = barEnd + inset;
            points[0] = toScreen(x2, y1);
            float y3 = railTop - bevel;
            points[1] = toScreen(x2, y3);
            float x3 = x2 - bevel;
            points[2] = toScreen(x3, railTop);
            float x4 = barEnd - overhang + bevel;
            points[3] = toScreen(x4, railTop);
            float x5 = x4 - bevel;
            points[4] = toScreen(x5, y3);
            y3 = y2 + bevel;
            points[5] = toScreen(x5, y3);
            points[6] = toScreen(x5 + bevel, y2);
            points[7] = toScreen(barEnd, y2);
            gr.DrawLines(pen1, points);
            // Holes
            float holeX = barEnd + 0.56f / unitScale;
            float holeY = y2 + 5f / unitScale;
            // The rear holes fill THX/THY slots 10 and 9, walking back toward the frame, and write
            // the same Xpb_eb/Ypb_eb as the front branch.
            THX[10] = rotX(holeX, holeY);
            THY[10] = rotY(holeX, holeY);
            fillHole(toScreen(holeX, holeY));
            holeX -= 2.5f / unitScale;
            THX[9] = rotX(holeX, holeY);
            THY[9] = rotY(holeX, holeY);
            fillHole(toScreen(holeX, holeY));
            holeY -= 2.5f / unitScale;
            Xpb_eb = rotX(holeX, holeY);
            Ypb_eb = rotY(holeX, holeY);
            fillHole(toScreen(holeX, holeY));
            holeY = far - 2f / unitScale;
            drawCross(toScreen(rear + 1f / unitScale, holeY));
            drawCross(toScreen(rear + 10f / unitScale, holeY));
            drawCross(toScreen(rear + 19f / unitScale, holeY));
            if (_extBarPos < 5)
            {
                holeX = barEnd + 4.88f / unitScale;
                int num = 5 - _extBarPos;
                for (int i = 0; i < num; i++)
                {
                    drawCross(toScreen(holeX, holeY));
                    holeX += 3f / unitScale;
                }
            }
            // This call comes after all the rotated hole positions are stored, so those fields
            // already hold this draw's values when Recalculate runs.
            Recalculate();
        }
    }
}
}
}
