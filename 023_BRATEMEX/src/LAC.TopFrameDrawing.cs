// ReSharper disable InconsistentNaming

namespace BRATEMEX
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;

  ///////////////////////////////////////////////////////////////////////////////
  public partial class LAC : Form
  {
    // ReSharper disable all UnusedParameter.Local

    private void DrawV20_AF_T_N(Graphics gr,
      Rectangle rect,
      StringFormat strForm,
      bool bPrint)
    {
      // The pen width for every outline and cross in this method; labels and markers use fixed
      // pixel sizes instead.
      const float fLineWidth = 2;
      // This sets the caller's StringFormat to centred, so each number is drawn centred on the x
      // passed to DrawString, which is the hole position. The change stays on the caller's object
      // after the method returns.
      strForm.Alignment = StringAlignment.Center;
      // Frame height comes from panelTopFrame's height, not from rect: 55% on screen and 40% when
      // bPrint is set.
      float hh = 0.55F*panelTopFrame.Height;
      if (bPrint)
        hh = 0.4F*panelTopFrame.Height;

      // scale
      float scale = hh/0.5208333F;
      // hh stands for 0.5208333 units, and inch is a twelfth of scale, so hh spans 6.25 inches.
      // For example, with a panel 200 px high and bPrint false: hh = 110, scale ≈ 211.2 and inch ≈
      // 17.6 px.
      float inch = scale/12; // pixels/inch

      // rigging point #1
      float h = 1.6666666F*scale;
      // h is 1.6666666 × 12 = 20 inches wide, and x centres that width inside rect.
      float x = (rect.Width - h)/2.0F + rect.X;
      // The top of the rigging bar sits at 40% of rect's height.
      float y = 0.4F*rect.Height + rect.Y; // rigging point ypos
      // Every hole label in this method is drawn on this one row, a quarter of the way down rect.
      float txty = rect.Height/4 - 2 + rect.Y; // text ypos

      // The using block disposes the pen. All outlines, crosses and the extension drawings below
      // share it, so they all use the 2-px width.
      using (Pen pen = new Pen(Color.Black))
      {
        pen.Width = fLineWidth;
        // The main body starts t = 2.25 inches below y. With height hh − t, its bottom edge stays
        // at y + hh.
        float t = 2.25F*inch;
        gr.DrawRectangle(pen, x, y + t, h, hh - t);

        // This is an open six-point outline. It starts 0.25 inch right of x, rises to y with
        // 0.5-inch chamfered corners, runs 19.5 inches across and drops back to the body top. The
        // −1 pulls the right side in by one pixel.
        PointF[] points = new PointF[6];
        float cc = 0.5F*inch;
        float xx = x + 0.25F*inch;
        float ww = 19.5F*inch;
        points[0] = new PointF(xx, y + t);
        points[1] = new PointF(xx, y + cc);
        points[2] = new PointF(xx + cc, y);
        points[3] = new PointF(xx + ww - cc - 1, y);
        points[4] = new PointF(xx + ww - 1, y + cc);
        points[5] = new PointF(xx + ww - 1, y + t);
        gr.DrawLines(pen, points);

        // −1 means no hole gets a selection marker. Front/rear rig points are 1-based, but the
        // loop below indexes holes from 0, so one is subtracted.
        int frontRigPointSelected = -1;
        int rearRigPointSelected = -1;
        if (RiggingTop == Rigging.VTX_V20_AF ||
            RiggingTop == Rigging.VTX_V20_AF_EXT_REAR ||
            RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
          frontRigPointSelected = FrontRigPoint - 1;

        // With the extension-front variants, the loop's holes are labelled 4–14, so subtracting 4
        // maps rear point 4 to loop index 0. The extension-rear variants leave rear at −1, and
        // their rear points 12–14 are marked in their own branch.
        if (RiggingTop == Rigging.VTX_V20_AF)
          rearRigPointSelected = RearRigPoint - 1;
        else if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT ||
                 RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
          rearRigPointSelected = RearRigPoint - 4;

        // The 7-pt bold font is disposed at the end of the block. It is shared by the loop and
        // both extension branches.
        using (Font font = new Font("Arial", 7, FontStyle.Bold))
        {
          // All 11 loop holes share the first Y entry of the top-hole table, so they lie on one
          // horizontal line.
          float fHoleY = y + _data.FrameChartTopHolesY[0]*scale;
          int xHole = 0, yHole = 0;
          float fHoleX;
          // Indexes 0–10 of FrameChartTopHolesX are read, so that table needs at least 11 entries.
          for (int i = 0; i < 11; i++)
          {
            // rect.Width − x + 2·rect.X equals x + h, the body's right edge. Each table value is
            // therefore an offset from that edge, scaled to pixels.
            fHoleX = rect.Width - x +
                     _data.FrameChartTopHolesX[i]*scale +
                     2*rect.X;
            // Adding 0.5 before the int cast rounds a non-negative coordinate to the nearest
            // pixel.
            xHole = (int) (fHoleX + 0.5);
            yHole = (int) (fHoleY + 0.5);

            // Each hole is a 4×4 filled square with a 7-px cross over it.
            gr.FillRectangle(Brushes.Black, xHole - 2, yHole - 2, 4, 4);
            gr.DrawLine(pen, xHole, yHole - 3, xHole, yHole + 3);
            gr.DrawLine(pen, xHole - 3, yHole, xHole + 3, yHole);

            // shift text for holes 10 and 11
            if (i == 9)
              xHole--;
            else if (i == 10)
              xHole -= 2;

            // In the extension-front variants, labels read i+4, and a hole turns red only past
            // index 2. Otherwise labels read i+1. Any hole matching nErrHole1 or nErrHole2 is red.
            // xHole has already been nudged left for indexes 9 and 10, so only their text moves;
            // the cross stays put.
            if ((RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT ||
                 RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT) &&
              i > 2 &&
              (i == nErrHole1 || i == nErrHole2))
              gr.DrawString($"{i + 4}", font, Brushes.Red,
                xHole, txty, strForm);
            else if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT ||
                     RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
              gr.DrawString($"{i + 4}", font, Brushes.Black,
                xHole, txty, strForm);
            else if (i == nErrHole1 || i == nErrHole2)
              gr.DrawString($"{i + 1}", font, Brushes.Red,
                xHole, txty, strForm);
            else
              gr.DrawString($"{i + 1}", font, Brushes.Black,
                xHole, txty, strForm);

            // In single-point mode the blue diamond marks the computed CG point, not a chosen
            // hole. Its position does not depend on i.
            if (rbSinglePointYes.Checked)
            {
              float cgX;
              // _cgXaxis1 is converted with M2Ft when UnitsFeet is false, so cgX is always in the
              // same units as the table offsets.
              if (UnitsFeet)
                cgX = _cgXaxis1;
              else
                cgX = _cgXaxis1*M2Ft;

              // Angles at or beyond ±89 are skipped, which keeps Math.Cos away from zero. SA1 is
              // divided by RadDeg to get radians.
              if (SA1 > -89 && SA1 < 89)
              {
                // frontX is the CG distance along the tilted line, minus a fixed offset, plus a
                // tan term for the angle. For example, at SA1 = 0 with cgX = 1.0, frontX = 1.0 −
                // 0.0325 = 0.9675, so the marker sits 0.9675·scale px from the body's right edge.
                float frontX = (float) (cgX/Math.Cos(SA1/_data.RadDeg) -
                   0.032499998807907104 +
                   0.4592*Math.Tan(SA1/_data.RadDeg));

                // Unlike the hole positions, this x is truncated with no +0.5 rounding.
                xHole = (int) (rect.Width - x + frontX*scale + 2*rect.X);
                yHole = (int) (fHoleY);
                // The diamond has 6-px half-diagonals, centred on the point.
                PointF[] arrowPtF = new PointF[]
                {
                  new PointF(xHole, yHole + 6), new PointF(xHole + 6, yHole),
                  new PointF(xHole, yHole - 6), new PointF(xHole - 6, yHole)
                };
                gr.FillPolygon(Brushes.Blue, arrowPtF);
              }
            }
            else if (i == frontRigPointSelected ||
                     i == rearRigPointSelected)
            {
              // In two-point mode the diamond goes on the loop hole whose index matches the
              // selected front or rear index.
              PointF[] arrowPtF = new PointF[]
              {
                new PointF(xHole, yHole + 6), new PointF(xHole + 6, yHole),
                new PointF(xHole, yHole - 6), new PointF(xHole - 6, yHole)
              };
              gr.FillPolygon(Brushes.Blue, arrowPtF);
            }
          }

          // In the extension-front variants, a bar is drawn to the right of the body, and front
          // holes 1–3 are drawn separately on its rig piece.
          if (RiggingTop == Rigging.VTX_V20_AF_EXT_FRONT
          || RiggingTop == Rigging.VTX_V20_AF_2_EXT_FRONT)
          {
            PointF[] pointsExt = new PointF[4];
            // The bar gets 3 inches shorter per position. _extBarPos 1 gives 15.88 inches, and 5
            // gives 3.88 inches.
            float lenExt = (15.88F - (_extBarPos - 1)*3)*inch; //new for V2
            // The bar starts at the body's right edge, x + h.
            float leftX = x + h;
            float rightX = leftX + lenExt;
            // top and bottom sit 2 px inside the body, so bottom works out to y + hh − 2.
            float top = y + t + 2;
            float bottom = top + hh - t - 4;

            // There are three sides only. The open left side sits against the body.
            pointsExt[0] = new PointF(leftX, top);
            pointsExt[1] = new PointF(rightX, top);
            pointsExt[2] = new PointF(rightX, bottom);
            pointsExt[3] = new PointF(leftX, bottom);
            gr.DrawLines(pen, pointsExt);

            // At the last bar position, a 3-inch stub is also drawn left of the body, with one
            // cross 1 inch in from its outer end.
            if (_extBarPos == 5)
            {
              float newLeftX = x - 3*inch;
              pointsExt[0] = new PointF(x, top);
              pointsExt[1] = new PointF(newLeftX, top);
              pointsExt[2] = new PointF(newLeftX, bottom);
              pointsExt[3] = new PointF(x, bottom);
              gr.DrawLines(pen, pointsExt);

              float xCoor1 = newLeftX + 1*inch;
              float yCoor1 = (top + bottom)/2.0F;
              gr.DrawLine(pen, xCoor1, yCoor1 - 2, xCoor1, yCoor1 + 2);
              gr.DrawLine(pen, xCoor1 - 2, yCoor1, xCoor1 + 2, yCoor1);
            }

            // This is an open eight-point outline of the end rig piece. It starts 3.51 inches
            // inside the bar's right end, rises to y, runs out to 3.25 inches past the end, drops
            // to bottom and returns to rightX, with chamfers of cc.
            PointF[] pointsRig = new PointF[8];
            float rigH = 3.51F*inch;
            float rigV = 3.25F*inch;
            pointsRig[0] = new PointF(rightX - rigH, top);
            pointsRig[1] = new PointF(rightX - rigH, y + cc);
            pointsRig[2] = new PointF(rightX - rigH + cc, y);
            pointsRig[3] = new PointF(rightX + rigV - cc, y);
            pointsRig[4] = new PointF(rightX + rigV, y + cc);
            pointsRig[5] = new PointF(rightX + rigV, bottom - cc);
            pointsRig[6] = new PointF(rightX + rigV - cc, bottom);
            pointsRig[7] = new PointF(rightX, bottom);
            gr.DrawLines(pen, pointsRig);
            // CG horiz distance from front left corner:
            float cgIn = 2.13F*inch;
            // Hole 3 is 2.13 inches left of the bar's end and uses the second Y table entry. Holes
            // 2 and 1 follow at 2-inch steps to the right.
            fHoleX = rightX - cgIn; // xposition start hole #3 on array
            fHoleY = y + _data.FrameChartTopHolesY[1]*scale;
            xHole = (int) (fHoleX + 0.5F);
            yHole = (int) (fHoleY + 0.5F);

            gr.FillRectangle(Brushes.Black, xHole - 2, yHole - 2, 4, 4);
            gr.DrawLine(pen, xHole, yHole - 3, xHole, yHole + 3);
            gr.DrawLine(pen, xHole - 3, yHole, xHole + 3, yHole);
            // Label 3 turns red when nErrHole1 is 1. Labels 2 and 1 both test nErrHole1 against 0.
            gr.DrawString($"3", font, nErrHole1 == 1 ? Brushes.Red : Brushes.Black,
              fHoleX, txty, strForm);

            // The 1-based FrontRigPoint is compared directly here, and these diamonds appear only
            // in two-point mode.
            if (FrontRigPoint == 3 && rbSinglePointNo.Checked)
            {
              PointF[] arrowPtF = new PointF[]
              {
                new PointF(xHole, yHole + 6), new PointF(xHole + 6, yHole),
                new PointF(xHole, yHole - 6), new PointF(xHole - 6, yHole)
              };
              gr.FillPolygon(Brushes.Blue, arrowPtF);
            }

            // hole #2
            fHoleX += 2*inch;
            // Holes 3, 2 and 1 share yHole. Only the x is recomputed.
            xHole = (int) (fHoleX + 0.5F);
            gr.FillRectangle(Brushes.Black, xHole - 2, yHole - 2, 4, 4);
            gr.DrawLine(pen, xHole, yHole - 3, xHole, yHole + 3);
            gr.DrawLine(pen, xHole - 3, yHole, xHole + 3, yHole);
            gr.DrawString($"2", font, nErrHole1 == 0 ? Brushes.Red : Brushes.Black,
              fHoleX, txty, strForm);

            if (FrontRigPoint == 2 && rbSinglePointNo.Checked)
            {
              PointF[] arrowPtF = new PointF[]
              {
                new PointF(xHole, yHole + 6), new PointF(xHole + 6, yHole),
                new PointF(xHole, yHole - 6), new PointF(xHole - 6, yHole)
              };
              gr.FillPolygon(Brushes.Blue, arrowPtF);
            }

            // hole #1
            fHoleX += 2*inch;
            xHole = (int) (fHoleX + 0.5F);
            gr.FillRectangle(Brushes.Black, xHole - 2, yHole - 2, 4, 4);
            gr.DrawLine(pen, xHole, yHole - 3, xHole, yHole + 3);
            gr.DrawLine(pen, xHole - 3, yHole, xHole + 3, yHole);
            gr.DrawString($"1", font, nErrHole1 == 0 ? Brushes.Red : Brushes.Black,
              fHoleX, txty, strForm);

            if (FrontRigPoint == 1 && rbSinglePointNo.Checked)
            {
              PointF[] arrowPtF = new PointF[]
              {
                new PointF(xHole, yHole + 6), new PointF(xHole + 6, yHole),
                new PointF(xHole, yHole - 6), new PointF(xHole - 6, yHole)
              };
              gr.FillPolygon(Brushes.Blue, arrowPtF);
            }

            // indicate rigging point line QTY and HP
            fHoleY += 2.5F*inch;
            // This extra hole mark sits 2.5 inches below hole 1 and reuses hole 1's xHole.
            yHole = (int) (fHoleY + 0.5F);
            gr.FillRectangle(Brushes.Black, xHole - 2, yHole - 2, 4, 4);
            gr.DrawLine(pen, xHole, yHole - 3, xHole, yHole + 3);
            gr.DrawLine(pen, xHole - 3, yHole, xHole + 3, yHole);

            // Three crosses are placed 1.6 inches above the bottom, at 1, 10 and 19 inches left of
            // the bar's start. They fall inside the 20-inch body.
            float y1 = bottom - 1.6F*inch;
            float x1 = leftX - 10*inch;
            gr.DrawLine(pen, x1, y1 - 2, x1, y1 + 2);
            gr.DrawLine(pen, x1 - 2, y1, x1 + 2, y1);
            x1 = leftX - 1*inch;
            gr.DrawLine(pen, x1, y1 - 2, x1, y1 + 2);
            gr.DrawLine(pen, x1 - 2, y1, x1 + 2, y1);
            x1 = leftX - 19*inch;
            gr.DrawLine(pen, x1, y1 - 2, x1, y1 + 2);
            gr.DrawLine(pen, x1 - 2, y1, x1 + 2, y1);

            // draw remaining marks underneath box
            if (_extBarPos < 5)
            {
              // The count of crosses under the bar grows as the bar lengthens. For _extBarPos 1
              // there are 4 crosses, at 4.88, 7.88, 10.88 and 13.88 inches left of the bar's end,
              // and the last one lands 2 inches inside the bar's 15.88-inch length. At position 5
              // there are none.
              x1 = rightX - 4.88F*inch;
              int extCnt = 5 - _extBarPos;

              for (int i = 0; i < extCnt; i++)
              {
                gr.DrawLine(pen, x1, y1 - 2, x1, y1 + 2);
                gr.DrawLine(pen, x1 - 2, y1, x1 + 2, y1);
                x1 -= 3*inch;
              }
            }
          }
          else if (RiggingTop == Rigging.VTX_V20_AF_EXT_REAR ||
                   RiggingTop == Rigging.VTX_V20_AF_2_EXT_REAR)
          {
            // This is the mirror of the extension-front branch. The bar extends left from the
            // body's left edge x, and rear holes 12–14 sit on its rig piece.
            PointF[] pointsExt = new PointF[4];
            float lenExt = (15.88F - (_extBarPos - 1)*3)*inch; //new for V2
            float rightX = x;
            float leftX = rightX - lenExt;
            float top = y + t + 2;
            float bottom = top + hh - t - 4;

            pointsExt[0] = new PointF(rightX, top);
            pointsExt[1] = new PointF(leftX, top);
            pointsExt[2] = new PointF(leftX, bottom);
            pointsExt[3] = new PointF(rightX, bottom);
            gr.DrawLines(pen, pointsExt);

            // At the last bar position, the extra 3-inch stub goes on the body's right side
            // instead, with its cross 1 inch in from the outer end.
            if (_extBarPos == 5)
            {
              float newRightX = x + h;
              float newExtLen = 3*inch;
              float newLeftX = x + h + newExtLen;
              pointsExt[0] = new PointF(newRightX, top);
              pointsExt[1] = new PointF(newLeftX, top);
              pointsExt[2] = new PointF(newLeftX, bottom);
              pointsExt[3] = new PointF(newRightX, bottom);
              gr.DrawLines(pen, pointsExt);

              float xCoor1 = newLeftX - 1*inch;
              float yCoor1 = (top + bottom)/2.0F;
              gr.DrawLine(pen, xCoor1, yCoor1 - 2, xCoor1, yCoor1 + 2);
              gr.DrawLine(pen, xCoor1 - 2, yCoor1, xCoor1 + 2, yCoor1);
            }

            // This mirrors the front rig outline, measured from leftX.
            PointF[] pointsRig = new PointF[8];
            float rigH = 3.51F*inch;
            float rigV = 3.25F*inch;
            pointsRig[0] = new PointF(leftX + rigH, top);
            pointsRig[1] = new PointF(leftX + rigH, y + cc);
            pointsRig[2] = new PointF(leftX + rigH - cc, y);
            pointsRig[3] = new PointF(leftX - rigV + cc, y);
            pointsRig[4] = new PointF(leftX - rigV, y + cc);
            pointsRig[5] = new PointF(leftX - rigV, bottom - cc);
            pointsRig[6] = new PointF(leftX - rigV + cc, bottom);
            pointsRig[7] = new PointF(leftX, bottom);
            gr.DrawLines(pen, pointsRig);
            // CG horiz distance from rear right corner
            float cgIn = 2.13F*inch;
            // Hole 12 is 2.13 inches right of the bar's outer end. Holes 13 and 14 follow at
            // 2-inch steps to the left.
            fHoleX = leftX + cgIn;
            fHoleY = y + _data.FrameChartTopHolesY[1]*scale;

            // hole above rigging point # 12
            xHole = (int) (fHoleX + 0.5F) + 1;
            yHole = (int) (fHoleY + 0.5F);
            gr.FillRectangle(Brushes.Black, xHole - 2, yHole - 2, 4, 4);
            gr.DrawLine(pen, xHole, yHole - 3, xHole, yHole + 3);
            gr.DrawLine(pen, xHole - 3, yHole, xHole + 3, yHole);
            // nErrHole2 holds a 0-based index here, so 11 colours the label "12", 12 colours "13"
            // and 13 colours "14".
            gr.DrawString($"12", font,
              nErrHole2 == 11 ? Brushes.Red : Brushes.Black,
              fHoleX, txty, strForm);

            // The 1-based RearRigPoint is matched against the printed hole number.
            if (RearRigPoint == 12 && rbSinglePointNo.Checked)
            {
              PointF[] arrowPtF = new PointF[]
              {
                new PointF(xHole, yHole + 6), new PointF(xHole + 6, yHole),
                new PointF(xHole, yHole - 6), new PointF(xHole - 6, yHole)
              };
              gr.FillPolygon(Brushes.Blue, arrowPtF);
            }

            // hole above rigging point #13
            fHoleX -= 2*inch;
            xHole = (int) (fHoleX + 0.5F) + 1;
            gr.FillRectangle(Brushes.Black, xHole - 2, yHole - 2, 4, 4);
            gr.DrawLine(pen, xHole, yHole - 3, xHole, yHole + 3);
            gr.DrawLine(pen, xHole - 3, yHole, xHole + 3, yHole);
            gr.DrawString($"13", font,
              nErrHole2 == 12 ? Brushes.Red : Brushes.Black,
              fHoleX, txty, strForm);

            if (RearRigPoint == 13 && rbSinglePointNo.Checked)
            {
              PointF[] arrowPtF = new PointF[]
              {
                new PointF(xHole, yHole + 6), new PointF(xHole + 6, yHole),
                new PointF(xHole, yHole - 6), new PointF(xHole - 6, yHole)
              };
              gr.FillPolygon(Brushes.Blue, arrowPtF);
            }

            // hole above rigging point #14
            fHoleX -= 2*inch;
            xHole = (int) (fHoleX + 0.5F) + 1;
            gr.FillRectangle(Brushes.Black, xHole - 2, yHole - 2, 4, 4);
            gr.DrawLine(pen, xHole, yHole - 3, xHole, yHole + 3);
            gr.DrawLine(pen, xHole - 3, yHole, xHole + 3, yHole);
            gr.DrawString($"14", font,
              nErrHole2 == 13 ? Brushes.Red : Brushes.Black,
              fHoleX, txty, strForm);

            if (RearRigPoint == 14 && rbSinglePointNo.Checked)
            {
              PointF[] arrowPtF = new PointF[]
              {
                new PointF(xHole, yHole + 6), new PointF(xHole + 6, yHole),
                new PointF(xHole, yHole - 6), new PointF(xHole - 6, yHole)
              };
              gr.FillPolygon(Brushes.Blue, arrowPtF);
            }

            // "L" indicate rigging point line QTY and HP
            fHoleY += 2.5F*inch;
            // This mark sits 2.5 inches below hole 14, at hole 14's x.
            yHole = (int) (fHoleY + 0.5F);
            gr.FillRectangle(Brushes.Black, xHole - 2, yHole - 2, 4, 4);
            gr.DrawLine(pen, xHole, yHole - 3, xHole, yHole + 3);
            gr.DrawLine(pen, xHole - 3, yHole, xHole + 3, yHole);

            // The crosses are mirrored: 1, 10 and 19 inches right of the body's left edge.
            float y1 = bottom - 1.6F*inch;
            float x1 = rightX + 10*inch;
            gr.DrawLine(pen, x1, y1 - 2, x1, y1 + 2);
            gr.DrawLine(pen, x1 - 2, y1, x1 + 2, y1);
            x1 = rightX + 1*inch;
            gr.DrawLine(pen, x1, y1 - 2, x1, y1 + 2);
            gr.DrawLine(pen, x1 - 2, y1, x1 + 2, y1);
            x1 = rightX + 19*inch;
            gr.DrawLine(pen, x1, y1 - 2, x1, y1 + 2);
            gr.DrawLine(pen, x1 - 2, y1, x1 + 2, y1);

            // draw remaining marks underneath box
            if (_extBarPos < 5)
            {
              // These crosses start 4.88 inches right of the bar's outer end and step right, so
              // the spacing mirrors the front case.
              x1 = leftX + 4.88F*inch;
              int extCnt = 5 - _extBarPos;

              for (int i = 0; i < extCnt; i++)
              {
                gr.DrawLine(pen, x1, y1 - 2, x1, y1 + 2);
                gr.DrawLine(pen, x1 - 2, y1, x1 + 2, y1);
                x1 += 3*inch;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// The text is drawn inside rect after moving it 2 px right and down. rect is a struct passed
    /// by value, so the caller's rectangle does not move.
    /// </summary>
    private void DrawTextOffset(
      Graphics gr,
      Rectangle rect,
      string text,
      Font font)
    {
      rect.Offset(2, 2);
      StringFormat sf = new StringFormat();
      gr.DrawString(text, font, Brushes.Black, rect, sf);
    }

    /// <summary>
    /// This entry point draws the top frame chart. It returns at once unless the cluster is Flown
    /// with a frame.
    /// </summary>
    private void DrawTopFrame(
      Graphics gr,
      Rectangle rect,
      StringFormat strForm)
    {
      // Ground-stacked clusters and rigging without a frame draw nothing.
      if (RiggingTop == Rigging.No_Frame ||
          _clusterType == ClusterType.GroundStack)
        return;

      if (_clusterType != ClusterType.Flown)
        return;

      // The dispatch depends on the declared order of the Rigging enum: each range hands the whole
      // drawing to a dedicated method with bPrint = true. Reordering the enum members changes
      // which method runs.
      if (RiggingTop >= Rigging.VTX_V25_AF_T &&
          RiggingTop <= Rigging.VTX_V25_AF_EXT_FRONT_2)
      {
        DrawV25_AF_T(gr, rect, strForm, true);
        return;
      }
      else if (RiggingTop >= Rigging.VTX_V20_AF_T_FT &&
               RiggingTop <= Rigging.VTX_V20_AF_2_EXT_REAR)
      {
        DrawV20_AF_T_N(gr, rect, strForm, true);
        return;
      }
      else if (RiggingTop >= Rigging.VTX_V20_AF_EXT_FRONT_2 &&
               RiggingTop <= Rigging.VTX_V20_AF_EXT_REAR_2)
      {
        DrawV20_AF_T(gr, rect, strForm, true);
        return;
      }
      // The generic chart follows. When the first box is VT4886 or VT4883, it overwrites the
      // shared _data.TopFrameHeight and TopFrameDepth with table entry 9, from either the SF or AF
      // tables. Any later reader of those fields sees these values.
      bool bVT4883 = false;
      if (_dataTM[0] == BoxTypes.VT4886 ||
          _dataTM[0] == BoxTypes.VT4883)
      {
        bVT4883 = true;
        int h = 9; // bVT4883_Mid;
        if (RiggingTop == Rigging.SF)
        {
          _data.TopFrameHeight = _data.SFFrameHeight[h];
          _data.TopFrameDepth = _data.SFFrameDepth[h];
        }
        else
        {
          _data.TopFrameHeight = _data.AFFrameHeight[h];
          _data.TopFrameDepth = _data.AFFrameDepth[h];
        }
      }

      // The frame takes a third of rect's height and starts a third of the way down. It is centred
      // horizontally, and labels go 4 px below it. For example, with rect 500×300, TopFrameHeight
      // 0.5 and depth 1.5: h0 = 100, scale = 200, w = 300, x0 = 100.
      int h0 = rect.Height/3;
      float scale = h0/_data.TopFrameHeight;
      int w = (int) (_data.TopFrameDepth*scale);
      int x0 = (rect.Width - w)/2;
      int y0 = rect.Height/3;
      int txtYOffs = y0 + h0 + 4 + rect.Location.Y;

      // The hole count is 11 by default, 9 for the VT4883 family, 6 or 7 for SF, and 10 for
      // VTX_V25_AF_I. It must not exceed the length of the hole table that is read.
      int nHoles = 11;
      if (bVT4883)
        nHoles = 9;

      if (RiggingTop == Rigging.SF)
      {
        nHoles = 6;
        if (bVT4883)
          nHoles = 7;
      }
      else if (RiggingTop == Rigging.VTX_V25_AF_I)
      {
        nHoles = 10;
      }

      // In two-point mode the frame and holes are drawn before the markers, so the markers sit on
      // top. In single-point mode they are drawn afterwards, over the marker.
      if (rbSinglePointNo.Checked)
      {
        using (Pen pen = new Pen(Color.Black))
        {
          pen.Width = 2.0F;
          // Show frame
          gr.DrawRectangle(pen,
            rect.Width - x0 - w + rect.Location.X,
            y0 + rect.Location.Y, w, h0);
          using (Font fnt = new Font("Arial", 9, FontStyle.Bold))
          {
            for (int ii = 0; ii < nHoles; ii++)
            {
              int xCoor1;
              int yCoor1;
              if (bVT4883)
              {
                xCoor1 = (int)
                  ((rect.Width - x0 +
                    _data.FrameChartTopHolesX86[ii] * scale)) +
                   rect.Location.X;
                yCoor1 = (int)
                  ((y0 + _data.FrameChartTopHolesY86[ii] * scale)) +
                   rect.Location.Y;
              }
              else
              {
                xCoor1 = (int)
                  ((rect.Width - x0 +
                    _data.FrameChartTopHolesX[ii] * scale)) +
                   rect.Location.X;
                yCoor1 = (int)
                  ((y0 + _data.FrameChartTopHolesY[ii] * scale)) +
                   rect.Location.Y;
              }

              // Holes here are 8-px filled dots. Labels are 1-based and turn red when they match
              // either error index.
              gr.FillEllipse(
                Brushes.Black,
                new Rectangle(xCoor1 - 4, yCoor1 - 4, 8, 8));
              if (ii == nErrHole1 || ii == nErrHole2)
                gr.DrawString($"{ii + 1}", fnt,
                  Brushes.Red,
                  xCoor1, txtYOffs, strForm);
              else
                gr.DrawString($"{ii + 1}", fnt,
                  Brushes.Black,
                  xCoor1, txtYOffs, strForm);
            }
          }
        }
      }

      // adjHeight is the half-diagonal of the selection diamonds, in pixels.
      int adjHeight = 8;
      if (rbSinglePointNo.Checked)
      {
        // The front hole index is the combo's SelectedIndex as is. The rear index adds one to its
        // combo's SelectedIndex.
        int iSelected = cbFrontPoint.SelectedIndex;
        int iiSelected = cbRearPoint.SelectedIndex + 1;
        int x1;
        int y1;
        if (bVT4883)
        {
          // The front index is capped so it never runs past the VT4883 tables. For rigging up to
          // VTX_V25_AF, it stops one entry short of the last; for example, with 9 entries the
          // maximum is 7, and 8 otherwise.
          if (RiggingTop <= Rigging.VTX_V25_AF)
          {
            if (iSelected > _data.FrameChartTopHolesX86.Length - 2)
              iSelected = _data.FrameChartTopHolesX86.Length - 2;
          }
          else
          {
            if (iSelected > _data.FrameChartTopHolesX86.Length - 1)
              iSelected = _data.FrameChartTopHolesX86.Length - 1;
          }

          x1 = (int) ((rect.Width - x0 + _data.FrameChartTopHolesX86[iSelected] * scale)) +
               rect.Location.X;
          y1 = (int) ((y0 + _data.FrameChartTopHolesY86[iSelected] * scale)) +
               rect.Location.Y;
        }
        else
        {
          x1 = (int) ((rect.Width - x0 +
                       _data.FrameChartTopHolesX[iSelected]*scale)) +
               rect.Location.X;
          y1 = (int) ((y0 + _data.FrameChartTopHolesY[iSelected]*scale)) +
               rect.Location.Y;
        }

        PointF[] pointF2g = new PointF[]
        {
          new PointF(x1, y1 + adjHeight),
          new PointF(x1 + adjHeight, y1),
          new PointF(x1, y1 - adjHeight),
          new PointF(x1 - adjHeight, y1)
        };
        gr.FillPolygon(Brushes.Blue, pointF2g);

        // The rear diamond is drawn only for rigging ordered before VTX_V25_AF_T, with no bottom
        // frame, and a rear index below 11.
        if (RiggingTop < Rigging.VTX_V25_AF_T &&
            RiggingBot == Rigging.No_Frame &&
            iiSelected < 11)
        {
          if (bVT4883)
          {
            if (iiSelected > _data.FrameChartTopHolesX86.Length - 1)
              iiSelected = _data.FrameChartTopHolesX86.Length - 1;
            x1 = (int) ((rect.Width - x0 +
                         _data.FrameChartTopHolesX86[iiSelected]*scale)) +
                 rect.Location.X;
            y1 = (int) ((y0 + _data.FrameChartTopHolesY86[iiSelected]*scale)) +
                 rect.Location.Y;
          }
          else
          {
            x1 = (int) ((rect.Width - x0 +
                         _data.FrameChartTopHolesX[iiSelected]*scale)) +
                 rect.Location.X;
            y1 = (int) ((y0 + _data.FrameChartTopHolesY[iiSelected]*scale)) +
                 rect.Location.Y;
          }

          PointF[] ptF = new PointF[]
          {
            new PointF(x1, y1 + adjHeight),
            new PointF(x1 + adjHeight, y1),
            new PointF(x1, y1 - adjHeight),
            new PointF(x1 - adjHeight, y1)
          };
          gr.FillPolygon(Brushes.Blue, ptF);
        }
      }
      else
      {
        // When SA1 falls outside ±89, dX and dY stay 0, so the marker lands at the frame's
        // top-right corner.
        float dX = 0;
        float dY = 0;
        float arrowX;
        if (UnitsFeet)
          arrowX = _cgXaxis1;
        else
          arrowX =
            _cgXaxis1*M2Ft; // converting from meters to feet

        // This box model number selects the per-model offset-depth entries used below.
        int i = GetBoxModelNum(_dataTM[0]);
        if (SA1 > -89 && SA1 < 89)
        {
          // cosine of (#15 - S|A)
          if (RiggingTop == Rigging.SF)
          {
            // Every branch uses the same form: CG distance ÷ cos(angle), minus a depth offset,
            // plus a hole height × tan(angle). The branches differ only in which offset, which
            // hole height and which Y table they use.
            if (bVT4883)
            {
              if (rbRevTopFrNo.Checked) // 49 S|F REV 4 (rev at hole 3)
                dX = (float) (arrowX/Math.Cos(SA1/_data.RadDeg) -
                              AFFrameOffset[0] +
                              _data.Hole1Height86/2f*Math.Tan(SA1/_data.RadDeg));
              else
                dX = (float) (arrowX/Math.Cos(SA1/_data.RadDeg) -
                              _data.RevSFOffsetDepth[i] +
                              _data.Hole1Height86*Math.Tan(SA1/_data.RadDeg));
              dY = _data.FrameChartTopHolesY86[0];
            }
            else
            {
              if (rbRevTopFrNo.Checked) // 48 S|F REV 3d (rev at hole 3)
                dX = (float) (arrowX/Math.Cos(SA1/_data.RadDeg) -
                              _data.AFOffsetDepth[i] +
                              _data.Hole1Height*Math.Tan(SA1/_data.RadDeg));
              else // 47 S|F REV 3c (rev bottom hole)
                dX = (float) (arrowX/Math.Cos(SA1/_data.RadDeg) -
                              _data.RevSFOffsetDepth[i] +
                              _data.Hole1Height*Math.Tan(SA1/_data.RadDeg));
              dY = _data.FrameChartTopHolesY[0];
            }
          }
          else if (bVT4883)
          {
            if (rbRevTopFrNo.Checked) // 47e A|F REV 3a (rev bottom hole)
              dX = (float) (arrowX/Math.Cos(SA1/_data.RadDeg) -
                            _data.AFOffsetDepth[i] +
                            _data.Hole1Height86*Math.Tan(SA1/_data.RadDeg));
            else // 46e A|F REV 2c (rev bottom hole)
              dX = (float) (arrowX/Math.Cos(SA1/_data.RadDeg) -
                            _data.RevAFOffsetDepth[i] +
                            _data.Hole1Height86*Math.Tan(SA1/_data.RadDeg));
            dY = _data.FrameChartTopHolesY86[0];
          }
          else
          {
            if (rbRevTopFrNo.Checked)  // 46 A|F REV 2a/design// (rev bottom)
              dX = (float) (arrowX/Math.Cos(SA1/_data.RadDeg) -
                            _data.AFOffsetDepth[i] +
                            _data.Hole1Height*Math.Tan(SA1/_data.RadDeg));
            else // 45e A|F REV 1c/testing (rev at hole 3 center)
              dX = (float) (arrowX/Math.Cos(SA1/_data.RadDeg) -
                            _data.RevAFOffsetDepth[i] +
                            _data.Hole1Height*Math.Tan(SA1/_data.RadDeg));
            dY = _data.FrameChartTopHolesY[0];
          }
        } // -89 < S|A < +89

        // dX is measured from the frame's right edge, the same as the hole offsets.
        int x1 = (int)
          ((rect.Width - x0 + dX*scale)) +
           rect.Location.X;
        int y1 = (int)
          ((y0 + dY*scale)) +
           rect.Location.Y;

        PointF[] pointF2g = new PointF[]
        {
          new PointF(x1, y1 + adjHeight),
          new PointF(x1 + adjHeight, y1),
          new PointF(x1, y1 - adjHeight),
          new PointF(x1 - adjHeight, y1)
        };
        // The single-point diamond is drawn only when its centre lies strictly inside rect
        // horizontally.
        if (x1 > rect.Location.X)
          if (x1 < (rect.Location.X + rect.Width))
            gr.FillPolygon(Brushes.Blue, pointF2g);
      }

      // In single-point mode, the frame and holes are drawn here, after the marker.
      if (!rbSinglePointNo.Checked)
      {
        using (Pen pen = new Pen(Color.Black))
        {
          pen.Width = 2.0F;
          // Show frame
          gr.DrawRectangle(pen,
            rect.Width - x0 - w + rect.Location.X,
            y0 + rect.Location.Y, w, h0);

          using (Font fnt = new Font("Arial", 9, FontStyle.Bold))
          {
            for (int ii = 0; ii < nHoles; ii++)
            {
              int xCoor1;
              int yCoor1;
              if (bVT4883)
              {
                xCoor1 = (int)
                  ((rect.Width - x0 +
                    _data.FrameChartTopHolesX86[ii] * scale)) +
                   rect.Location.X;
                yCoor1 = (int)
                  ((y0 + _data.FrameChartTopHolesY86[ii] * scale)) +
                   rect.Location.Y;
              }
              else
              {
                xCoor1 = (int)
                  ((rect.Width - x0 +
                    _data.FrameChartTopHolesX[ii] * scale)) +
                   rect.Location.X;
                yCoor1 = (int)
                  ((y0 + _data.FrameChartTopHolesY[ii] * scale)) +
                   rect.Location.Y;
              }

              gr.FillEllipse(
                Brushes.Black,
                new Rectangle(xCoor1 - 4, yCoor1 - 4, 8, 8));
              if (ii == nErrHole1 || ii == nErrHole2)
                gr.DrawString($"{ii + 1}", fnt,
                  Brushes.Red,
                  xCoor1, txtYOffs, strForm);
              else
                gr.DrawString($"{ii + 1}", fnt,
                  Brushes.Black,
                  xCoor1, txtYOffs, strForm);
            }
          }
        }
      }
    }

    // ReSharper restore all UnusedParameter.Local
  } // LAC
}
