/*
 * Models one parametric EQ band as a cascade of biquad sections and draws it, with its drag
 * handles, on a parent graph. The filter-value setters (Filter, GainDB, CenterFreq, Q, Slope) each
 * store the value, rebuild the coefficient array through ComputeCoefficients and request a
 * repaint, so the coefficients and the left and right Q frequencies follow the settings. Draw
 * samples the response at each pixel column and fills a polygon down to a baseline chosen by
 * FillStyle, while DrawNubs first calls ComputeNubs to cache the center and side handle positions.
 * PointOnNubs hit-tests those cached positions and can latch the grabbed handle into _selectedNub,
 * which Drag then reads to turn mouse coordinates back into center frequency, gain, Q or slope.
 * Per-type facts such as genus and whether Q or slope applies come from FilterMath's shared spec
 * table, indexed by the filter type and filled on demand.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Numerics;
using System.Xml.Serialization;

namespace EQGraphControl
{
    /// <summary>
    /// A parametric EQ band, sometimes referred to as a bell curve, though by default this is now a normalized bandpass.
    /// </summary>
    public class ParametricEQCurve : EQCurve
    {
        #region Constructors

        /// <summary>
        /// Creates a new ParametricEQCurve and initializes it.
        /// </summary>
        public ParametricEQCurve()
            : base()
        {
            // Backing fields are written directly so that no coefficient recomputation runs for
            // each default; the single recomputation comes from the Filter property at the end.
            _active = true;
            _centerFreq = 1000;
            _gainDB = 10;
            _Q = 4;
            _curveType = CurveType.PARAMETRIC_EQ;
            // Going through the property runs ComputeCoefficients and InvalidateHelper once, after
            // center 1000 Hz, gain 10 dB and Q 4 are already in place, so a new band has
            // coefficients unless the base class reports it is still initializing.
            Filter = FilterType.PARAMETRIC_2;
        }

        /// <summary>
        /// Creates a new PEQ curve and initializes it from a source curve.
        /// </summary>
        /// <param name="curve">The source curve</param>
        public ParametricEQCurve(ParametricEQCurve curve)
            : base()
        {
            // Clone original curve (don't enable events since this object hasn't grabbed events from anything yet)
            Height = curve.Height;
            Width = curve.Width;
            Active = curve.Active;
            BandNumber = curve.BandNumber;
            // Array.Clone gives this curve its own array, and Clone is called directly on the
            // source's array, so the source must already have coefficients. Each property setter
            // further down reruns ComputeCoefficients and replaces the array as the copied values
            // arrive; Slope, the last of them, leaves coefficients built from all copied settings.
            _biquadCoeffs = (BiquadCoeff[])curve._biquadCoeffs.Clone();
            BlockLabel = curve.BlockLabel;
            CenterFreq = curve.CenterFreq;
            // Cached screen positions of the handles are copied as-is, so PointOnNubs can hit-test
            // the copy before its next DrawNubs recomputes them.
            _centerNub = curve._centerNub;
            _channelNumber = curve._channelNumber;
            // Fills FilterMath's shared spec table, which CurveGenus, UsesQSlopeParams and
            // FilterTypeLabelShort index by filter type.
            FilterMath.InitFilterSpecs();
            _curveType = curve.CurveType;
            CurveLabel = curve.CurveLabel;
            CurveIndex = curve.CurveIndex;
            Site = curve.Site;
            Filter = curve.Filter;
            GainDB = curve.GainDB;
            _leftQFreq = curve._leftQFreq;
            _leftNub = curve._leftNub;
            _parentChannel = curve._parentChannel;
            ParentGraph = curve.ParentGraph;
            Q = curve.Q;
            _rightQFreq = curve._rightQFreq;
            _rightNub = curve._rightNub;
            // Copying the grabbed handle lets a drag carry over to the copy; _overNub is not
            // copied and so starts at NONE.
            _selectedNub = curve._selectedNub;
            Slope = curve.Slope;
        }

        #endregion

        #region Enums

        /// <summary>
        /// The parametric curve nub that has been selected.
        /// </summary>
        public enum SelectedNub
        {
            /// <summary>
            /// Being zero, NONE is the value of a field that was never assigned, so a fresh curve
            /// has no handle grabbed; PointOnNubs also writes NONE on a miss.
            /// </summary>
            NONE = 0,
            CENTER_NUB,
            RIGHT_Q_NUB,
            LEFT_Q_NUB
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// Boost or cut in dB, drawn on top of the channel's bandpass gain; at zero, parametric,
        /// notch and shelf bands count as unused in IsFilterUsed and are not hit by PointOnCurve.
        /// </summary>
        protected double _gainDB;
        /// <summary>
        /// Side-handle frequencies in Hz, written by ComputeCoefficients from Q (or from the Q
        /// derived from slope) and read by ComputeNubs to place the left and right handles.
        /// </summary>
        protected double _leftQFreq;
        protected double _rightQFreq;
        /// <summary>
        /// Handle positions in plot coordinates without margins: ComputeNubs writes them, DrawNubs
        /// adds the margins when drawing, and PointOnNubs compares them with the mouse coordinates
        /// it is given.
        /// </summary>
        protected PointF _centerNub;
        protected PointF _leftNub;
        protected PointF _rightNub;
        /// <summary>
        /// _selectedNub is set only when a hit test latches and drives Drag; _overNub is rewritten
        /// on every hit test for hover feedback.
        /// </summary>
        protected SelectedNub _selectedNub;
        protected SelectedNub _overNub;
        /// <summary>
        /// One entry per cascaded section; ComputeGain multiplies the section magnitudes, and a
        /// null array makes the band read as flat unity gain.
        /// </summary>
        protected BiquadCoeff[] _biquadCoeffs;
        protected const float _activeStateCacheUnused = -1;
        protected const float _freqStateCacheUnused = -1;
        protected const float _gainStateCacheUnused = -1;
        protected const float _QStateCacheUnused = -1;
        protected const float _slopeStateCacheUnused = -1;
        protected const float _filterTypeStateCacheUnused = -1;
        /// <summary>
        /// These initializers run before any constructor body, so the copy constructor's property
        /// setters start from these defaults.
        /// </summary>
        protected FilterType _filterType = FilterType.PARAMETRIC_2;
        protected double _centerFreq = 1000;
        protected double _Q = 4;
        /// <summary>
        /// Used only for SHELF and LINKWITZ_RILEY genus, where ComputeCoefficients converts it to a
        /// Q together with the gain.
        /// </summary>
        protected double _slope = 4;

        #endregion

        #region Constructor Variable Properties

        /// <summary>
        /// The filter type to use on this parametric band
        /// </summary>
        [Category("Filter Values")]
        [DisplayName("Filter Type")]
        [Description("The type of filter for this PEQ band.")]
        [TypeConverter(typeof(FilterTypeConverter))]
        [DefaultValue(FilterType.PARAMETRIC_2)]
        [PropertyOrder(100)]
        public FilterType Filter
        {
            get => _filterType;
            set
            {
                _filterType = value;
                // A new type can change the genus, which decides whether Q or Slope drives the
                // coefficients and how the side handles are placed and dragged.
                ComputeCoefficients();
                InvalidateHelper();   // call Invalidate without the check for being in Design mode.
            }
        }

        /// <summary>
        /// The filter gain in dB for this parametric band
        /// </summary>
        [Category("Filter Values")]
        [DisplayName("Gain")]
        [Description("This PEQ band's gain in dB.")]
        [DefaultValue(10)]
        [PropertyOrder(110)]
        public double GainDB
        {
            get => _gainDB;
            set
            {
                _gainDB = value;
                // Gain also enters FilterMath.SlopeToQ for shelf and Linkwitz-Riley types, so
                // changing gain there moves the side frequencies even with the slope held fixed.
                ComputeCoefficients();
                InvalidateHelper();   // call Invalidate without the check for being in Design mode.
            }
        }

        /// <summary>
        /// The center frequency in Hz.
        /// </summary>
        [Category("Filter Values")]
        [DisplayName("Center Frequency")]
        [Description("This PEQ band's center frequency in Hz.")]
        [DefaultValue(1000)]
        [PropertyOrder(120)]
        public double CenterFreq
        {
            get => _centerFreq;
            set
            {
                _centerFreq = value;
                // Moving the center also moves both side-handle frequencies, since QToHz derives
                // them from the center.
                ComputeCoefficients();
                InvalidateHelper();   // call Invalidate without the check for being in Design mode.
            }
        }

        /// <summary>
        /// The Q value
        /// </summary>
        [Category("Filter Values")]
        [DisplayName("Q")]
        [Description("This PEQ band's Q (bell).")]
        [DefaultValue(4)]
        [PropertyOrder(130)]
        public double Q
        {
            get => _Q;
            set
            {
                _Q = value;
                // For shelf and Linkwitz-Riley genus ComputeCoefficients ignores _Q and converts
                // Slope instead, so this recomputation leaves those bands unchanged.
                ComputeCoefficients();
                InvalidateHelper();//  call Invalidate without the check for being in Design mode.
            }
        }

        /// <summary>
        /// The slope value
        /// </summary>
        [Category("Filter Values")]
        [DisplayName("Slope")]
        [Description("This PEQ band's slope (shelf)")]
        [DefaultValue(4)]
        [PropertyOrder(140)]
        public double Slope
        {
            get => _slope;
            set
            {
                _slope = value;
                // Slope matters only for shelf and Linkwitz-Riley genus; for other types the
                // recomputation uses _Q and gives the same coefficients.
                ComputeCoefficients();
                InvalidateHelper();  // call Invalidate without the check for being in Design mode.
            }
        }

        /// <summary>
        /// Whether or not this band is active.
        /// </summary>
        [Category("Filter Values")]
        [DisplayName("Active")]
        [Description("Is this PEQ band enabled?")]
        [DefaultValue(true)]
        [PropertyOrder(150)]
        public override bool Active
        {
            get => _active;
            set
            {
                _active = value;
                // Activation does not feed the coefficients, so only a repaint is requested;
                // ShouldDrawNubs reads Active when handles are drawn for active bands.
                InvalidateHelper();
            }
        }

        #endregion

        #region New Public Properties

        /// <summary>
        /// Gets the current nub the user has grabbed.
        /// </summary>
        [Browsable(false)]
        public SelectedNub CurrentNub => _selectedNub;

        /// <summary>
        /// Lets the owner set or clear the grabbed handle without a hit test; with NONE, Drag
        /// changes no value and only repaints.
        /// </summary>
        public void SetCurrentNub(SelectedNub nub) => _selectedNub = nub;

        /// <summary>
        /// Gets the current nub the mouse is over.  (For mouseover apps)
        /// </summary>
        [Browsable(false)]
        public SelectedNub OverNub => _overNub;

        /// <summary>
        /// Indicates whether or not this filter uses Q/Slope params (otherwise it is Gain only)
        /// </summary>
        [Browsable(false)]
        public bool UsesQSlopeParams
        {
            get
            {
                if (FilterMath._filterSpecs == null)
                    // Make sure the specs are initialized.
                    FilterMath.InitFilterSpecs();
                // The enum value cast to int is the table index, so the spec table must hold one
                // entry per FilterType, in enum order. True means the type has side handles for Q
                // or slope; otherwise drawing and hit tests use only the center handle.
                return FilterMath._filterSpecs[(int)_filterType]._useQSlope;
            }
        }

        /// <summary>
        /// Indicates what genus the current filter type is. I.E. None, Graphic, LP/HP, Bessel, PEQ.  Could be good to break LP/HP out into another PEQ genus.
        /// </summary>
        [Browsable(false)]
        public FilterGenus CurveGenus
        {
            get
            {
                if (FilterMath._filterSpecs == null)
                    // Make sure the specs are initialized.
                    FilterMath.InitFilterSpecs();
                // Same lookup as UsesQSlopeParams; the genus picks the fill style, the side-handle
                // layout, which property Drag changes, and whether slope is converted to Q.
                return FilterMath._filterSpecs[(int)_filterType]._genus;
            }
        }

        /// <summary>
        /// Short display name of the current filter type, read from the same spec table entry.
        /// </summary>
        [Browsable(false)]
        public string FilterTypeLabelShort
        {
            get
            {
                if (FilterMath._filterSpecs == null)
                    // Make sure the specs are initialized.
                    FilterMath.InitFilterSpecs();
                return FilterMath._filterSpecs[(int)_filterType]._shortLabel;
            }
        }

        /// <summary>
        /// Gets whether or not this curve is currently used in the output graph.
        /// </summary>
        [Browsable(false)]
        public override bool IsFilterUsed
        {
            get
            {
                // The base rule runs first; after that, a parametric, notch or shelf band at
                // exactly 0 dB is flat and counts as unused, while other genera such as
                // Linkwitz-Riley stay in use at 0 dB.
                if (base.IsFilterUsed == false)
                    return false;
                FilterGenus genus = CurveGenus;
                if ((genus == FilterGenus.PARAMETRIC || genus == FilterGenus.NOTCH || genus == FilterGenus.SHELF)
                    && _gainDB == 0d)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Gets whether this curve has enough data to draw on the screen.  Should return false if this curve should not be drawn at all.
        /// </summary>
        [Browsable(false)]
        public override bool IsWorthDrawing
        {
            get
            {
                // The null check has to come before AlwaysDrawNubsAndLabels is read from the
                // parent graph, and that mode then skips both the base check and the zero-gain
                // checks below.
                if (_parentGraph == null || _parentChannel == null)
                    return false;
                // Shortcut so AlwaysDrawNubsAndLabels mode (and it's ensuing restrictions check to make sure graph has a height and width) can run
                if (_parentGraph.AlwaysDrawNubsAndLabels)
                    return true;
                if (base.IsWorthDrawing == false)
                    return false;
                // Check if there's no point to drawing this peq band
                switch (FillStyle)
                {
                    // With ZERO_FILL the polygon spans the curve and the 0 dB line, so it has no
                    // area only when both the band gain and the channel's bandpass gain are zero.
                    case CurveFillStyle.ZERO_FILL:
                        if (_gainDB == 0.0 && _parentChannel.BandpassGain == 0.0)
                            return false;
                        break;
                    // With BANDPASS_FILL the baseline follows the bandpass gain, so any 0 dB band
                    // lies on its own baseline whatever the bandpass gain is; BASE_FILL is never
                    // rejected because its fill reaches down to the minimum gain.
                    case CurveFillStyle.BANDPASS_FILL:
                        if (_gainDB == 0.0)
                            return false;
                        break;
                }
                return true;
            }
        }

        #endregion

        #region Drawing, Curve Finding, and Nub Detection

        /// <summary>
        /// Redraws the curve.
        /// </summary>
        public override void Draw(Graphics graphGr)
        {
            // With no coefficients yet, nothing is drawn.
            if (_biquadCoeffs == null)
                return;

            // Re-size the array if the size of the graph has changed
            if (_points == null || _points.Length != Width + 3)
                _points = new PointF[Width + 3];

            // The band is drawn on top of the channel's bandpass gain; without a channel that
            // offset is 0 dB.
            double bandpassGain = 0.0;
            if (_parentChannel != null)
                bandpassGain = _parentChannel.BandpassGain;

            // Compute Y coordinates for fill lines
            float baseFillY = 0;
            // Y of the polygon's bottom edge; a style not listed leaves it at 0, the top of the
            // plot area.
            switch (FillStyle)
            {
                case CurveFillStyle.ZERO_FILL:
                    baseFillY = _parentGraph.ConvertGainToY(0);
                    break;
                case CurveFillStyle.BANDPASS_FILL:
                    baseFillY = _parentGraph.ConvertGainToY(bandpassGain);
                    break;
                case CurveFillStyle.BASE_FILL:
                    baseFillY = _parentGraph.ConvertGainToY(_parentGraph.MinGain);
                    break;
            }

            // Compute points
            int pointDex = 0;
            // The column nearest the center frequency is evaluated at CenterFreq itself rather
            // than at the converted column frequency, so a narrow peak shows its full height
            // instead of falling between pixel frequencies.
            int centerX = (int)Math.Round(_parentGraph.ConvertFreqToX(CenterFreq));
            int X = 0;
            int marginLeft = _parentGraph.MarginLeft;
            int marginTop = _parentGraph.MarginTop;
            // One sample per pixel column, with the parent graph doing both frequency and gain
            // conversions, so Draw needs a parent graph.
            for (; X <= Width; X++)
            {
                double gain;
                if (X == centerX)
                    gain = ComputeGainDB(CenterFreq) + bandpassGain;
                else gain = ComputeGainDB(_parentGraph.ConvertXToFreq(X)) + bandpassGain;
                float Y = _parentGraph.ConvertGainToY(gain);

                // Curve math runs in plot coordinates and the margins are added only when points
                // are stored.
                _points[pointDex].X = X + marginLeft;
                _points[pointDex].Y = Y + marginTop;
                pointDex++;
            }

            // Compute the fill area
            _points[pointDex].X = Width + marginLeft;
            _points[pointDex].Y = baseFillY + marginTop;
            _points[pointDex + 1].X = marginLeft;
            _points[pointDex + 1].Y = baseFillY + marginTop;

            // Draw the curve
            SolidBrush fillBrush = new SolidBrush(AdjustColorReguardless(_color, ColorMatrix));
            // pointDex ends at Width + 1, so Width + 3 points, curve plus the two corners, are
            // handed to FillPolygon.
            PointF[] finalPoints = new PointF[pointDex + 2];
            for (int i = 0; i < pointDex + 2; i++)
                finalPoints[i] = _points[i];
            graphGr.FillPolygon(fillBrush, finalPoints);
            fillBrush.Dispose();
            return;
        }

        /// <summary>
        /// Parametric, notch and shelf bands follow the graph's PEQ fill setting, while every other
        /// genus, low-pass or high-pass for example, is shaded down to the graph's minimum gain.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        CurveFillStyle FillStyle
        {
            get
            {
                CurveFillStyle filterFill;
                switch (CurveGenus)
                {
                    case FilterGenus.PARAMETRIC:
                    case FilterGenus.NOTCH:
                    case FilterGenus.SHELF:
                        filterFill = _parentGraph.PeqFillStyle;
                        break;
                    default:
                        filterFill = CurveFillStyle.BASE_FILL;
                        break;
                }
                return filterFill;
            }
        }

        /// <summary>
        /// Determines how many samples to skip in order to improve drawing performance
        /// </summary>
        /// <param name="x">The X position of the previously examined sample</param>
        /// <returns>A number greater than 0 that indicates the number of samples to skip</returns>
        public override int ComputeSampleDelta(int x)
        {
            // Without a parent graph every sample is taken. Example with SampleRate 3: 100 px from
            // the center gives a step of 6; 24 px gives 6, but 24 - 6 < 20, so the step becomes 4
            // and lands exactly on the 20 px boundary; 15 px gives Min(3, 2) = 2; 10 px or less
            // gives 1.
            if (_parentGraph == null)
                return 1;

            // Skip more samples far away from the curve's peak and fewer close to it.
            int delta;
            int centerDist = (int)Math.Abs((_parentGraph.ConvertFreqToX(CenterFreq) - x));

            // The boundary guard works on distance alone, so just right of the peak it also
            // shortens steps taken just outside the 20 px band.
            if (centerDist > 20)    // Outside the peak area
            {
                delta = _parentGraph.SampleRate * 2;
                if (centerDist - delta < 20)			// Don't skip into the peak area
                    delta = Math.Max(centerDist - 20, 1);
            }
            else if (centerDist > 10)	// Inside the peak area
                delta = Math.Min(_parentGraph.SampleRate, 2);
            else
                delta = 1;
            // Cap delta if it's closer to the right edge.
            if (x < _parentGraph.GraphWidth && delta + x > _parentGraph.GraphWidth)
                delta = _parentGraph.GraphWidth - x;

            // Example of the edge cap: GraphWidth 500, x 497 and step 6 give 3, landing on the
            // last column; once x has reached GraphWidth the step is left uncapped.
            return delta;
        }

        /// <summary>
        /// Indicates whether or not the Q nubs should be drawn
        /// </summary>
        /// <returns>true if the Q nubs should be drawn</returns>
        protected bool ShouldDrawNubs()
        {
            // Sanity check
            if (_parentGraph == null)
                return false;

            // Don't draw the nubs unless directed by options or AlwaysDrawNubsAndLabels is true
            if (_parentGraph.AlwaysDrawNubsAndLabels == true)
                return true;

            // Values not listed below, such as SECONDARYWHENSELECTED, leave this true; DrawNubs
            // then applies that mode to the side handles on its own.
            bool draw = true;

            switch (_parentGraph.NubDrawPeqWhen)
            {
                case NubDrawWhen.NEVER:
                    draw = false;
                    break;
                case NubDrawWhen.SELECTED:
                    // Only the selected band shows handles in this mode.
                    draw = IsSelected;
                    break;
                case NubDrawWhen.ACTIVE:
                    draw = Active;
                    break;
                case NubDrawWhen.ALWAYS:
                    draw = true;
                    break;
            }
            return draw;
        }

        /// <summary>
        /// Computes the nub's X and Y coordinates
        /// </summary>
        protected void ComputeNubs()
        {
            // Reads the channel's bandpass gain directly, so a parent channel is required; nubGain
            // is the peak's absolute level on screen, band gain plus bandpass gain.
            double gain = _parentChannel.BandpassGain;
            double nubGain = GainDB + gain;

            // In SECONDARY mode the center is still computed for types with side handles, because
            // the shelf branch below places its side handles relative to _centerNub.X.
            if (_parentGraph.NubDrawPeqWhich == NubDrawWhich.ALL || _parentGraph.NubDrawPeqWhich == NubDrawWhich.PRIMARY
                || (UsesQSlopeParams == true && _parentGraph.NubDrawPeqWhich == NubDrawWhich.SECONDARY))
            {
                _centerNub.X = _parentGraph.ConvertFreqToX(CenterFreq);
                _centerNub.Y = _parentGraph.ConvertGainToY(nubGain);
            }

            if (UsesQSlopeParams == true)
            {
                // Only do this work if we will be drawing the nubs.
                if (_parentGraph.NubDrawPeqWhich == NubDrawWhich.ALL || _parentGraph.NubDrawPeqWhich == NubDrawWhich.SECONDARY)
                {
                    if (CurveGenus == FilterGenus.PARAMETRIC || CurveGenus == FilterGenus.NOTCH)      // Shelves will be computed below
                    {
                        float ySlope;
                        // Parametric side handles sit 3 dB back from the peak once the band is 6
                        // dB or more from the bandpass level: with bandpass 0, gain 10 puts them
                        // at 7 dB and gain -10 at -7 dB, while gain 4 falls to the middle branch
                        // at 4 / 2 = 2 dB.
                        if (CurveGenus == FilterGenus.PARAMETRIC)  // Notches Q is from center, Parametrics is from 3dB down
                        {
                            if (GainDB >= gain + 6)
                                ySlope = _parentGraph.ConvertGainToY(nubGain - 3.0);
                            else if (GainDB <= gain - 6)
                                ySlope = _parentGraph.ConvertGainToY(nubGain + 3.0);
                            else ySlope = _parentGraph.ConvertGainToY(nubGain / 2.0);
                        }
                        else
                        {
                            // Notch side handles are measured from the bandpass level instead:
                            // with bandpass 0 and gain -20 they sit at -3 dB, and with gain 8 at 3
                            // dB.
                            if (GainDB >= gain + 6)
                                ySlope = _parentGraph.ConvertGainToY(gain + 3.0);
                            else if (GainDB <= gain - 6)
                                ySlope = _parentGraph.ConvertGainToY(gain - 3.0);
                            else ySlope = _parentGraph.ConvertGainToY(nubGain / 2.0);
                        }

                        // Each side handle is pushed outward by one full handle diameter past its
                        // Q frequency, so at high Q it does not cover the center handle; Drag
                        // removes the same offset when turning a handle position back into Q.
                        float nubDia;
                        if (IsSelected)
                            nubDia = _parentGraph.NubDiameterEx;
                        else nubDia = _parentGraph.NubDiameter;

                        _leftNub.X = _parentGraph.ConvertFreqToX(_leftQFreq) - nubDia;
                        _leftNub.Y = ySlope;
                        _rightNub.X = _parentGraph.ConvertFreqToX(_rightQFreq) + nubDia;
                        _rightNub.Y = ySlope;
                    }
                    else  // Shelves
                    {
                        // A 0 dB shelf shown in AlwaysDrawNubsAndLabels mode gets fixed offsets of
                        // 23 px either side of the center handle instead of positions from its Q
                        // frequencies.
                        if (_parentGraph.AlwaysDrawNubsAndLabels == true && GainDB == 0.0)
                        {
                            _leftNub.X = _centerNub.X - 23;
                            _rightNub.X = _centerNub.X + 23;
                        }
                        else
                        {
                            _leftNub.X = _parentGraph.ConvertFreqToX(_leftQFreq);
                            _rightNub.X = _parentGraph.ConvertFreqToX(_rightQFreq);
                        }
                        // Shelf side handles take their Y from the actual response at their
                        // frequencies, so they sit on the drawn curve.
                        _leftNub.Y = _parentGraph.ConvertGainToY(ComputeGainDB(_leftQFreq) + gain);
                        _rightNub.Y = _parentGraph.ConvertGainToY(ComputeGainDB(_rightQFreq) + gain);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the nubs (handles to modify the curve)
        /// </summary>
        public override void DrawNubs(Graphics graphGr)
        {
            // Also covers a missing parent graph, because ShouldDrawNubs returns false in that
            // case, which keeps the parent-graph reads below valid.
            if (ShouldDrawNubs() == false)	// Don't draw the nubs.
                return;

            // Positions must be refreshed before drawing, since gain, frequency, Q, the selection
            // state and the bandpass gain all move them.
            ComputeNubs();	// Figure out the X and Y coords for the nubs

            // The cached handle positions are in plot coordinates; these margins move them into
            // control coordinates.
            int marginLeft = 0, marginTop = 0;
            if (_parentGraph != null)
            {
                marginLeft = _parentGraph.MarginLeft;
                marginTop = _parentGraph.MarginTop;
            }

            AdjustColor(_color, ColorMatrix);
            Pen blackPen = new Pen(Color.Gray, 1);
            Color backColor = _parentGraph.BackColor;
            // A 2.5 px background-coloured pen at alpha 190 is drawn first and the 1 px gray
            // outline on top, leaving a halo that separates each handle from the curve behind it.
            Pen whitenPen = new Pen(Color.FromArgb(190, backColor.R, backColor.G, backColor.B), 2.5F);

            float nubDiameter;
            if (IsSelected)
                nubDiameter = _parentGraph.NubDiameterEx;
            else nubDiameter = _parentGraph.NubDiameter;
            // Example: a diameter of 8 becomes 12 and the half-size becomes 6. PointOnNubs uses
            // NubDiameterEx / 2 without this factor.
            if (_parentGraph.DrawLargeNubs == true)
                nubDiameter = nubDiameter * 1.5F;
            // Half-size: each shape reaches this far from the handle point in every direction.
            float centerDiameter = nubDiameter / 2;

            if (_parentGraph.NubDrawPeqWhich == NubDrawWhich.ALL || _parentGraph.NubDrawPeqWhich == NubDrawWhich.PRIMARY)
            {
                // Select the right style of nub to draw:
                switch (_parentGraph.NubDrawStylePeqPrimary)
                {
                    // DrawEllipse takes a bounding box, so its top-left corner is moved back by
                    // the half-size to center the circle on the handle.
                    case NubDrawStyle.CIRCLE:
                        // Center rests on the center of the center band, full stop
                        graphGr.DrawEllipse(whitenPen, _centerNub.X - centerDiameter + marginLeft, _centerNub.Y - centerDiameter + marginTop, nubDiameter, nubDiameter);
                        graphGr.DrawEllipse(blackPen, _centerNub.X - centerDiameter + marginLeft, _centerNub.Y - centerDiameter + marginTop, nubDiameter, nubDiameter);
                        break;
                    // Four edges of a square, the halo pass first and then the outline pass, each
                    // reaching one half-size from the center.
                    case NubDrawStyle.SQUARE:
                        graphGr.DrawLine(whitenPen, _centerNub.X - centerDiameter + marginLeft, _centerNub.Y - centerDiameter + marginTop, _centerNub.X + centerDiameter + marginLeft, _centerNub.Y - centerDiameter + marginTop);
                        graphGr.DrawLine(whitenPen, _centerNub.X + centerDiameter + marginLeft, _centerNub.Y - centerDiameter + marginTop, _centerNub.X + centerDiameter + marginLeft, _centerNub.Y + centerDiameter + marginTop);
                        graphGr.DrawLine(whitenPen, _centerNub.X + centerDiameter + marginLeft, _centerNub.Y + centerDiameter + marginTop, _centerNub.X - centerDiameter + marginLeft, _centerNub.Y + centerDiameter + marginTop);
                        graphGr.DrawLine(whitenPen, _centerNub.X - centerDiameter + marginLeft, _centerNub.Y + centerDiameter + marginTop, _centerNub.X - centerDiameter + marginLeft, _centerNub.Y - centerDiameter + marginTop);
                        graphGr.DrawLine(blackPen, _centerNub.X - centerDiameter + marginLeft, _centerNub.Y - centerDiameter + marginTop, _centerNub.X + centerDiameter + marginLeft, _centerNub.Y - centerDiameter + marginTop);
                        graphGr.DrawLine(blackPen, _centerNub.X + centerDiameter + marginLeft, _centerNub.Y - centerDiameter + marginTop, _centerNub.X + centerDiameter + marginLeft, _centerNub.Y + centerDiameter + marginTop);
                        graphGr.DrawLine(blackPen, _centerNub.X + centerDiameter + marginLeft, _centerNub.Y + centerDiameter + marginTop, _centerNub.X - centerDiameter + marginLeft, _centerNub.Y + centerDiameter + marginTop);
                        graphGr.DrawLine(blackPen, _centerNub.X - centerDiameter + marginLeft, _centerNub.Y + centerDiameter + marginTop, _centerNub.X - centerDiameter + marginLeft, _centerNub.Y - centerDiameter + marginTop);
                        break;
                    // A diamond with corners at top, right, bottom and left, each one half-size
                    // from the center.
                    case NubDrawStyle.DIAMOND:
                        graphGr.DrawLine(whitenPen, _centerNub.X + marginLeft, _centerNub.Y - centerDiameter + marginTop, _centerNub.X + centerDiameter + marginLeft, _centerNub.Y + marginTop);
                        graphGr.DrawLine(whitenPen, _centerNub.X + centerDiameter + marginLeft, _centerNub.Y + marginTop, _centerNub.X + marginLeft, _centerNub.Y + centerDiameter + marginTop);
                        graphGr.DrawLine(whitenPen, _centerNub.X + marginLeft, _centerNub.Y + centerDiameter + marginTop, _centerNub.X - centerDiameter + marginLeft, _centerNub.Y + marginTop);
                        graphGr.DrawLine(whitenPen, _centerNub.X - centerDiameter + marginLeft, _centerNub.Y + marginTop, _centerNub.X + marginLeft, _centerNub.Y - centerDiameter + marginTop);
                        graphGr.DrawLine(blackPen, _centerNub.X + marginLeft, _centerNub.Y - centerDiameter + marginTop, _centerNub.X + centerDiameter + marginLeft, _centerNub.Y + marginTop);
                        graphGr.DrawLine(blackPen, _centerNub.X + centerDiameter + marginLeft, _centerNub.Y + marginTop, _centerNub.X + marginLeft, _centerNub.Y + centerDiameter + marginTop);
                        graphGr.DrawLine(blackPen, _centerNub.X + marginLeft, _centerNub.Y + centerDiameter + marginTop, _centerNub.X - centerDiameter + marginLeft, _centerNub.Y + marginTop);
                        graphGr.DrawLine(blackPen, _centerNub.X - centerDiameter + marginLeft, _centerNub.Y + marginTop, _centerNub.X + marginLeft, _centerNub.Y - centerDiameter + marginTop);
                        break;
                    // A triangle whose apex points up from the center and whose base runs along
                    // the bottom edge.
                    case NubDrawStyle.POINTER:
                        graphGr.DrawLine(whitenPen, _centerNub.X + marginLeft, _centerNub.Y - centerDiameter + marginTop, _centerNub.X + centerDiameter + marginLeft, _centerNub.Y + centerDiameter + marginTop);
                        graphGr.DrawLine(whitenPen, _centerNub.X + centerDiameter + marginLeft, _centerNub.Y + centerDiameter + marginTop, _centerNub.X - centerDiameter + marginLeft, _centerNub.Y + centerDiameter + marginTop);
                        graphGr.DrawLine(whitenPen, _centerNub.X - centerDiameter + marginLeft, _centerNub.Y + centerDiameter + marginTop, _centerNub.X + marginLeft, _centerNub.Y - centerDiameter + marginTop);
                        graphGr.DrawLine(blackPen, _centerNub.X + marginLeft, _centerNub.Y - centerDiameter + marginTop, _centerNub.X + centerDiameter + marginLeft, _centerNub.Y + centerDiameter + marginTop);
                        graphGr.DrawLine(blackPen, _centerNub.X + centerDiameter + marginLeft, _centerNub.Y + centerDiameter + marginTop, _centerNub.X - centerDiameter + marginLeft, _centerNub.Y + centerDiameter + marginTop);
                        graphGr.DrawLine(blackPen, _centerNub.X - centerDiameter + marginLeft, _centerNub.Y + centerDiameter + marginTop, _centerNub.X + marginLeft, _centerNub.Y - centerDiameter + marginTop);
                        break;
                    // A filled disc 2.5 times the handle diameter in the band colour with full
                    // alpha, an outline only when the band is selected, and the band label in
                    // white near its middle; DrawLabels returns early in this style because the
                    // label is drawn here.
                    case NubDrawStyle.CIRCLEDNUMBER:
                        {
                            Color centerColor = Color.FromArgb(255, _color.R, _color.G, _color.B);
                            float centerDia2 = nubDiameter * 2.5F;
                            float centerOffset = centerDia2 / 2;
                            // Center rests on the center of the center band, full stop
                            graphGr.FillEllipse(new SolidBrush(centerColor), _centerNub.X - centerOffset + marginLeft, _centerNub.Y - centerOffset + marginTop, centerDia2, centerDia2);
                            if (IsSelected == true)
                                graphGr.DrawEllipse(blackPen, _centerNub.X - centerOffset + marginLeft, _centerNub.Y - centerOffset + marginTop, centerDia2, centerDia2);
                            // Lastly, add the band curve number
                            graphGr.DrawString(_curveLabel.ToString(), _parentGraph.CurveFont, new SolidBrush(Color.White),
                                _centerNub.X + marginLeft - centerOffset / 2, _centerNub.Y + marginTop - 0.7f * centerOffset);
                        }
                        break;
                }
            }

            // Only draw shelf nubs if we are using this band and we meet the user's constraints.
            if (UsesQSlopeParams == true && (_parentGraph.NubDrawPeqWhen != NubDrawWhen.SECONDARYWHENSELECTED || IsSelected))
            {
                if (_parentGraph.NubDrawPeqWhich == NubDrawWhich.ALL || _parentGraph.NubDrawPeqWhich == NubDrawWhich.SECONDARY)
                {
                    switch (_parentGraph.NubDrawStylePeqSecondary)
                    {
                        // Secondary circles use the same size and halo as the primary circle,
                        // drawn once for each side handle.
                        case NubDrawStyle.CIRCLE:
                            graphGr.DrawEllipse(whitenPen, _leftNub.X - centerDiameter + marginLeft, _leftNub.Y - centerDiameter + marginTop, nubDiameter, nubDiameter);
                            graphGr.DrawEllipse(blackPen, _leftNub.X - centerDiameter + marginLeft, _leftNub.Y - centerDiameter + marginTop, nubDiameter, nubDiameter);
                            graphGr.DrawEllipse(whitenPen, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y - centerDiameter + marginTop, nubDiameter, nubDiameter);
                            graphGr.DrawEllipse(blackPen, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y - centerDiameter + marginTop, nubDiameter, nubDiameter);
                            break;
                        // The same square outline as the primary style, drawn first around the
                        // left handle and then around the right.
                        case NubDrawStyle.SQUARE:
                            graphGr.DrawLine(whitenPen, _leftNub.X - centerDiameter + marginLeft, _leftNub.Y - centerDiameter + marginTop, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y - centerDiameter + marginTop);
                            graphGr.DrawLine(whitenPen, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y - centerDiameter + marginTop, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y + centerDiameter + marginTop);
                            graphGr.DrawLine(whitenPen, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y + centerDiameter + marginTop, _leftNub.X - centerDiameter + marginLeft, _leftNub.Y + centerDiameter + marginTop);
                            graphGr.DrawLine(whitenPen, _leftNub.X - centerDiameter + marginLeft, _leftNub.Y + centerDiameter + marginTop, _leftNub.X - centerDiameter + marginLeft, _leftNub.Y - centerDiameter + marginTop);
                            graphGr.DrawLine(blackPen, _leftNub.X - centerDiameter + marginLeft, _leftNub.Y - centerDiameter + marginTop, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y - centerDiameter + marginTop);
                            graphGr.DrawLine(blackPen, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y - centerDiameter + marginTop, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y + centerDiameter + marginTop);
                            graphGr.DrawLine(blackPen, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y + centerDiameter + marginTop, _leftNub.X - centerDiameter + marginLeft, _leftNub.Y + centerDiameter + marginTop);
                            graphGr.DrawLine(blackPen, _leftNub.X - centerDiameter + marginLeft, _leftNub.Y + centerDiameter + marginTop, _leftNub.X - centerDiameter + marginLeft, _leftNub.Y - centerDiameter + marginTop);

                            graphGr.DrawLine(whitenPen, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y - centerDiameter + marginTop, _rightNub.X + centerDiameter + marginLeft, _rightNub.Y - centerDiameter + marginTop);
                            graphGr.DrawLine(whitenPen, _rightNub.X + centerDiameter + marginLeft, _rightNub.Y - centerDiameter + marginTop, _rightNub.X + centerDiameter + marginLeft, _rightNub.Y + centerDiameter + marginTop);
                            graphGr.DrawLine(whitenPen, _rightNub.X + centerDiameter + marginLeft, _rightNub.Y + centerDiameter + marginTop, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y + centerDiameter + marginTop);
                            graphGr.DrawLine(whitenPen, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y + centerDiameter + marginTop, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y - centerDiameter + marginTop);
                            graphGr.DrawLine(blackPen, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y - centerDiameter + marginTop, _rightNub.X + centerDiameter + marginLeft, _rightNub.Y - centerDiameter + marginTop);
                            graphGr.DrawLine(blackPen, _rightNub.X + centerDiameter + marginLeft, _rightNub.Y - centerDiameter + marginTop, _rightNub.X + centerDiameter + marginLeft, _rightNub.Y + centerDiameter + marginTop);
                            graphGr.DrawLine(blackPen, _rightNub.X + centerDiameter + marginLeft, _rightNub.Y + centerDiameter + marginTop, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y + centerDiameter + marginTop);
                            graphGr.DrawLine(blackPen, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y + centerDiameter + marginTop, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y - centerDiameter + marginTop);
                            break;
                        // The same diamond as the primary style, on the left handle and then the
                        // right.
                        case NubDrawStyle.DIAMOND:
                            graphGr.DrawLine(whitenPen, _leftNub.X + marginLeft, _leftNub.Y - centerDiameter + marginTop, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y + marginTop);
                            graphGr.DrawLine(whitenPen, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y + marginTop, _leftNub.X + marginLeft, _leftNub.Y + centerDiameter + marginTop);
                            graphGr.DrawLine(whitenPen, _leftNub.X + marginLeft, _leftNub.Y + centerDiameter + marginTop, _leftNub.X - centerDiameter + marginLeft, _leftNub.Y + marginTop);
                            graphGr.DrawLine(whitenPen, _leftNub.X - centerDiameter + marginLeft, _leftNub.Y + marginTop, _leftNub.X + marginLeft, _leftNub.Y - centerDiameter + marginTop);
                            graphGr.DrawLine(blackPen, _leftNub.X + marginLeft, _leftNub.Y - centerDiameter + marginTop, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y + marginTop);
                            graphGr.DrawLine(blackPen, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y + marginTop, _leftNub.X + marginLeft, _leftNub.Y + centerDiameter + marginTop);
                            graphGr.DrawLine(blackPen, _leftNub.X + marginLeft, _leftNub.Y + centerDiameter + marginTop, _leftNub.X - centerDiameter + marginLeft, _leftNub.Y + marginTop);
                            graphGr.DrawLine(blackPen, _leftNub.X - centerDiameter + marginLeft, _leftNub.Y + marginTop, _leftNub.X + marginLeft, _leftNub.Y - centerDiameter + marginTop);
                            graphGr.DrawLine(whitenPen, _rightNub.X + marginLeft, _rightNub.Y - centerDiameter + marginTop, _rightNub.X + centerDiameter + marginLeft, _rightNub.Y + marginTop);
                            graphGr.DrawLine(whitenPen, _rightNub.X + centerDiameter + marginLeft, _rightNub.Y + marginTop, _rightNub.X + marginLeft, _rightNub.Y + centerDiameter + marginTop);
                            graphGr.DrawLine(whitenPen, _rightNub.X + marginLeft, _rightNub.Y + centerDiameter + marginTop, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y + marginTop);
                            graphGr.DrawLine(whitenPen, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y + marginTop, _rightNub.X + marginLeft, _rightNub.Y - centerDiameter + marginTop);
                            graphGr.DrawLine(blackPen, _rightNub.X + marginLeft, _rightNub.Y - centerDiameter + marginTop, _rightNub.X + centerDiameter + marginLeft, _rightNub.Y + marginTop);
                            graphGr.DrawLine(blackPen, _rightNub.X + centerDiameter + marginLeft, _rightNub.Y + marginTop, _rightNub.X + marginLeft, _rightNub.Y + centerDiameter + marginTop);
                            graphGr.DrawLine(blackPen, _rightNub.X + marginLeft, _rightNub.Y + centerDiameter + marginTop, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y + marginTop);
                            graphGr.DrawLine(blackPen, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y + marginTop, _rightNub.X + marginLeft, _rightNub.Y - centerDiameter + marginTop);
                            break;
                        // Pointers face outward: the left triangle has its apex on the left and
                        // the right triangle has its apex on the right.
                        case NubDrawStyle.POINTER:
                            graphGr.DrawLine(whitenPen, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y - centerDiameter + marginTop, _leftNub.X - centerDiameter + marginLeft, _leftNub.Y + marginTop);
                            graphGr.DrawLine(whitenPen, _leftNub.X - centerDiameter + marginLeft, _leftNub.Y + marginTop, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y + centerDiameter + marginTop);
                            graphGr.DrawLine(whitenPen, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y + centerDiameter + marginTop, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y - centerDiameter + marginTop);
                            graphGr.DrawLine(blackPen, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y - centerDiameter + marginTop, _leftNub.X - centerDiameter + marginLeft, _leftNub.Y + marginTop);
                            graphGr.DrawLine(blackPen, _leftNub.X - centerDiameter + marginLeft, _leftNub.Y + marginTop, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y + centerDiameter + marginTop);
                            graphGr.DrawLine(blackPen, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y + centerDiameter + marginTop, _leftNub.X + centerDiameter + marginLeft, _leftNub.Y - centerDiameter + marginTop);
                            graphGr.DrawLine(whitenPen, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y - centerDiameter + marginTop, _rightNub.X + centerDiameter + marginLeft, _rightNub.Y + marginTop);
                            graphGr.DrawLine(whitenPen, _rightNub.X + centerDiameter + marginLeft, _rightNub.Y + marginTop, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y + centerDiameter + marginTop);
                            graphGr.DrawLine(whitenPen, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y + centerDiameter + marginTop, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y - centerDiameter + marginTop);
                            graphGr.DrawLine(blackPen, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y - centerDiameter + marginTop, _rightNub.X + centerDiameter + marginLeft, _rightNub.Y + marginTop);
                            graphGr.DrawLine(blackPen, _rightNub.X + centerDiameter + marginLeft, _rightNub.Y + marginTop, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y + centerDiameter + marginTop);
                            graphGr.DrawLine(blackPen, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y + centerDiameter + marginTop, _rightNub.X - centerDiameter + marginLeft, _rightNub.Y - centerDiameter + marginTop);
                            break;
                    }
                }
            }
            // Both pens hold GDI resources and are released once drawing is done.
            blackPen.Dispose();
            whitenPen.Dispose();
        }

        public override void DrawLabels(Graphics graphGr)
        {
            // In the circled-number style DrawNubs has already drawn the label inside the center
            // handle.
            if (_parentGraph.NubDrawStylePeqPrimary == NubDrawStyle.CIRCLEDNUMBER)
                return;	// Drawn with the nub instead
            // Make sure labels have the enable to be drawn
            if (_parentGraph == null || _parentGraph.PeqLabelCurves == false)
                return;

            // Make sure we have a label to be drawn.
            if (_curveLabel == null || _curveLabel == "")
                return;

            // Don't draw a label if this band is not being used.
            if (IsFilterUsed == false)
                return;

            // Don't waste time calculating this peq label if we are not going to draw any of this PEQs nubs.
            if (IsFilterUsed == false && _parentGraph.AlwaysDrawNubsAndLabels == false)
                return;

            // Figure out where the text goes
            double gain = _parentChannel.BandpassGain;
            // The label is centered horizontally on the center frequency and placed vertically
            // from the peak's absolute level, band gain plus bandpass gain.
            float centerX = _parentGraph.ConvertFreqToX(CenterFreq);
            float peakGainY = _parentGraph.ConvertGainToY(_gainDB + gain);
            SizeF strSize = GraphControl.MeasureString(graphGr, _curveLabel, Font);  // So that we can measure the string.
            int textX = (int)Math.Round((centerX + _parentGraph.MarginLeft) - (strSize.Width / 2));
            // Clearance of half the enlarged handle size keeps the text clear of the center
            // handle: above the peak for a boost, below it for a cut. Example: peak Y 100, top
            // margin 10, text height 12 and clearance 5 give textY = 100 + 10 - 12 - 5 = 93.
            float nubOffset = _parentGraph.NubDiameterEx / 2;
            int textY;
            if (_gainDB > gain)
                textY = (int)Math.Round(peakGainY + _parentGraph.MarginTop - strSize.Height - nubOffset);
            else textY = (int)Math.Round(peakGainY + _parentGraph.MarginTop + nubOffset);

            Color textColor = _parentGraph.ForeColor;
            SolidBrush textBush = new SolidBrush(textColor);
            // A foreground whose R + G + B exceeds 192 gets a black shadow, anything darker a
            // white one: white (765) gets black, and navy 0, 0, 128 (sum 128) gets white.
            SolidBrush shadowBrush = new SolidBrush((textColor.R + textColor.G + textColor.B) > 192 ?
                Color.Black : Color.White);

            // Draw a shadow first, then the letters
            graphGr.DrawString(_curveLabel, _parentGraph.CurveFont, shadowBrush, textX + 1, textY + 1);
            graphGr.DrawString(_curveLabel, _parentGraph.CurveFont, textBush, textX, textY);
            textBush.Dispose();
            shadowBrush.Dispose();

            return;
        }

        /// <summary>
        /// Computes coefficients for the parametric curve.
        /// </summary>
        public void ComputeCoefficients()
        {
            // While the base class flags initialization nothing is computed, and the coefficients
            // stay as they were until a later setter or call runs after initialization.
            if (_inInitialization)
                return;

            FilterGenus genus = CurveGenus;
            // Shelf and Linkwitz-Riley types are set by slope, which is turned into a Q together
            // with the gain, and that same Q gives the side-handle frequencies; other types use _Q
            // directly. Both paths refresh the side frequencies that ComputeNubs reads.
            if (genus == FilterGenus.SHELF || genus == FilterGenus.LINKWITZ_RILEY)     // convert slope into a Q
            {
                double computedQ = FilterMath.SlopeToQ(_slope, _gainDB);
                _biquadCoeffs = FilterMath.ComputeCoefficients(_gainDB, _centerFreq, computedQ, _filterType);
                // The boolean picks the left or the right side frequency around the center.
                _leftQFreq = FilterMath.QToHz(computedQ, _centerFreq, true);  // Left Slope Nub
                _rightQFreq = FilterMath.QToHz(computedQ, _centerFreq, false);  // Right Slope Nub
                return;
            }
            _biquadCoeffs = FilterMath.ComputeCoefficients(_gainDB, _centerFreq, _Q, _filterType);
            _leftQFreq = FilterMath.QToHz(_Q, _centerFreq, true);  // Left Q Nub
            _rightQFreq = FilterMath.QToHz(_Q, _centerFreq, false);  // Right Q Nub
        }

		/// <summary>
		/// Compute the gain at a specific frequency.
		/// </summary>
		/// <param name="frequency">The frequency</param>
		/// <returns>The linear magnitude of the response.</returns>
		override public double ComputeGain(double frequency)
        {
            // With no coefficients the band reads as unity linear gain, so it adds 0 dB to any
            // total.
            if (_biquadCoeffs == null) // Coefficients not computed yet
                return 1.0;

            // Each section is evaluated as an analog second-order transfer function at s = jω: s²
            // becomes -ω², giving real parts C·ωc² - A·ω² and D-F terms alike, and imaginary parts
            // B·ωc·ω and E·ωc·ω. The result is the numerator magnitude over the denominator
            // magnitude.
            double omega = FilterMath.ComputeOmega(frequency);
            double spectrum = 1.0;
            foreach (BiquadCoeff coeff in _biquadCoeffs)
            {
                double numReal = coeff.C * coeff.OmegaC * coeff.OmegaC - coeff.A * omega * omega;
                double numImg = coeff.B * coeff.OmegaC * omega;
                double denReal = coeff.F * coeff.OmegaC * coeff.OmegaC - coeff.D * omega * omega;
                double denImg = coeff.E * coeff.OmegaC * omega;
                double temp = Math.Sqrt(numReal * numReal + numImg * numImg) / Math.Sqrt(denReal * denReal + denImg * denImg);
                // Multiplying section magnitudes gives the cascade's magnitude. Example: at ω = ωc
                // with A = C = D = F = 1 both real parts vanish, leaving B / E, so B = 2 and E = 1
                // give 2, about 6 dB.
                spectrum *= temp;
            }

            return spectrum;
        }

        /// <summary>
        /// Compute the gain at a specific frequency.
        /// </summary>
        /// <param name="frequency">The frequency</param>
        override public void ComputeGainPhase(double frequency, out double Mag, out double Phase)
        {
            // Without coefficients the band reads as unity magnitude with zero phase.
            if (_biquadCoeffs == null) // Coefficients not computed yet
            {
                Mag = 1.0;
                Phase = 0.0;
                return;
            }

            double omega = FilterMath.ComputeOmega(frequency);
            double spectrum = 1.0;
            Complex frequencyResponse = Complex.One;

            foreach (BiquadCoeff coeff in _biquadCoeffs)
            {
                double numReal = coeff.C * coeff.OmegaC * coeff.OmegaC - coeff.A * omega * omega;
                double numImg = coeff.B * coeff.OmegaC * omega;
                double denReal = coeff.F * coeff.OmegaC * coeff.OmegaC - coeff.D * omega * omega;
                double denImg = coeff.E * coeff.OmegaC * omega;
                double temp = Math.Sqrt(numReal * numReal + numImg * numImg) / Math.Sqrt(denReal * denReal + denImg * denImg);
                spectrum *= temp;

                // Each section's complex ratio is multiplied into the total, so section phases add
                // and magnitudes multiply; Complex.Phase reports the total wrapped to the range
                // from -π to π.
                Complex num = new Complex(numReal, numImg);
                Complex den = new Complex(denReal, denImg);
                Complex result = num / den;
                frequencyResponse *= result;
            }

            // Magnitude and phase both come from the complex product; the running real product
            // built beside it is not written to either output.
            Mag = frequencyResponse.Magnitude;
            Phase = frequencyResponse.Phase;
        }

        /// <summary>
        /// Determines whether or not a point is on a curve
        /// </summary>
        /// <param name="xx">The X position of the mouse pointer</param>
        /// <param name="yy">The Y position of the mouse pointer</param>
        /// <returns>True if the mouse pointer is over this curve.</returns>
        public override bool PointOnCurve(int xx, int yy)
        {
            // In design mode the curve body never reports a hit.
            if (ParentGraphInDesignMode == true)
                return false;

            // A 0 dB band is flat, so clicks never select it through its body.
            if (_gainDB == 0)	// Zero-gain bands are inactive
                return false;

            double bandpassGain = 0;
            if (_parentChannel != null)
                bandpassGain = _parentChannel.BandpassGain;
            // The mouse X is converted to a frequency, and the curve's Y at that frequency bounds
            // the filled region tested below.
            double freq = _parentGraph.ConvertXToFreq(xx);
            double gain = ComputeGainDB(freq) + bandpassGain;
            double YofCurve = _parentGraph.ConvertGainToY(gain);

            bool pointOn = false;
            float baseFillY = 0;
            switch (FillStyle)
            {
                // For a boost the curve lies above the 0 dB line (smaller Y), so a hit needs the
                // mouse strictly between curve and baseline; for a cut the comparisons swap. A
                // point exactly on either edge is not a hit.
                case CurveFillStyle.ZERO_FILL:
                    baseFillY = _parentGraph.ConvertGainToY(0);
                    if (_gainDB > 0.0)
                        pointOn = (yy > YofCurve && yy < baseFillY);
                    else pointOn = (yy < YofCurve && yy > baseFillY);
                    break;
                // Same test as ZERO_FILL, with the baseline at the channel's bandpass level, which
                // is also what Draw fills to in this style.
                case CurveFillStyle.BANDPASS_FILL:
                    baseFillY = _parentGraph.ConvertGainToY(bandpassGain);
                    if (_gainDB > 0.0)
                        pointOn = (yy > YofCurve && yy < baseFillY);
                    else pointOn = (yy < YofCurve && yy > baseFillY);
                    break;
                // In BASE_FILL the region spans from the curve down to the minimum-gain line
                // whatever the sign of the gain.
                case CurveFillStyle.BASE_FILL:
                    baseFillY = _parentGraph.ConvertGainToY(_parentGraph.MinGain);
                    pointOn = (yy > YofCurve && yy < baseFillY);
                    break;
            }

            // A fill style not listed leaves this false.
            return pointOn;
        }

        /// <summary>
        /// Indicates whether or not a Point on the screen is over Q or nub
        /// </summary>
        /// <param name="X">X position of the cursor</param>
        /// <param name="Y">Y position of the cursor</param>
        /// <param name="latch">true: Remember the nub found for a dragging operation.  false: This is only an informative request (such as OverNub)</param>
        /// <returns>true if the cursor rests on a nub, where false means it has no effect on any nubs</returns>
        public override bool PointOnNubs(int X, int Y, bool latch)
        {
            // Handles that are not drawn cannot be grabbed, and the test uses the positions cached
            // by the last DrawNubs.
            if (ShouldDrawNubs() == false)  // Shortcut.
                return false;

            double gain = _parentChannel.BandpassGain;
            // Hit radius is half the enlarged handle diameter, compared as a square to skip the
            // square root. Example: NubDiameterEx 10 gives nubR 25; a point 3 px across and 4 px
            // down gives 9 + 16 = 25, which is not below 25, so it misses.
            float nubOffset = (_parentGraph.NubDiameterEx / 2);
            float nubR = nubOffset * nubOffset;	// Squared radius, compared against squared distances.

            // Side handles are tested before the center, so where they overlap it at high Q the
            // side handle wins; the left handle is checked before the right.
            if (UsesQSlopeParams == true && (_parentGraph.NubDrawPeqWhich == NubDrawWhich.ALL || _parentGraph.NubDrawPeqWhich == NubDrawWhich.SECONDARY))
            {
                float xdiff = _leftNub.X - X;
                float ydiff = _leftNub.Y - Y;
                if (xdiff * xdiff + ydiff * ydiff < nubR)
                {
                    // Only a latching call, made for a press, changes the handle Drag will move;
                    // hover calls update _overNub alone.
                    if (latch)
                        _selectedNub = SelectedNub.LEFT_Q_NUB;
                    _overNub = SelectedNub.LEFT_Q_NUB;
                    return true;
                }

                xdiff = _rightNub.X - X;
                ydiff = _rightNub.Y - Y;
                if (xdiff * xdiff + ydiff * ydiff < nubR)
                {
                    if (latch)
                        _selectedNub = SelectedNub.RIGHT_Q_NUB;
                    _overNub = SelectedNub.RIGHT_Q_NUB;
                    return true;
                }
            }

            if (_parentGraph.NubDrawPeqWhich == NubDrawWhich.ALL || _parentGraph.NubDrawPeqWhich == NubDrawWhich.PRIMARY)
            {
                float xdiff = _centerNub.X - X;
                float ydiff = _centerNub.Y - Y;
                if (xdiff * xdiff + ydiff * ydiff < nubR)
                {
                    if (latch)
                        _selectedNub = SelectedNub.CENTER_NUB;
                    _overNub = SelectedNub.CENTER_NUB;
                    return true;
                }
            }

            // A miss clears the hover state and, when latching, releases any grabbed handle, so
            // pressing on empty space stops later drags from moving the band.
            if (latch)
                _selectedNub = SelectedNub.NONE;
            _overNub = SelectedNub.NONE;
            return false;
        }

        #endregion

        #region Drag, Timer, & Dispose events.

        /// <summary>
        /// Figures out how the nub should be positioned and then recalculates the curve.
        /// </summary>
        /// <param name="X">The mouse's X position</param>
        /// <param name="Y">The mouse's Y position</param>
        public override void Drag(int X, int Y)
        {
            if (_parentGraph == null)
                return;

            // Read-only bands ignore drags entirely and are not repainted.
            if (IsWriteable == false)
                return;

            // The mouse Y is shifted by the pixel distance between 0 dB and the bandpass level so
            // ConvertYToGain returns gain relative to the bandpass. Example: bandpass at Y 80 and
            // 0 dB at Y 100 give an offset of 20, so a mouse at Y 60 is read as Y 80; adding 0.5
            // before truncation rounds a positive offset.
            if (_parentChannel != null && _parentChannel.BandpassGain != 0)
            {
                // Turn the mouse position into a valid axis
                float bandpassYOffset = _parentGraph.ConvertGainToY(0) - _parentGraph.ConvertGainToY(_parentChannel.BandpassGain);
                Y = Y + (int)(bandpassYOffset + 0.5f);
            }

            FilterGenus genus = CurveGenus;

            // Dragging the center sets frequency and gain from the point; each setter recomputes
            // coefficients and the side frequencies.
            if (_selectedNub == SelectedNub.CENTER_NUB)
            {
                CenterFreq = _parentGraph.ConvertXToFreq(X);
                GainDB = _parentGraph.ConvertYToGain(Y);
            }
            else if (_selectedNub == SelectedNub.LEFT_Q_NUB)
            {
                // Don't let this nub pass the center nub
                float centerX = _parentGraph.ConvertFreqToX(CenterFreq);
                // The left handle is held at or left of the center column; Floor keeps it on the
                // left side.
                if (X > centerX)
                    X = (int)Math.Floor(centerX);

                // A shelf mirrors the left handle about the center in pixels and treats that span
                // as the bandwidth, Q = center / (right - left). Example: 1000 Hz with edges 900
                // and 1111 Hz gives about 4.74. With the handle on the center both edges match,
                // the division gives infinity, and the cap of 35 applies.
                if (genus == FilterGenus.SHELF)
                {
                    double centerFreq = CenterFreq;
                    double leftFreq = _parentGraph.ConvertXToFreq(X);
                    double rightFreq = _parentGraph.ConvertXToFreq(centerX + (centerX - X));
                    double computedQ = centerFreq / (rightFreq - leftFreq);
                    if (computedQ > 35)
                        computedQ = 35;
                    Slope = FilterMath.QToSlope(computedQ, _gainDB);
                }
                else if (genus == FilterGenus.PARAMETRIC || genus == FilterGenus.NOTCH || genus == FilterGenus.VARIABLE_Q)
                {
                    // The handle diameter added by ComputeNubs is taken off here, so grabbing a
                    // side handle without moving it gives back close to the current Q.
                    float nubOffset;
                    if (IsSelected)
                        nubOffset = _parentGraph.NubDiameterEx;
                    else nubOffset = _parentGraph.NubDiameter;
                    // To restrict the graph to a Q of 35 instead of infinity, lock the points together.
                    float leftPos = X + nubOffset;
                    float rightPos = (centerX + (centerX - X)) - nubOffset;
                    double computedQ;
                    if (leftPos >= rightPos)
                    {
                        computedQ = 35;
                    }
                    else
                    {
                        double centerFreq = CenterFreq;
                        double leftFreq = _parentGraph.ConvertXToFreq(leftPos);
                        double rightFreq = _parentGraph.ConvertXToFreq(rightPos);
                        computedQ = centerFreq / (rightFreq - leftFreq);
                        if (computedQ > 35)
                            computedQ = 35;
                    }
                    Q = computedQ; // Convert back into a Q
                }
            }
            else if (_selectedNub == SelectedNub.RIGHT_Q_NUB)
            {
                // Don't let this nub pass the center nub
                float centerX = _parentGraph.ConvertFreqToX(CenterFreq);
                // The right handle is held at or right of the center column; Ceiling keeps it on
                // the right side.
                if (X < centerX)
                    X = (int)Math.Ceiling(centerX);

                // Mirror image of the left-handle shelf case: the left edge is reflected from the
                // mouse position about the center, and Q is again capped at 35.
                if (genus == FilterGenus.SHELF)
                {
                    double centerFreq = CenterFreq;
                    double leftFreq = _parentGraph.ConvertXToFreq(centerX - (X - centerX));
                    double rightFreq = _parentGraph.ConvertXToFreq(X);
                    double computedQ = centerFreq / (rightFreq - leftFreq);
                    if (computedQ > 35)
                        computedQ = 35;
                    Slope = FilterMath.QToSlope(computedQ, _gainDB);
                }
                else if (genus == FilterGenus.PARAMETRIC || genus == FilterGenus.NOTCH || genus == FilterGenus.VARIABLE_Q)
                {
                    float nubOffset;
                    if (IsSelected)
                        nubOffset = _parentGraph.NubDiameterEx;
                    else nubOffset = _parentGraph.NubDiameter;

                    // To restrict the graph to a Q of 35 instead of infinity, lock the points together.
                    float leftPos = (centerX - (X - centerX)) + nubOffset;
                    float rightPos = X - nubOffset;
                    double computedQ;
                    if (leftPos >= rightPos)
                    {
                        computedQ = 35;
                    }
                    else
                    {
                        double centerFreq = CenterFreq;
                        double leftFreq = _parentGraph.ConvertXToFreq(leftPos);
                        double rightFreq = _parentGraph.ConvertXToFreq(rightPos);
                        computedQ = centerFreq / (rightFreq - leftFreq);
                        if (computedQ > 35)
                            computedQ = 35;
                    }
                    Q = computedQ;	// Convert back into a Q
                }
            }
            // A final repaint after whatever the setters changed; with no handle grabbed it is the
            // only effect of the call.
            Invalidate();
        }

        #endregion

        /// <summary>
        /// Resets the curve to a default state.
        /// </summary>
        public override void ResetCurve()
        {
            // Not used.
        }
    }
}
