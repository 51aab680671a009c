/*
 * Checks whether the stacked boxes, their adapter frames and the bottom frame overload the
 * rigging, and reports the result through labels, bPBLoadError and ErrMessage. CheckFrames first
 * works out the pickup bar compression force for four bottom riggings and shows it in
 * lblComprForce. It then walks the boxes from top to bottom and, for each one, finds the weight
 * and centre of gravity of that box and everything below it. It turns that into hinge forces and
 * compares them with rating tables indexed by the design factor radio buttons. CheckHingeLoad
 * checks one mid-array hinge load for two-frame suspension from the first box's type. ErrMessage
 * is shared: both methods set it only when it is empty, so whichever check runs first keeps its
 * message.
 */
using System;
using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : Form
    {
        #region Frame Check
        /*************************************************************************
         * Method name: CheckFrames
         * Description: Check Weight of Box Array, Adapter Frames for front and rear,
         *              And 8/11 Bottom Frame
         * Input: N/A
         * Output: N/A
         * Date: 10/22/12
         *************************************************************************/
        private void CheckFrames()
        {
            int i;
            int j;

            // With no boxes the method returns at once, so the compression label and bPBLoadError
            // keep whatever values they had before.
            if (_nBoxNum == 0) return;
            // Find frame type based on RDF setting
            j = 0;
            // j indexes the three-entry rating tables: 1 for rbDF7_1, 2 for rbDF10_1, and 0
            // otherwise, which matches the rbDF5_1 index that CheckHingeLoad uses.
            if (rbDF7_1.Checked) j = 1;
            else if (rbDF10_1.Checked) j = 2;

            // Only these four bottom riggings get the pickup bar compression calculation; every
            // other rigging hides the force label and clears bPBLoadError in the else branch.
            if (RiggingBot == Rigging.VTX_V20_PB_EB || RiggingBot == Rigging.VTX_V25_PB_EB || RiggingBot == Rigging.VTX_V25_PB_AF || RiggingBot == Rigging.VTX_V20_DF_EB)
            {
                // V1 Frame Front
                float _frontBarLength = 12.0f; //feet
                if (_nUnits == 2)
                {
                    _frontBarLength = _frontBarLength * M2Ft;
                }
                float FBarX, FBarY;
                if (RiggingBot == Rigging.VTX_V20_PB_EB)
                {
                    // The bar end offset is a fraction of the bar length, and each extension bar
                    // position moves it by 3.0. For example, with a 12-foot bar and _extBarPos 1
                    // this gives -(15.88/12) - 21.48/12 ≈ -3.113; at _extBarPos 3 it gives
                    // -(9.88/12) - 1.79 ≈ -2.613.
                    float FEBOffsetX = -((15.88f - (_extBarPos - 1) * 3.0f) / _frontBarLength) - 21.48f / _frontBarLength; // V20
                    float FEBOffsetY = 3.14f / _frontBarLength; // V20
                    // Rotates the (X, Y) offset through the angle whose cosine and sine are
                    // _apa1Cos and _apa1Sin, which turns it into the array's coordinates.
                    FBarX = FEBOffsetX * _apa1Cos + FEBOffsetY * _apa1Sin;    // coordinate of front pickpup bar end in X coordinates
                    FBarY = -FEBOffsetX * _apa1Sin + FEBOffsetY * _apa1Cos;   // coordinate of front pickpup bar end in Y coordinates

                }
                else if (RiggingBot == Rigging.VTX_V25_PB_EB || RiggingBot == Rigging.VTX_V20_DF_EB)
                {
                    // This is the same construction with the V25 constants, where each position
                    // step is 2.5. For example, _extBarPos 1 with a 12-foot bar gives -1.5 -
                    // 29.75/12 ≈ -3.979.
                    float FEBOffsetX = -((18.0f - (_extBarPos - 1) * 2.5f) / _frontBarLength) - 29.75f / _frontBarLength; // V25
                    float FEBOffsetY = 3.72f / _frontBarLength; // V25
                    FBarX = FEBOffsetX * _apa1Cos + FEBOffsetY * _apa1Sin;    // coordinate of front pickpup bar end in X coordinates
                    FBarY = -FEBOffsetX * _apa1Sin + FEBOffsetY * _apa1Cos;   // coordinate of front pickpup bar end in Y coordinates
                }
                else
                {
                    // VTX_V25_PB_AF has no extension bar, so it uses point 9 of the THX/THY arrays
                    // directly.
                    FBarX = THX[9];
                    FBarY = THY[9];
                }
                // FBarM is the negated slope of the line from the bar end to point 14. The next
                // lines use it to split the bar force into components.
                float FBarM = -((FBarY - THY[14]) / (THX[14] - FBarX)); // slope
                // The tension comes from the boxes' moment (CGXaxisBoxes times TotalBoxWeight)
                // divided by the lever arm THX[14] - THY[14]/FBarM.
                float FPBTen = CGXaxisBoxes * TotalBoxWeight / (THX[14] - THY[14] / FBarM);
                float FPBComY = FPBTen / FBarM;
                // RaTen is the size of the resultant of both components. For example, a tension of
                // 300 and a vertical part of 400 give 500.
                float RaTen = (float)Math.Sqrt(FPBComY * FPBComY + FPBTen * FPBTen);
                lblComprForce.Visible = true;
                lblComprForceLbl.Enabled = true;
                if (UnitsFeet)
                {
                    // Adding 0.5 before the int cast rounds to the nearest whole number; RaTen is
                    // a square root, so it is never negative. For example, 499.6 shows as "500
                    // lbs".
                    lblComprForce.Text = ((int)(RaTen + 0.5)).ToString();
                    lblComprForce.Text += " lbs";
                }
                else
                {
                    // In metric display the force is divided by kg2lbl before rounding.
                    lblComprForce.Text = ((int)(RaTen / kg2lbl + 0.5)).ToString();
                    lblComprForce.Text += " kg";
                }
                // Only VTX_V20_PB_EB uses the V20 thrust rating. The other three riggings,
                // including VTX_V20_DF_EB, fall to the V25 rating.
                float fThrustCF = 0.0f;
                switch (RiggingBot)
                {
                    case Rigging.VTX_V20_PB_EB:
                        fThrustCF = _data.V20_PB[j];
                        break;
                    default:
                        fThrustCF = _data.V25_PB[j];
                        break;
                }
                // A force exactly equal to the rating passes; only a larger one sets bPBLoadError.
                if (RaTen > fThrustCF)
                    bPBLoadError = true;
                else bPBLoadError = false;
            }
            else
            {
                lblComprForce.Visible = false;
                lblComprForceLbl.Enabled = false;
                bPBLoadError = false;
            }
            // go through array and check each suspension cable rear hinge or front hinge
            for (i = 0; i < _nBoxNum; i++)
            {
                // fCheck is the front hinge rating and fCheck1 the rear one. Most box families use
                // the same value for both.
                BoxTypes btBoxType = _dataTM[i];
                float fCheck = 0.0f;
                float fCheck1 = 0.0f;

                switch (btBoxType)
                {
                    default:
                        // Box families are matched on the integer value of the enum, including the
                        // raw ranges 18–22, 23–26 and 27–30. A type that matches no branch returns
                        // from the whole method without setting ErrMessage, so the boxes after it
                        // are not checked.
                        int a = (int)btBoxType;
                        if (a <= (int)BoxTypes.VT4880 || a == (int)BoxTypes.VTX_S28 || a >= 18 && a <= 22)
                        {
                            fCheck = _data.Frame89[j];
                            fCheck1 = fCheck;
                        }
                        else if (a >= (int)BoxTypes.VT4881 && a <= (int)BoxTypes.VT4884 || a >= 27 && a <= 30)
                        {
                            fCheck = _data.Frame88[j];
                            fCheck1 = fCheck;
                        }
                        else if (a >= (int)BoxTypes.VT4888 && a <= (int)BoxTypes.VT4812 || a >= 23 && a <= 26)
                        {
                            fCheck = _data.Frame87[j];
                            fCheck1 = fCheck;
                        }
                        else if (a == (int)BoxTypes.VT4886)
                        {
                            fCheck = _data.Frame86[j];
                            fCheck1 = fCheck;
                        }
                        else if (a == (int)BoxTypes.VT4883)
                        {
                            // The last box of the array (or index 23) uses the VT4886 rating; a
                            // VT4883 followed by another VT4883 uses the VT4886 rating, otherwise
                            // the mixed 83-to-86 rating.
                            if (i == 23 || i == _nBoxNum - 1)  // last box
                            {
                                fCheck = _data.Frame86[j];
                            }
                            else   // not last box
                            {
                                // Reading _dataTM[i + 1] stays in range here because the last-box
                                // case has already been handled.
                                if (_dataTM[i + 1] == BoxTypes.VT4883)
                                    fCheck = _data.Frame86[j];
                                else fCheck = _data.Frame83to86[j];
                            }
                            fCheck1 = fCheck;
                        }
                        else if (a == (int)BoxTypes.VTX_V20)
                        {
                            // V20 has separate front and rear ratings, and both are doubled.
                            fCheck = _data.FrameV20Fr[j] * 2.0f;
                            fCheck1 = _data.FrameV20Rr[j] * 2.0f;
                        }
                        else if (a == (int)BoxTypes.VTX_S25)
                        {
                            fCheck = _data.FrameS25[j] * 2.0f;
                            fCheck1 = fCheck;
                        }
                        else if (a == (int)BoxTypes.VTX_V25_CS || a == (int)BoxTypes.VTX_V25_II_CS)
                        {
                            // V25 CS boxes pair the Frame89 front rating with their own rear
                            // rating table.
                            fCheck = _data.Frame89[j];
                            fCheck1 = _data.FrameV25_CSRr[j];
                        }
                        else return;  // unknown box type
                        break;
                }

                // determine force on box rear rods or front rods and compare with max rating
                // used weighted average distances compared with hinge line to find force
                // on individual suspension cRbles.
                // use BoxHingeSpacingXX constants
                float ArxForce = 0.0f;

                // fCgx collects weight times X position, and ArxForce first collects total weight.
                // ArxForce is later reused to hold the computed hinge force.
                float fCgx = 0.0f;

                // get CG of combined box and adapter and bottom frame
                for (int k = i; k < _nBoxNum; k++)
                {
                    // This sums box i and every box below it. For example, weights 100 and 150 at
                    // X 1 and 3 give a moment of 550 over a weight of 250.
                    fCgx = fCgx + XgravityX[k] * BoxWeight[k];
                    ArxForce = ArxForce + BoxWeight[k];
                    {
                        // CG of each adapter frame
                        float fAdtemp = 0.0f;
                        // An adapter frame on any box in the range adds its table weight at its
                        // own X position (AdgravityX). An adapter value not named in the switch
                        // adds zero.
                        if (nAdapter[k] != AdapterFrame.None)
                        {
                            switch (nAdapter[k])
                            {
                                case AdapterFrame.VT4800_UA:
                                    fAdtemp = _data.VT4800_UAWeight;
                                    break;
                                case AdapterFrame.VT4800_DA:
                                    fAdtemp = _data.VT4800_DAWeight;
                                    break;
                                case AdapterFrame.VT4800_CA:
                                    fAdtemp = _data.VT4800_CAWeight;
                                    break;
                                case AdapterFrame.VT4886_DF89:
                                    fAdtemp = _data.VT4886_DF89Weight;
                                    break;
                                case AdapterFrame.VT4886_DF88:
                                    fAdtemp = _data.VT4886_DF88Weight;
                                    break;
                            }
                            ArxForce = ArxForce + fAdtemp;
                            fCgx = fCgx + AdgravityX[k] * fAdtemp;
                        }
                    }
                }
                // Bottom frame moment is added for any rigging; its weight is added below, from
                // the listed frame weights or else from BottomFrameWeight.
                if (RiggingBot != Rigging.No_Frame)
                {
                    fCgx = fCgx + BottomFrameCGX * BottomFrameWeight;
                }

                // The last box's model number indexes the SF and AF bottom frame weight tables.
                int nModel = GetBoxModelNum(_dataTM[_nBoxNum - 1]);
                // special case for bottom frame
                if (RiggingBot == Rigging.SF)
                {
                    ArxForce = ArxForce + _data.SFFrameWeight[nModel];
                }
                else if (RiggingBot == Rigging.AF)
                {
                    ArxForce = ArxForce + _data.AFFrameWeight[nModel];
                }
                else if (RiggingBot == Rigging.VTX_V20_PB || RiggingBot == Rigging.VTX_V20_PB_EB)
                {
                    ArxForce = ArxForce + _data.V20_PB_FrameWeight;
                }
                else if (RiggingBot == Rigging.VTX_V25_PB || RiggingBot == Rigging.VTX_V25_PB_AF || RiggingBot == Rigging.VTX_V25_PB_EB)
                {
                    ArxForce = ArxForce + _data.V25_PB_FrameWeight;
                }
                else
                {
                    ArxForce = ArxForce + BottomFrameWeight;
                }
                // This division gives the combined centre of gravity of box i, everything below it
                // and the frames. In the example above with no frames it is 550/250 = 2.2.
                fCgx = fCgx / ArxForce;
                if (!UnitsFeet) fCgx = fCgx * M2Ft;      // convert to feet for formulas

                // compute weight distribution on forward and rear suspension cables
                float fBeta = Boxes[i].Actual_pointing_angle; // gets plus or minus angle but negate it for calculations
                float fSpace;
                // Hinge spacing follows the same families as the ratings above, plus the VTX_V25
                // range. For VT4883, though, the choice depends on the array's last box rather
                // than the next box.
                if (btBoxType <= BoxTypes.VT4880 || btBoxType == BoxTypes.VTX_S28 || btBoxType == BoxTypes.VTX_V25_CS || btBoxType == BoxTypes.VTX_V25_II ||
                    btBoxType == BoxTypes.VTX_V25_II_CS || btBoxType >= BoxTypes.VTX_V25 && btBoxType <= BoxTypes.VTX_V25_PB)
                    fSpace = _data.BoxHingeSpacing1;
                else if ((int)btBoxType >= (int)BoxTypes.VT4881 && (int)btBoxType <= (int)BoxTypes.VT4884 || (int)btBoxType >= 27 && (int)btBoxType <= 30)
                    fSpace = _data.BoxHingeSpacing2;
                else if ((int)btBoxType >= (int)BoxTypes.VT4888 && (int)btBoxType <= (int)BoxTypes.VT4812 || (int)btBoxType >= 23 && (int)btBoxType <= 26)
                    fSpace = _data.BoxHingeSpacing3;
                else if (btBoxType == BoxTypes.VTX_V20 || btBoxType == BoxTypes.VTX_S25)
                    fSpace = _data.BoxHingeSpacingV20;
                else if (btBoxType == BoxTypes.VT4883)
                    fSpace = _dataTM[_nBoxNum - 1] == BoxTypes.VT4883 ? _data.BoxHingeSpacing83 : _data.BoxHingeSpacing86;
                else fSpace = _data.BoxHingeSpacing86;

                // fSpace * cos β is the horizontal projection of the hinge spacing along the
                // tilted box.
                float b = (float)(fSpace * Math.Cos(fBeta));            // horizontal distance from front to rear of box
                var fTanTheta = (float)Math.Tan(fBeta);                    // tangent of box bottom angle

                // The moment of the load about the box's top hinge, divided by b·(1+tan²β), gives
                // the force on the far hinge pair. For example, a CG 1.5 ft behind the top (fCgx -
                // X = -1.5), a weight of 1000, b = 3 and β = 0 give 1.5·1000/3 = 500. The metric
                // branch converts X_top_of_box because fCgx is already in feet.
                if (UnitsFeet)
                    ArxForce = -(fCgx - Boxes[i].X_top_of_box) * ArxForce / (b * (1.0f + fTanTheta * fTanTheta));
                else
                    ArxForce = -(fCgx - (Boxes[i].X_top_of_box) * M2Ft) * ArxForce / (b * (1.0f + fTanTheta * fTanTheta));
                // These lines split the force into components. At β = 0, fYref is 0, so both
                // resultants below equal ArxForce (500 in the example).
                float fYref = -ArxForce * fTanTheta;
                float f2Ref = ArxForce - fYref;
                var fFfrRef = -fYref;
                // fPrrRef is compared with the front rating and fPfrRef with the rear rating in
                // the Vertec check.
                float fPrrRef = (float)Math.Sqrt(fFfrRef * fFfrRef + f2Ref * f2Ref);
                float fPfrRef = (float)Math.Sqrt(fYref * fYref + ArxForce * ArxForce);

                // determine whether value exceeds load limitations
                if (ErrMessage.Length == 0)  // has not already had an error
                {
                    // check for VTC rigging
                    if (btBoxType == BoxTypes.VTX_V20 || btBoxType == BoxTypes.VTX_S25)
                    {
                        // In the Vertec case (a top frame but no bottom frame) both hinges are
                        // checked, and a rear failure overwrites a front message set just before
                        // it. continue then skips the general and adapter checks for this box and
                        // moves on to the next one.
                        if (RiggingTop != Rigging.No_Frame && RiggingBot == Rigging.No_Frame)   // Vertec case
                        {
                            if (fPrrRef > fCheck) ErrMessage = "Weight of Boxes Exceeds Load Limit for Front Hinges/Suspension Tubes!";
                            if (fPfrRef > fCheck1) ErrMessage = "Weight of Boxes Exceeds Load Limit for Rear Hinges/Suspension Tubes!";
                            continue;
                        }
                    }

                    // Half of ArxForce, split across the two hinges, is compared with the rating.
                    // The adapter checks below compare the full ArxForce.
                    if (ArxForce / 2.0f > fCheck)
                    {
                        ErrMessage = "Weight of Boxes Exceeds Load Limit for Hinges/Suspension Tubes!";
                        return;
                    }
                    else if (i < 23)
                    {
                        // Adapter checks run only for box indexes below 23 and use the adapter
                        // mounted on box i itself.
                        if (nAdapter[i] == AdapterFrame.VT4800_UA)
                        {
                            if (ArxForce > _data.AdaptFrameUA[j])
                            {
                                ErrMessage = "Weight of Boxes Exceeds Load Limit for VT4800-UA Adapter Frame!";
                                return;
                            }
                        }
                        else if (nAdapter[i] == AdapterFrame.VT4800_DA)
                        {
                            if (ArxForce > _data.AdaptFrameDA[j])
                            {
                                ErrMessage = "Weight of Boxes Exceeds Load Limit for VT4800-DA Adapter Frame!";
                                return;
                            }
                            // The count includes box i itself. For example, with 10 boxes and i =
                            // 5 there are 5 boxes, which is more than 4, so the error is set.
                            if (_nBoxNum - i > 4)
                            {
                                ErrMessage = "Exceeds Maximum VT4800-DA Downfill Box Count!";
                                return;
                            }
                        }
                        else if (nAdapter[i] == AdapterFrame.VT4800_CA)
                        {
                            if (ArxForce > _data.AdaptFrameCA[j])
                            {
                                ErrMessage = "Weight of Boxes Exceeds Load Limit for VT4800-CA Adapter Frame!";
                                return;
                            }
                        }
                        else if (nAdapter[i] == AdapterFrame.VT4886_DF89)
                        {
                            // DF89 and DF88 adapters allow at most 8 boxes from this one down.
                            if (_nBoxNum - i > 8)
                            {
                                ErrMessage = "Exceeds Maximum VT4886-DF89 Downfill Box Count";
                                return;
                            }
                        }
                        else if (nAdapter[i] == AdapterFrame.VT4886_DF88)
                        {
                            if (_nBoxNum - i > 8)
                            {
                                ErrMessage = "Exceeds Maximum VT4886-DF88 Downfill Box Count";
                                return;
                            }
                        }
                    }
                }
            }//for
        }//CheckFrame()
        #endregion

        #region Check Hinge Loads
        // procedure to check if hinge loads for 2 Frame checks are satisfied
        private void CheckHingeLoad()
        {
            // assumes 4 hinges over a 30 foot array
            if (_nBoxNum == 0) return;
            // A quarter of the cluster weight, not counting frame weight, is the load per hinge.
            // For example, 4000 - 400 = 3600 gives 900.
            float fCheck = (TotalClusterWeight - TotalFrameWeight) / 4.0f;

            // The first box's angle drives the calculation, and it is used in radians by Math.Sin
            // and Math.Cos.
            float fBeta = Boxes[0].Actual_pointing_angle; // gets plus or minus angle but negate it for calculations
            // fZc is the negated bottom X of the last box. Only _nUnits == 2 triggers the
            // conversion to feet here, whereas CheckFrames uses UnitsFeet.
            float fZc = -Boxes[_nBoxNum - 1].X_bottom_of_box;
            if (_nUnits == 2) fZc = fZc * M2Ft;  // convert to feet for formulas
            // Only the first box's type picks the spacing and load table, except VT4883, whose
            // choice depends on the last box.
            BoxTypes btBoxType = _dataTM[0];

            float fHingeSpacing;
            float fCheck2 = 0;
            if ((int)btBoxType <= (int)BoxTypes.VT4880 || btBoxType == BoxTypes.VTX_S28 || btBoxType == BoxTypes.VTX_V25_CS || btBoxType == BoxTypes.VTX_V25_II ||
                    btBoxType == BoxTypes.VTX_V25_II_CS || btBoxType >= BoxTypes.VTX_V25 && btBoxType <= BoxTypes.VTX_V25_PB)
            {
                fHingeSpacing = _data.BoxHingeSpacing1;
                // If no design factor button is checked, fCheck2 stays 0, so any positive fPzb
                // sets the error.
                if (rbDF5_1.Checked) fCheck2 = _data.BoxHingeLoad1[0];
                else if (rbDF7_1.Checked) fCheck2 = _data.BoxHingeLoad1[1];
                else if (rbDF10_1.Checked) fCheck2 = _data.BoxHingeLoad1[2];
            }
            else if ((int)btBoxType >= (int)BoxTypes.VT4881 && (int)btBoxType <= (int)BoxTypes.VT4884 || (int)btBoxType >= 27 && (int)btBoxType <= 30)
            {
                fHingeSpacing = _data.BoxHingeSpacing2;
                if (rbDF5_1.Checked) fCheck2 = _data.BoxHingeLoad2[0];
                else if (rbDF7_1.Checked) fCheck2 = _data.BoxHingeLoad2[1];
                else if (rbDF10_1.Checked) fCheck2 = _data.BoxHingeLoad2[2];
            }
            else if ((int)btBoxType >= (int)BoxTypes.VT4888 && (int)btBoxType <= (int)BoxTypes.VT4812 || (int)btBoxType >= 23 && (int)btBoxType <= 26)
            {
                fHingeSpacing = _data.BoxHingeSpacing3;
                if (rbDF5_1.Checked) fCheck2 = _data.BoxHingeLoad3[0];
                else if (rbDF7_1.Checked) fCheck2 = _data.BoxHingeLoad3[1];
                else if (rbDF10_1.Checked) fCheck2 = _data.BoxHingeLoad3[2];
            }
            else if (btBoxType == BoxTypes.VTX_V20)
            {
                fHingeSpacing = _data.BoxHingeSpacingV20;
                if (rbDF5_1.Checked) fCheck2 = _data.FrameV20Rr[0];
                else if (rbDF7_1.Checked) fCheck2 = _data.FrameV20Rr[1];
                else if (rbDF10_1.Checked) fCheck2 = _data.FrameV20Rr[2];
            }
            else if (btBoxType == BoxTypes.VTX_S25)
            {
                fHingeSpacing = _data.BoxHingeSpacingV20;
                if (rbDF5_1.Checked) fCheck2 = _data.FrameS25[0];
                else if (rbDF7_1.Checked) fCheck2 = _data.FrameS25[1];
                else if (rbDF10_1.Checked) fCheck2 = _data.FrameS25[2];
            }
            else if (btBoxType == BoxTypes.VT4883)
            {
                if (_dataTM[_nBoxNum - 1] == BoxTypes.VT4883)
                {
                    fHingeSpacing = _data.BoxHingeSpacing83;
                    if (rbDF5_1.Checked) fCheck2 = _data.BoxHingeLoad83[0];
                    else if (rbDF7_1.Checked) fCheck2 = _data.BoxHingeLoad83[1];
                    else if (rbDF10_1.Checked) fCheck2 = _data.BoxHingeLoad83[2];
                }
                else
                {
                    fHingeSpacing = _data.BoxHingeSpacing86;
                    if (rbDF5_1.Checked) fCheck2 = _data.BoxHingeLoad86[0];
                    else if (rbDF7_1.Checked) fCheck2 = _data.BoxHingeLoad86[1];
                    else if (rbDF10_1.Checked) fCheck2 = _data.BoxHingeLoad86[2];
                }
            }
            else
            { // VT4886
                // The VT4886 branch uses VT4886 spacing and the VT4886 hinge load table.
                fHingeSpacing = _data.BoxHingeSpacing86;
                if (rbDF5_1.Checked) fCheck2 = _data.BoxHingeLoad86[0];
                else if (rbDF7_1.Checked) fCheck2 = _data.BoxHingeLoad86[1];
                else if (rbDF10_1.Checked) fCheck2 = _data.BoxHingeLoad86[2];
            }
            // Ptb adds the moment from the tilted array over its height fZc, spread over the hinge
            // spacing. For example, fCheck 900, β 0.1 rad, fZc 30 and spacing 3 give
            // 0.25·900·0.0998·30/3 ≈ 224.6.
            float Ptb = (float)(0.25f * fCheck * Math.Sin(fBeta) * fZc / fHingeSpacing);
            // Continuing the example, 900·cos 0.1 ≈ 895.5, so fPzb ≈ 1120. At β = 0, fPzb is just
            // fCheck.
            float fPzb = (float)(fCheck * Math.Cos(fBeta) + Ptb);
            // The message is written only when no earlier check has set one, and a load exactly
            // equal to fCheck2 passes.
            if (ErrMessage.Length == 0)  // don't overwrite an error
                if (fPzb > fCheck2)
                    ErrMessage = "Exceeds hinge load for 2 frame suspension at middle of array";
        }//CheckHingeLoad()
        #endregion
    }
}
