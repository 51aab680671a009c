/*
 * Computes sound pressure level grids and per-plane maxima by passing listener positions to
 * delegate-bound calculation functions and reading back level and phase per frequency band. Each
 * pass selects the band with SetFreqs and calls SetDSP_dll first, then places seats with
 * SetSeatPosition or Set4SeatPosition, and only then asks GetCompFR1 or GetCompFR4 for results, so
 * that order must be kept. SPL_DllRD fills the coarse SPL grid from Mesh coordinates, computing
 * spaced points four columns at a time and filling the gaps linearly. SPL_DllRD2 then builds the
 * double-resolution SPL2 grid, reusing the coarse values at even indices. Both run under bgWorker,
 * report progress in 5% bands and stop when cancellation is requested.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BRATEMEX
{
    public partial class LAC : Form, IDisposable
    {
        /// <summary>
        /// Values start at 1, so default(ClusterType), which is 0, matches no named member.
        /// </summary>
        public enum ClusterType
        {
            Flown = 1,
            GroundStack = 2,
            /// <summary>
            /// Cardioid below shares the value 3, so ToString on that value may return either name,
            /// and a switch cannot list both as separate case labels.
            /// </summary>
            GSoE = 3,
            Cardioid = GSoE,    // the third entry of cbClusterType (ground stack on end), as project files flag it
            Single = 4,
            TwoBoxFlown = 5
        }

        /// <summary>
        /// Records a bit width for a field; AllowMultiple is false, so a field can carry only one
        /// width, and the tag changes nothing unless something reads Length through reflection.
        /// </summary>
        [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
        private sealed class BitfieldLengthAttribute : Attribute
        {
            private uint length;

            public uint Length
            {
                get { return length; }
            }

            public BitfieldLengthAttribute(uint length)
            {
                this.length = length;
            }
        }

        /// <summary>
        /// Plain field container with no behaviour; any code that fills it must keep its arrays and
        /// counts consistent.
        /// </summary>
        public struct Spline1Dinterpolant
        {
            public double[] C;

            public int K;

            public int N;

            public bool Periodic;

            public double[] X;
        }

        internal struct BGWargs
        {
            public float Scale;

            public int Ind1;

            public int Ind2;
        }

        /// <summary>
        /// Explicit layout puts both fixed buffers at offset 0, so the 28 bytes can be read either
        /// as seven ints or as 28 signed bytes; fixed buffers require an unsafe context.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        internal struct UnAttSt
        {
            [FieldOffset(0)]
            public unsafe fixed int lL[7];

            /// <summary>
            /// Shares its memory with lL, so each int covers four consecutive ch entries in the
            /// host's byte order; on a little-endian machine ch[0] is the low byte of lL[0].
            /// </summary>
            [FieldOffset(0)]
            public unsafe fixed sbyte ch[28];
        }

        /// <summary>
        /// Twenty-two uint fields, each tagged as one bit wide; the tag does not pack them, so the
        /// runtime still gives each field four bytes.
        /// </summary>
        internal struct GrDat
        {
            [BitfieldLength(1u)]
            public uint Gr;

            [BitfieldLength(1u)]
            public uint Gr1;

            [BitfieldLength(1u)]
            public uint Gr2;

            [BitfieldLength(1u)]
            public uint Gr3;

            [BitfieldLength(1u)]
            public uint Gr4;

            [BitfieldLength(1u)]
            public uint Gr5;

            [BitfieldLength(1u)]
            public uint Gr6;

            [BitfieldLength(1u)]
            public uint Gr7;

            [BitfieldLength(1u)]
            public uint Gr8;

            [BitfieldLength(1u)]
            public uint Gr9;

            [BitfieldLength(1u)]
            public uint Gr10;

            [BitfieldLength(1u)]
            public uint Gr11;

            [BitfieldLength(1u)]
            public uint Gr12;

            [BitfieldLength(1u)]
            public uint Gr13;

            [BitfieldLength(1u)]
            public uint Gr14;

            [BitfieldLength(1u)]
            public uint Gr15;

            [BitfieldLength(1u)]
            public uint Gr16;

            [BitfieldLength(1u)]
            public uint Gr17;

            [BitfieldLength(1u)]
            public uint Gr18;

            [BitfieldLength(1u)]
            public uint Gr19;

            [BitfieldLength(1u)]
            public uint Gr20;

            [BitfieldLength(1u)]
            public uint Gr21;
        }

        /// <summary>
        /// Places eight GrDat values at 4-byte steps from offset 0, and the eight-int buffer lL
        /// also starts at 0, so writes through any of these members show up in the overlapping
        /// ones.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        internal struct GroopBitSt
        {
            [FieldOffset(0)]
            public GrDat Groop0;

            [FieldOffset(4)]
            public GrDat Groop1;

            [FieldOffset(8)]
            public GrDat Groop2;

            [FieldOffset(12)]
            public GrDat Groop3;

            [FieldOffset(16)]
            public GrDat Groop4;

            [FieldOffset(20)]
            public GrDat Groop5;

            [FieldOffset(24)]
            public GrDat Groop6;

            [FieldOffset(28)]
            public GrDat Groop7;

            [FieldOffset(0)]
            public unsafe fixed int lL[8];
        }




        /// <summary>
        /// Highest level seen in the last coarse pass of SPL_DllRD; it is updated only when nStep
        /// is above 1.
        /// </summary>
        private float Pmax;

        private int iFrTop;

        /// <summary>
        /// Origin that CalcPlaneSPL subtracts from a point before converting it to a seat position;
        /// _y0 plays the same role for Y.
        /// </summary>
        private float _x0;

        private float _y0;

        /// <summary>
        /// Range of box indices, nGrSt inclusive to nGrEnd exclusive, that CalcPlanesSPLmax casts
        /// rays from; the loop is also capped at BoxAngles.Length.
        /// </summary>
        private int nGrSt;

        private int nGrEnd;

        private float[] BoxAngles;

        private PointF[] BoxPoints;

        /// <summary>
        /// Divisor for progress percentages in both grid passes; at 0 or below no intermediate
        /// progress is reported.
        /// </summary>
        private int npXrm;

        /// <summary>
        /// Levels indexed [column, row, band]; band indices run 0 to 26, matching the 27-entry
        /// loops below.
        /// </summary>
        private float[,,] SPL;

        /// <summary>
        /// Coordinates indexed [column, row, 0 for X or 1 for Y]; it is static, so every instance
        /// shares it.
        /// </summary>
        private static float[,,] Mesh;

        /// <summary>
        /// Double-resolution counterpart of SPL: cell [i, j] with even i and j matches coarse cell
        /// [i/2, j/2].
        /// </summary>
        private float[,,] SPL2;

        private float[,,] Mesh2;

        /// <summary>
        /// Marks SPL2 cells already filled so SPL_DllRD2 can run again without recomputing them.
        /// </summary>
        private bool[,] bCalc2;

        /// <summary>
        /// Calculation entry points; every call goes through ?., so an unbound delegate is skipped
        /// and outputs keep their initial zeros.
        /// </summary>
        private pSetSeatPosition SetSeatPosition;

        private pSet4SeatPosition Set4SeatPosition;

        private pGetCompFR1 GetCompFR1;

        private pGetCompFR4 GetCompFR4;

        private pSetFreqs SetFreqs;

        private BackgroundWorker bgWorker;

        /// <summary>
        /// Computes level and phase of band iFr at one point into levSPL[iFr] and _pha[iFr]. Seat
        /// element 0 stays 0; X is taken relative to _x0, negated and divided by M2Ft, and Y is
        /// taken relative to _y0. Example: _x0 = 10, pnt.X = 4, M2Ft = 2 gives seat[1] = -(4 - 10)
        /// / 2 = 3.
        /// </summary>
        private void CalcPlaneSPL(PointF pnt, float[] levSPL, int iFr)
        {
            float[] array = new float[3];
            array[1] = (0f - (pnt.X - _x0)) / M2Ft;
            array[2] = (pnt.Y - _y0) / M2Ft;
            float[] xarg = array;
            SetSeatPosition?.Invoke(xarg);
            levSPL[iFr] = 0f;
            _pha[iFr] = 0f;
            float Level = 0f;
            float Phase = 0f;
            // The band and DSP state must be set before the query; Level and Phase start at 0, so
            // an unbound GetCompFR1 stores zeros.
            SetFreqs?.Invoke(iFr, iFrSub, iFrTop);
            SetDSP_dll();
            float ArrivalTime;
            GetCompFR1?.Invoke(1, iFr, iFrSub, iFrTop, out Level, out Phase, out ArrivalTime);
            levSPL[iFr] = Level;
            _pha[iFr] = Phase;
        }

        /// <summary>
        /// Coarse pass for band iFr0 over the Mesh columns nXl1..nXl2 and rows nZl1..nZl2. Returns
        /// false as soon as cancellation is seen and leaves SPL partly filled; returns true after
        /// the whole range is done.
        /// </summary>
        private bool SPL_DllRD(float[] phases, int nXl1, int nXl2, int nZl1, int nZl2)
        {
            if (bgWorker.CancellationPending)
            {
                return false;
            }
            float[] seat1 = new float[3];
            float[] seat2 = new float[3];
            float[] seat3 = new float[3];
            float[] seat4 = new float[3];
            int band = 0;
            SetFreqs?.Invoke(iFr0, iFrSub, iFrTop);
            SetDSP_dll();
            // Each outer step computes four columns spaced nStep apart, so the next group begins
            // 4·nStep further on.
            int passStep = nStep * 4;
            bool firstResult = true;
            bgWorker.ReportProgress(-4);
            for (int i = nXl1; i <= nXl2; i += passStep)
            {
                if (npXrm > 0)
                {
                    // Progress is sent only when the percentage enters a new 5% band. Example:
                    // npXrm = 200 and i − nXl1 = 16 give 8%, band 1 > 0, so 8 is reported.
                    int percent = (i - nXl1) * 100 / npXrm;
                    if (percent / 5 > band)
                    {
                        bgWorker.ReportProgress(percent);
                        band = percent / 5;
                    }
                }
                for (int j = nZl1; j <= nZl2; j += nStep)
                {
                    if (bgWorker.CancellationPending)
                    {
                        return false;
                    }
                    int col1;
                    int col2;
                    int col3;
                    int col4;
                    // Mesh X is negated for the seat; in feet mode both coordinates are divided by
                    // M2Ft, otherwise they are passed through unchanged.
                    if (UnitsFeet)
                    {
                        col1 = i;
                        seat1[1] = (0f - Mesh[col1, j, 0]) / M2Ft;
                        seat1[2] = Mesh[col1, j, 1] / M2Ft;
                        col2 = col1 + nStep;
                        seat2[1] = (0f - Mesh[col2, j, 0]) / M2Ft;
                        seat2[2] = Mesh[col2, j, 1] / M2Ft;
                        col3 = col2 + nStep;
                        seat3[1] = (0f - Mesh[col3, j, 0]) / M2Ft;
                        seat3[2] = Mesh[col3, j, 1] / M2Ft;
                        col4 = col3 + nStep;
                        seat4[1] = (0f - Mesh[col4, j, 0]) / M2Ft;
                        seat4[2] = Mesh[col4, j, 1] / M2Ft;
                    }
                    else
                    {
                        col1 = i;
                        seat1[1] = 0f - Mesh[col1, j, 0];
                        seat1[2] = Mesh[col1, j, 1];
                        col2 = col1 + nStep;
                        seat2[1] = 0f - Mesh[col2, j, 0];
                        seat2[2] = Mesh[col2, j, 1];
                        col3 = col2 + nStep;
                        seat3[1] = 0f - Mesh[col3, j, 0];
                        seat3[2] = Mesh[col3, j, 1];
                        col4 = col3 + nStep;
                        seat4[1] = 0f - Mesh[col4, j, 0];
                        seat4[2] = Mesh[col4, j, 1];
                    }
                    // One call places four seats, and GetCompFR4 writes one level per seat into
                    // _lev4[0..3] in the same order.
                    Set4SeatPosition?.Invoke(seat1, seat2, seat3, seat4);
                    _lev4[0] = 0f;
                    _lev4[1] = 0f;
                    _lev4[2] = 0f;
                    _lev4[3] = 0f;
                    // All 27 phase slots are cleared because the callee receives the whole array.
                    for (int k = 0; k < 27; k++)
                    {
                        phases[k] = 0f;
                    }
                    float[] ArrivalTime = new float[4];
                    GetCompFR4?.Invoke(1, iFr0, iFrSub, iFrTop, _lev4, phases, ArrivalTime);
                    SPL[col1, j, iFr0] = _lev4[0];
                    SPL[col2, j, iFr0] = _lev4[1];
                    SPL[col3, j, iFr0] = _lev4[2];
                    SPL[col4, j, iFr0] = _lev4[3];
                    // The first result of the pass seeds both Pmax and Pmin, so earlier values do
                    // not leak into this pass's range.
                    if (nStep > 1)
                    {
                        if (firstResult)
                        {
                            Pmax = _lev4[0];
                            Pmin = _lev4[0];
                            firstResult = false;
                        }
                        if (Pmax < _lev4[0])
                        {
                            Pmax = _lev4[0];
                        }
                        if (Pmin > _lev4[0])
                        {
                            Pmin = _lev4[0];
                        }
                        if (Pmax < _lev4[1])
                        {
                            Pmax = _lev4[1];
                        }
                        if (Pmin > _lev4[1])
                        {
                            Pmin = _lev4[1];
                        }
                        if (Pmax < _lev4[2])
                        {
                            Pmax = _lev4[2];
                        }
                        if (Pmin > _lev4[2])
                        {
                            Pmin = _lev4[2];
                        }
                        if (Pmax < _lev4[3])
                        {
                            Pmax = _lev4[3];
                        }
                        if (Pmin > _lev4[3])
                        {
                            Pmin = _lev4[3];
                        }
                    }
                    if (nStep > 1)
                    {
                        // Per-index slope between neighbouring computed columns. Example: nStep =
                        // 2, SPL at col1 = 80 and at col2 = 84 give slope1 = 2, so column col1 + 1
                        // becomes 82.
                        float slope1 = (SPL[col2, j, iFr0] - SPL[col1, j, iFr0]) / (float)nStep;
                        float slope2 = (SPL[col3, j, iFr0] - SPL[col2, j, iFr0]) / (float)nStep;
                        float slope3 = (SPL[col4, j, iFr0] - SPL[col3, j, iFr0]) / (float)nStep;
                        int offset = 1;
                        int prevOffset = 0;
                        // Each point is built from the one before it (prevOffset trails offset by one),
                        // so the fill runs left to right from the computed coarse value.
                        while (offset < nStep)
                        {
                            SPL[col1 + offset, j, iFr0] = SPL[col1 + prevOffset, j, iFr0] + slope1;
                            SPL[col2 + offset, j, iFr0] = SPL[col2 + prevOffset, j, iFr0] + slope2;
                            SPL[col3 + offset, j, iFr0] = SPL[col3 + prevOffset, j, iFr0] + slope3;
                            offset++;
                            prevOffset++;
                        }
                        int fillStart;
                        // Fills the gap between the previous group's last column (col1 − nStep)
                        // and this group's col1, which the in-group fill cannot reach.
                        if (i > nXb1)
                        {
                            float backSlope = (SPL[col1, j, iFr0] - SPL[col1 - nStep, j, iFr0]) / (float)nStep;
                            fillStart = col1 - nStep;
                            offset = 1;
                            prevOffset = 0;
                            while (offset < nStep)
                            {
                                SPL[fillStart + offset, j, iFr0] = SPL[fillStart + prevOffset, j, iFr0] + backSlope;
                                offset++;
                                prevOffset++;
                            }
                        }
                        // Vertical fill between row j − nStep and row j. It needs the earlier row,
                        // so it runs only past the first row.
                        if (j > nZb1)
                        {
                            fillStart = col1;
                            if (i > nXb1)
                            {
                                fillStart -= nStep;
                            }
                            // Covers columns from fillStart up to col4 − 1; the slope is the
                            // row-to-row difference in each column divided by nStep.
                            for (int l = fillStart; l < col4; l++)
                            {
                                slope1 = (SPL[l, j, iFr0] - SPL[l, j - nStep, iFr0]) / (float)nStep;
                                offset = 1;
                                prevOffset = 0;
                                while (offset < nStep)
                                {
                                    SPL[l, j - nStep + offset, iFr0] = SPL[l, j - nStep + prevOffset, iFr0] + slope1;
                                    offset++;
                                    prevOffset++;
                                }
                            }
                        }
                    }
                }
            }
            // Final 100% report once every column group is done.
            bgWorker.ReportProgress(100);
            return true;
        }

        /// <summary>
        /// Fine pass into SPL2 over indices doubled from nXb1..nXb2 and nZb1..nZb2. It relies on
        /// SPL already holding the coarse values and on Mesh2 holding the fine coordinates.
        /// </summary>
        private void SPL_DllRD2(float[] levels, float[] phases)
        {
            if (bgWorker.CancellationPending)
            {
                return;
            }
            int band = 0;
            int xFirst = nXb1 * 2;
            int xLast = nXb2 * 2;
            int zFirst = nZb1 * 2;
            int zLast = nZb2 * 2;
            SetFreqs?.Invoke(iFr0, iFrSub, iFrTop);
            SetDSP_dll();
            for (int i = xFirst; i <= xLast; i++)
            {
                if (npXrm > 0)
                {
                    // The percentage is measured in coarse columns (i/2), so it spans the same
                    // range as in the coarse pass.
                    int percent = (i / 2 - nXb1) * 100 / npXrm;
                    if (percent / 5 > band)
                    {
                        bgWorker.ReportProgress(percent);
                        band = percent / 5;
                    }
                }
                for (int j = zFirst; j <= zLast; j++)
                {
                    if (bgWorker.CancellationPending)
                    {
                        return;
                    }
                    // Cells already marked are skipped, which makes repeated calls cheap and keeps
                    // cells copied earlier.
                    if (bCalc2[i, j])
                    {
                        continue;
                    }
                    // Even-even cells sit on the coarse grid, so all 27 bands are copied from SPL
                    // rather than computed.
                    if (i % 2 == 0 && j % 2 == 0)
                    {
                        for (int k = 0; k < 27; k++)
                        {
                            SPL2[i, j, k] = SPL[i / 2, j / 2, k];
                        }
                        bCalc2[i, j] = true;
                        continue;
                    }
                    // Mesh2 X is negated like Mesh X, but no M2Ft division is applied here
                    // whatever UnitsFeet is.
                    float[] seat = new float[3];
                    seat[1] = 0f - Mesh2[i, j, 0];
                    seat[2] = Mesh2[i, j, 1];
                    SetSeatPosition?.Invoke(seat);
                    for (int k = 0; k < 27; k++)
                    {
                        levels[k] = 0f;
                        phases[k] = 0f;
                    }
                    float ArrivalTime;
                    float Level = 0f;
                    float Phase = 0f;
                    GetCompFR1?.Invoke(1, iFr0, iFrSub, iFrTop, out Level, out Phase, out ArrivalTime);
                    levels[iFr0] = Level;
                    phases[iFr0] = Phase;
                    // All 27 bands are written, but only iFr0 comes from the query; the others are
                    // the zeros set above.
                    for (int k = 0; k < 27; k++)
                    {
                        SPL2[i, j, k] = levels[k];
                    }
                    bCalc2[i, j] = true;
                }
            }
            bgWorker.ReportProgress(100);
        }

        /// <summary>
        /// Returns the highest level of band nFr across the points where box rays cross each drawn
        /// plane. It starts from 0, so it returns 0 when there are no hits and never returns a
        /// negative level.
        /// </summary>
        private float CalcPlanesSPLmax(int nFr)
        {
            float result = 0f;
            float[] levels = new float[27];
            float[] phases = new float[27];
            SetFreqs?.Invoke(nFr, iFrSub, iFrTop);
            SetDSP_dll();
            for (int i = 0; i < 4; i++)
            {
                if (!bDrawPL[i])
                {
                    continue;
                }
                // Plane i runs from (PlaneCoords[i,0], PlaneCoords[i,2]) to (PlaneCoords[i,1],
                // PlaneCoords[i,3]).
                PointF p = new PointF(PlaneCoords[i, 0], PlaneCoords[i, 2]);
                PointF p2 = new PointF(PlaneCoords[i, 1], PlaneCoords[i, 3]);
                bool hitPlane = false;
                // Misses before the first hit are skipped, but the first miss after a hit ends the
                // scan, so only the first run of consecutive hitting boxes is measured.
                for (int j = nGrSt; j < nGrEnd && j < BoxAngles.Length; j++)
                {
                    float angle = (0f - BoxAngles[j]) / _data.RadDeg;
                    PointF rayStart = new PointF(_horDist + BoxPoints[j].X, _verDist + BoxPoints[j].Y);
                    // The ray starts at the box point shifted by _horDist and _verDist and extends
                    // 1000 units along the box's angle converted through _data.RadDeg.
                    PointF rayEnd = new PointF(rayStart.X + (float)(1000.0 * Math.Cos(angle)), rayStart.Y + (float)(1000.0 * Math.Sin(angle)));
                    if (!LineSLineS(rayStart, rayEnd, p, p2, out var _, out var u))
                    {
                        if (!hitPlane)
                        {
                            continue;
                        }
                        break;
                    }
                    if (!hitPlane)
                    {
                        hitPlane = true;
                    }
                    // Seat point is p + u·(p2 − p), shifted back by _horDist and _verDist, with X
                    // negated and both coordinates divided by M2Ft.
                    float[] seat = new float[3]
                    {
                    0f,
                    (float)(0.0 - ((double)p.X + (double)u * ((double)p2.X - (double)p.X) - (double)_horDist)) / M2Ft,
                    (float)((double)p.Y + (double)u * ((double)p2.Y - (double)p.Y) - (double)_verDist) / M2Ft
                    };
                    SetSeatPosition?.Invoke(seat);
                    levels[nFr] = 0f;
                    phases[nFr] = 0f;
                    float ArrivalTime;
                    float Level = 0f;
                    float Phase = 0f;
                    GetCompFR1?.Invoke(1, nFr, iFrSub, iFrTop, out Level, out Phase, out ArrivalTime);
                    levels[nFr] = Level;
                    phases[nFr] = Phase;
                    if (result < levels[nFr])
                    {
                        result = levels[nFr];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Display names for frame choices; C# requires the declared size of 23 to equal the number
        /// of initializers, so the two must change together.
        /// </summary>
        private readonly string[] FramesOptions = new string[23]
        {
        "No Frame", "Array Frame (AF)", "Short Frame (SF)", "V25-AF-INSTALL", "V25-AF", "V25-AF-EB", "V25-AF-2x-EB", "V20-AF", "V20-AF-EB", "V20-AF-2x-EB",
        "V20-FieldTest", "V20-FieldTest-EB", "V20-FieldTest-2x-EB", "V20-PB", "V20-PB (EB)", "V25-PB", "V25-PB (AF)", "V25-PB (EB)", "VT4889-AF", "VT4889-SF",
        "V25-AF-EB (F/R)", "V20-DF", "V20-DF (EB)"
        };

        private static float Step0X = 0.1f;

        private static float Step0Z = 0.1f;

        public static int VersionNumber = 25;

        /// <summary>
        /// Calculation signatures; parameters named nFr, nFrSub and nFrTop receive the band indices
        /// in the same order as SetFreqs.
        /// </summary>
        internal delegate int pGetCompFR(int iComp, float[] Level, float[] Phase, out float ArrivalTime);

        internal delegate int pGetCompFR1(int iComp, int nFr, int nFrSub, int nFrTop, out float Level, out float Phase, out float ArrivalTime);

        /// <summary>
        /// The callee fills caller-supplied arrays, so Level and ArrivalTime need at least four
        /// entries and Phase at least as many as the callee writes.
        /// </summary>
        internal delegate int pGetCompFR4(int iComp, int nFr, int nFrSub, int nFrTop, float[] Level, float[] Phase, float[] ArrivalTime);

        internal delegate int pGetDataValue();

        internal delegate int pGetVersionDLL();

        private delegate void pInitLACAppData();

        internal delegate int pSet4SeatPosition(float[] x1, float[] x2, float[] x3, float[] x4);

        internal delegate int pSetBoxesCoords(Box[] BoxesSet);

        internal delegate int pSetDSP(int nDSP0);

        internal delegate int pSetEQData(float[,] Gain);

        internal delegate int pSetFreqs(int nFrNum, int nFrSub, int nFrTop);

        /// <summary>
        /// Both values are passed by reference, so the callee can change the caller's variables.
        /// </summary>
        internal delegate int pSetRoomParams(ref float Humid, ref float Temp);

        internal delegate int pSetSeatPosition(float[] X);

        internal delegate int pSetSpData(int[] IPValue);

        internal delegate int pSetSpPosition(float[] X, float[] A);
    }
}
