/*
 * Models a single equalizer band. Its response rises or dips to its gain at the center frequency
 * and returns to 0 dB away from it. Each property setter writes through to the band's state
 * variables when attached, reads the stored value back, and then calls a Recompute method. That
 * method turns frequency, dB gain and Q into the squared coefficients A² and B² that ComputeGain
 * evaluates. GetBitmap samples ComputeGainDB across every graph column to draw a filled shape, and
 * SelectCurve hit-tests the alpha of that same bitmap, so it sees only what the last GetBitmap
 * drew. Grab, Drag and Release form a mouse sequence that moves the center point,
 * StateVariableValueChanged applies outside changes through the same recompute path, and
 * ToXml/FromXml persist settings and colors as attributes before the base class's.
 */
using System;
using TELTANEX.VALRIBEX.Controls;
using System.Drawing;
using TELTANEX.VALRIBEX.Graphics;
using System.Xml;
using System.ComponentModel;
using System.Drawing.Design;
using TELTANEX.VALRIBEX.Data;
using TELTANEX.VALRIBEX.Storage;
using Foundation;

namespace VALVAVEL.telvero.UberRack
{
    /// <summary>
    /// The derived coefficients and drawing state are marked NonSerialized, so after
    /// deserialization they read zero, and the bitmap reads null, until a Recompute method or
    /// GetBitmap runs; GetBitmap already handles a null bitmap.
    /// </summary>
    [Serializable]
    public class telveroNotchCurve : telveroGraphCurve
    {
        [NonSerialized]
        private const float _ReferenceGain = 1f;
        /// <summary>
        /// _CenterFreq in Hz, _GainDB in decibels and _Q are the persisted settings; the values
        /// ComputeGain uses are derived from them.
        /// </summary>
        float _CenterFreq = 1000;
        float _GainDB;
        float _Q = 16;
        bool _EQActive = true;
        [NonSerialized]
        private const float _RefGainSquared = 1.0f;
        /// <summary>
        /// _Gain is the linear amplitude 10^(_GainDB/20), set only in RecomputeGain.
        /// </summary>
        [NonSerialized]
        private float _Gain;
        /// <summary>
        /// Reference level chosen from _GainDB in RecomputeGain and RecomputeQ and fed into the A²
        /// formula.
        /// </summary>
        [NonSerialized]
        private float _BandwidthGain;
        /// <summary>
        /// Denominator (A²) and numerator (B²) coefficients of ComputeGain's squared response;
        /// every assignment sets B² to Gain² times A², so the response at the center frequency
        /// equals _Gain.
        /// </summary>
        [NonSerialized]
        private float _ASquared;
        [NonSerialized]
        private float _BSquared;

        #region Type Methods
        public override CurveType Type
        {
            get { return CurveType.Notch; }
        }
        #endregion

        #region Design Properties
        [Category("Data")]
        [System.ComponentModel.Description("The filter's center frequency in Hz.")]
        public float Frequency
        {
            get { return _CenterFreq; }
            // When attached, each state variable on the frequency index receives the value and
            // _CenterFreq is read back from it, so the field holds whatever the state variable
            // stored; listeners are then notified. When detached, the field is set directly, and
            // either way RecomputeFrequency follows.
            set
            {
                if (IsAttached)
                {
                    foreach (StateVariable sv in GetSVs(FREQ_INDEX))
                    {
                        sv.UnitValue = value;
                        _CenterFreq = (float)sv.UnitValue;
                        sv.FireChangeNotification(this, eSvChangeType.ValueChanged);
                    }
                }
                else
                {
                    _CenterFreq = value;
                }
                RecomputeFrequency();
            }
        }

        [Category("Data")]
        [System.ComponentModel.Description("The filter's gain in dB.")]
        public float Gain
        {
            get { return _GainDB; }
            // Same write-through and read-back as Frequency; RecomputeGain must follow because
            // _Gain, the reference level and both coefficients depend on the dB value.
            set
            {
                if (IsAttached)
                {
                    foreach (StateVariable sv in GetSVs(GAIN_INDEX))
                    {
                        sv.UnitValue = value;
                        _GainDB = (float)sv.UnitValue;
                        sv.FireChangeNotification(this, eSvChangeType.ValueChanged);
                    }
                }
                else
                {
                    _GainDB = value;
                }
                RecomputeGain();
            }
        }

        [Category("Data")]
        [System.ComponentModel.Description("The filter's Q.")]
        public float Q
        {
            get { return _Q; }
            // Same pattern; RecomputeQ rebuilds both the coefficients and the edge frequencies.
            set
            {
                if (IsAttached)
                {
                    foreach (StateVariable sv in GetSVs(Q_INDEX))
                    {
                        sv.UnitValue = value;
                        _Q = (float)sv.UnitValue;
                        sv.FireChangeNotification(this, eSvChangeType.ValueChanged);
                    }
                }
                else
                {
                    _Q = value;
                }
                RecomputeQ();
            }
        }

        [Category("Data")]
        [System.ComponentModel.Description("Whether or not the entire Notch Object is active.")]
        public bool EQActive
        {
            get { return _EQActive; }
            set
            {
                if (IsAttached)
                {
                    foreach (StateVariable sv in GetSVs(EQACTIVE_INDEX))
                    {
                        // The flag is stored as 1.0 or 0.0, and the read-back treats only exactly
                        // 1.0 as active.
                        sv.UnitValue = value == true ? 1.0 : 0.0;
                        _EQActive = sv.UnitValue == 1.0;
                        sv.FireChangeNotification(this, eSvChangeType.ValueChanged);
                    }
                }
                else
                {
                    _EQActive = value;
                }
                // No coefficient depends on this flag: it changes only GetBitmap's colors and
                // ComputeGain's summation result, so a redraw is enough.
                if (Graph != null) Graph.InvalidateEx();
            }
        }

        /// <summary>
        /// The appearance settings below trigger only a redraw and never touch the computed
        /// response.
        /// </summary>
        bool _DrawLabel = true;
        [Category("Appearance")]
        [System.ComponentModel.Description("This is whether bands will be labeled with their band number or not.")]
        public bool DrawLabel
        {
            get { return this._DrawLabel; }
            set
            {
                _DrawLabel = value;
                if (Graph != null) Graph.InvalidateEx();
            }
        }

        Color _CurveColor = Color.FromArgb(128, 255, 0, 0);
        [Category("Appearance")]
        [System.ComponentModel.Description("This is the color of the area inside the curve.")]
        public Color CurveColor
        {
            get { return this._CurveColor; }
            set
            {
                _CurveColor = value;
                if (Graph != null) Graph.InvalidateEx();
            }
        }

        Color _SelectedColor = Color.FromArgb(192, 255, 0, 0);
        [Category("Appearance")]
        [System.ComponentModel.Description("This is the color of the area inside the curve when it is currently selected.")]
        public Color SelectedColor
        {
            get { return this._SelectedColor; }
            set
            {
                _SelectedColor = value;
                if (Graph != null) Graph.InvalidateEx();
            }
        }

        Color _CenterFreqColor = Color.FromArgb(255, 255, 0, 0);
        [Category("Appearance")]
        [System.ComponentModel.Description("This is the color of the center frequency control point.")]
        public Color CenterFreqColor
        {
            get { return this._CenterFreqColor; }
            set
            {
                _CenterFreqColor = value;
                if (Graph != null) Graph.InvalidateEx();
            }
        }

        Color _QColor = Color.FromArgb(255, 192, 0, 0);
        [Category("Appearance")]
        [System.ComponentModel.Description("This is the color of the Q control points.")]
        public Color QColor
        {
            get { return this._QColor; }
            set
            {
                _QColor = value;
                if (Graph != null) Graph.InvalidateEx();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override string HappyClassName
        {
            get { return "telvero Notch Curve"; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override double Version
        {
            get { return 1.0; }
        }
        #endregion

        #region Private Data
        /// <summary>
        /// Pixel position of the center control point, written by GetBitmap and read by Grab and
        /// the label placement; it is zero until the first GetBitmap.
        /// </summary>
        [NonSerialized]
        private float _CenterFreqX;
        [NonSerialized]
        private float _CenterFreqY;
        /// <summary>
        /// Edge frequencies on either side of the center, set by RecomputeFrequency and RecomputeQ
        /// from the center frequency and Q.
        /// </summary>
        [NonSerialized]
        private float _LeftQFreq;
        [NonSerialized]
        private float _RightQFreq;
        /// <summary>
        /// Set by Grab and cleared by Release; Drag moves the band only while it is set.
        /// </summary>
        [NonSerialized]
        private bool _CenterFreqDragMode;
        /// <summary>
        /// Chooses the selected or normal fill in GetBitmap; SelectCurve, Select, Grab and Deselect
        /// change it.
        /// </summary>
        [NonSerialized]
        private bool _Selected;
        /// <summary>
        /// Reused across GetBitmap calls and replaced when the graph size changes; SelectCurve
        /// reads pixels from it.
        /// </summary>
        [NonSerialized]
        Bitmap _CurveBitmap = new Bitmap(1, 1);

        #endregion
        #region Constants

        /// <summary>
        /// Each StateVariableItem is tagged with one of these indexes, which are also passed to
        /// GetSVs and GetFirstSV and switched on in StateVariableValueChanged.
        /// </summary>
        public const ushort FREQ_INDEX = 0;
        public const ushort GAIN_INDEX = 1;
        public const ushort Q_INDEX = 2;
        public const ushort EQACTIVE_INDEX = 3;
        #endregion
        #region Constructors

        public telveroNotchCurve() { }

        public telveroNotchCurve(TELTANEX.VALRIBEX.Storage.Object obj, int bandNumber, int eqActiveSVID, int freqSVID, int gainSVID, int qSVID,
            Color curveColor, Color selectedColor, Color centerFreqColor, Color qColor)
        {
            BandNumber = bandNumber;
            // The active flag is listed first, but every item carries its own index, and the
            // switch in StateVariableValueChanged reads that index rather than the position.
            StateVariableItems = new StateVariableItem[]
                {
                    new StateVariableItem(obj, (ushort)eqActiveSVID, EQACTIVE_INDEX),
                    new StateVariableItem(obj, (ushort)freqSVID, FREQ_INDEX),
                    new StateVariableItem(obj, (ushort)gainSVID, GAIN_INDEX),
                    new StateVariableItem(obj, (ushort)qSVID, Q_INDEX),
                };
            // Colors go through the setters, which redraw only when Graph is set.
            CurveColor = curveColor;
            SelectedColor = selectedColor;
            CenterFreqColor = centerFreqColor;
            QColor = qColor;
        }

        public telveroNotchCurve(TELTANEX.VALRIBEX.Storage.Object obj, int bandNumber, int eqActiveSVID, int freqSVID, int gainSVID, int qSVID,
            Color curveColor, Color selectedColor, Color centerFreqColor, Color qColor,
            float freq, float gain, float q)
            : this(obj, bandNumber, eqActiveSVID, freqSVID, gainSVID, qSVID, curveColor, selectedColor, centerFreqColor, qColor)
        {
            // Order matters: Gain is set before Q so RecomputeQ uses the new linear gain. For
            // nonzero Q, the last call leaves A², B² and the edges consistent with all three
            // values.
            Frequency = freq;
            Gain = gain;
            Q = q;
        }

        #endregion

        #region Curve Methods

        public void RecomputeFrequency()
        {
            // w = 2πf. A² = w²/Q² · |Gb−1| / |G²−Gb| and B² = G²·A²; the reference level Gb is
            // reused unchanged because it depends only on gain.
            float w = _CenterFreq * 2f * (float)Math.PI;
            _ASquared = w * w / (_Q * _Q) * (Math.Abs(_BandwidthGain - 1f) / Math.Abs(_Gain * _Gain - _BandwidthGain));
            _BSquared = _Gain * _Gain * _ASquared;
            // The two edges multiply to f² and differ by exactly f/Q; for f = 1000 Hz and Q = 16
            // they are about 969.2 Hz and 1031.7 Hz, 62.5 Hz apart.
            _LeftQFreq = _CenterFreq / _Q * (1f / (float)Math.Sqrt(2))
                * (float)Math.Sqrt(2f * _Q * _Q + 1f - (float)Math.Sqrt(1f + 4f * _Q * _Q));
            _RightQFreq = _CenterFreq / _Q * (1f / (float)Math.Sqrt(2))
                * (float)Math.Sqrt(2f * _Q * _Q + 1f + (float)Math.Sqrt(1f + 4f * _Q * _Q));
            if (Graph != null) Graph.InvalidateEx();
        }

        public void RecomputeGain()
        {
            // dB to linear amplitude: 12 dB gives about 3.981, and 0 dB gives exactly 1.
            _Gain = (float)Math.Pow(10.0, _GainDB / 20f);
            // With a Q of zero the w²/Q² factor would be infinite, so the coefficients keep their
            // previous values.
            if (_Q != 0.0)
            {
                // The reference is 2 for boosts of 6 dB or more, 0.5 for cuts of 6 dB or more, and
                // the gain itself in between. In that middle range the ratio reduces to 1/G. At
                // exactly 0 dB the ratio is 0/0 and both coefficients become NaN, which
                // ComputeGain turns into flat unity.
                if (_GainDB >= 6.0)
                    _BandwidthGain = 2.0f;
                else if (_GainDB > -6.0)
                    _BandwidthGain = 1.0f * _Gain;
                else
                    _BandwidthGain = 0.5f;
                // Example with f = 1000 Hz, Q = 16 and 12 dB: G² ≈ 15.85 and Gb = 2, w²/Q² ≈
                // 154213, and the ratio ≈ 1/13.85 ≈ 0.0722, so A² ≈ 11135 and B² ≈ 176500.
                float w = _CenterFreq * 2f * (float)Math.PI;
                _ASquared = w * w / (_Q * _Q) * (Math.Abs(_BandwidthGain - 1f) / Math.Abs(_Gain * _Gain - _BandwidthGain));
                _BSquared = _Gain * _Gain * _ASquared;
            }
            if (Graph != null) Graph.InvalidateEx();
        }

        public void RecomputeQ()
        {
            // Same coefficient calculation as RecomputeGain but without re-deriving _Gain, which
            // must already match _GainDB.
            if (_Q != 0.0)
            {
                if (_GainDB >= 6.0)
                    _BandwidthGain = 2.0f;
                else if (_GainDB > -6.0)
                    _BandwidthGain = 1.0f * _Gain;
                else
                    _BandwidthGain = 0.5f;
                float w = _CenterFreq * 2f * (float)Math.PI;
                _ASquared = w * w / (_Q * _Q) * (Math.Abs(_BandwidthGain - 1f) / Math.Abs(_Gain * _Gain - _BandwidthGain));
                _BSquared = _Gain * _Gain * _ASquared;
            }
            _LeftQFreq = _CenterFreq / _Q * (1f / (float)Math.Sqrt(2))
                * (float)Math.Sqrt(2f * _Q * _Q + 1f - (float)Math.Sqrt(1f + 4f * _Q * _Q));
            _RightQFreq = _CenterFreq / _Q * (1f / (float)Math.Sqrt(2))
                * (float)Math.Sqrt(2f * _Q * _Q + 1f + (float)Math.Sqrt(1f + 4f * _Q * _Q));
            if (Graph != null) Graph.InvalidateEx();
        }

        public override float ComputeGain(float frequency, bool summation)
        {
            // With summation requested, an inactive band reports unity (0 dB); GetBitmap passes
            // false, so an inactive band is still drawn with its real shape.
            if (summation && !_EQActive)
                return 1.0f;
            float c = _CenterFreq * 2f * (float)Math.PI;
            float w = frequency * 2f * (float)Math.PI;
            float wSquared = w * w;
            // (w+c)(w−c) equals w² − c² and is zero at the center frequency.
            float wSquaredminusOne = (w + c) * (w - c);
            float wSquaredisOneSquared = wSquaredminusOne * wSquaredminusOne;
            // |H|² = ((w²−c²)² + B²w²) / ((w²−c²)² + A²w²). At w = c this is B²/A² = G², and far
            // from c the first terms dominate, so it tends to 1.
            float v = (wSquaredisOneSquared + _BSquared * wSquared)
                / (wSquaredisOneSquared + _ASquared * wSquared);
            // Covers NaN coefficients from the 0 dB case and 0/0 when both the frequency and the
            // center are zero; either falls back to unity.
            if (float.IsInfinity(v) || float.IsNaN(v))
                v = 1.0f;
            return (float)Math.Sqrt(v);
        }

        public override float ComputeGainDB(float frequency, bool summation)
        {
            // Converts the linear magnitude to dB: 3.981 gives about 12 dB, and the unity fallback
            // gives 0 dB.
            return (float)(20.0 * Math.Log10(ComputeGain(frequency, summation)));
        }

        public override Bitmap GetBitmap()
        {
            telveroGraph telveroGraph = (telveroGraph)Graph;
            if (telveroGraph == null)
                return _CurveBitmap;
            // The bitmap is reallocated only when it is missing or its size differs from the
            // graph's plot area; the old one is disposed first and the graph is invalidated.
            if (_CurveBitmap == null || telveroGraph.GraphWidth != _CurveBitmap.Width || telveroGraph.GraphHeight != _CurveBitmap.Height)
            {
                if (_CurveBitmap != null)
                    _CurveBitmap.Dispose();
                _CurveBitmap = new Bitmap(telveroGraph.GraphWidth, telveroGraph.GraphHeight);
                telveroGraph.InvalidateEx();
            }
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(_CurveBitmap);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
            // Cleared to transparent on every call, so SelectCurve's alpha test sees only the
            // current drawing.
            g.Clear(Color.Transparent);
            // If any bound state variable is missing or unreadable, the cleared empty bitmap is
            // returned, which also leaves the band unselectable by click.
            foreach (StateVariableItem svi in StateVariableItems)
            {
                if (svi.SV == null || !svi.SV.IsReadable)
                    return _CurveBitmap;
            }
            // One point per pixel column plus two closing points on the 0 dB line, so the fill
            // covers the area between the curve and 0 dB.
            Point[] pts = new Point[telveroGraph.GraphWidth + 2];

            int i = 0;
            for (; i < telveroGraph.GraphWidth; i++)
            {
                float f = telveroGraph.ConvertXToFreq(i);
                float gainDB = ComputeGainDB(f, false);
                float y = telveroGraph.ConvertGainToY(gainDB);
                pts[i] = new Point(i, (int)Math.Round(y));
            }
            float zeroY = telveroGraph.ConvertGainToY(0);
            pts[i] = new Point(telveroGraph.GraphWidth, (int)Math.Round(zeroY));
            pts[i + 1] = new Point(0, (int)Math.Round(zeroY));

            _CenterFreqX = telveroGraph.ConvertFreqToX(_CenterFreq);
            // The control point sits on the curve at the center frequency, which is the band's
            // gain except in the 0 dB fallback.
            _CenterFreqY = telveroGraph.ConvertGainToY(ComputeGainDB(_CenterFreq, false));

            Color selectedColor = _SelectedColor;
            Color centerFreqColor = _CenterFreqColor;
            Color curveColor = _CurveColor;
            // An inactive band keeps each color's alpha but replaces its RGB with silver.
            if (!_EQActive)
            {
                selectedColor = Color.FromArgb(_SelectedColor.A, Color.Silver);
                centerFreqColor = Color.FromArgb(_CenterFreqColor.A, Color.Silver);
                curveColor = Color.FromArgb(_CurveColor.A, Color.Silver);
            }

            float c = telveroGraph.ControlPointDiameter;

            // Selected bands use the selected fill and a black ring; otherwise the curve color and
            // a transparent ring are used. The stem from 0 dB to the point uses the selected color
            // in both cases.
            if (_Selected)
            {
                g.FillPolygon(new SolidBrush(selectedColor), pts);
                g.DrawPolygon(new Pen(selectedColor), pts);
                g.DrawLine(new Pen(selectedColor), _CenterFreqX, telveroGraph.ConvertGainToY(0), _CenterFreqX, _CenterFreqY);
                g.FillEllipse(new SolidBrush(centerFreqColor), _CenterFreqX - c / 2, _CenterFreqY - c / 2, c, c);
                g.DrawEllipse(new Pen(Color.Black), _CenterFreqX - c / 2, _CenterFreqY - c / 2, c, c);
            }
            else
            {
                g.FillPolygon(new SolidBrush(curveColor), pts);
                g.DrawPolygon(new Pen(curveColor), pts);
                g.DrawLine(new Pen(selectedColor), _CenterFreqX, telveroGraph.ConvertGainToY(0), _CenterFreqX, _CenterFreqY);
                g.FillEllipse(new SolidBrush(centerFreqColor), _CenterFreqX - c / 2, _CenterFreqY - c / 2, c, c);
                g.DrawEllipse(new Pen(Color.Transparent), _CenterFreqX - c / 2, _CenterFreqY - c / 2, c, c);
            }

            if (_DrawLabel)
            {
                // Band numbers are shown one-based.
                string s = String.Format("{0}", BandNumber + 1);
                SizeF size = telveroGraph.MeasureString(g, s, Graph.Font);
                // The label is centered on the control point and kept from going off the left or
                // top edge; it sits above the point for boosts and below it for cuts.
                float x = _CenterFreqX - size.Width / 2;
                if (x < 0)
                    x = 0;
                if (x > telveroGraph.GraphWidth)
                    x = telveroGraph.GraphWidth - size.Width;
                float y = _CenterFreqY + (_GainDB >= 0.0 ? -size.Height - c / 2 - 2 : c / 2);
                if (y < 0)
                    y = 0;
                if (y > telveroGraph.GraphHeight)
                    y = telveroGraph.GraphHeight - size.Height;
                g.DrawString(s, Graph.Font, new SolidBrush(Color.White), x, y);
            }

            g.Dispose();
            return _CurveBitmap;
        }

        public override bool SelectCurve(int x, int y)
        {
            // Coordinates outside the bitmap return false and leave _Selected unchanged. Inside
            // it, the band becomes selected exactly when the pixel there is not fully transparent.
            if (_CurveBitmap == null || x < 0 || x > _CurveBitmap.Width - 1 || y < 0 || y > _CurveBitmap.Height - 1)
                return false;
            Color pixel = _CurveBitmap.GetPixel(x, y);
            _Selected = pixel.A > 0;
            return _Selected;
        }

        public override bool Select()
        {
            _Selected = true;
            return _Selected;
        }

        public override void Deselect()
        {
            _Selected = false;
        }

        public override bool Grab(int x, int y)
        {
            // A drag starts only inside a square of side ControlPointDiameter around the center
            // point, with strict bounds; integer division gives a diameter of 9 a half-width of 4.
            if (x < 0 || x > Graph.GraphWidth || y < 0 || y > Graph.GraphHeight)
                return false;
            int hw = Graph.ControlPointDiameter / 2;
            if (x > (_CenterFreqX - hw) && x < (_CenterFreqX + hw) && y > (_CenterFreqY - hw) && y < (_CenterFreqY + hw))
            {
                // Grabbing also selects the band, so the next GetBitmap draws it highlighted.
                _CenterFreqDragMode = true;
                _Selected = true;
                return true;
            }
            else
                return false;
        }

        public override void Drag(int x, int y)
        {
            telveroGraph telveroGraph = (telveroGraph)Graph;
            if (_CenterFreqDragMode)
            {
                // Frequency and gain are each written only when their own state variable exists
                // and is writable, so a read-only gain still lets the point slide horizontally;
                // the setters notify and recompute.
                StateVariable sv = GetFirstSV(FREQ_INDEX);
                if (sv != null && sv.IsWriteable)
                    Frequency = telveroGraph.ConvertXToFreq(x);
                sv = GetFirstSV(GAIN_INDEX);
                if (sv != null && sv.IsWriteable)
                    Gain = (telveroGraph.ConvertYToGain(y));
            }
        }

        public override void Release()
        {
            // Ends the drag; the selection is left as it was.
            _CenterFreqDragMode = false;
        }

        public override void StateVariableValueChanged(TELTANEX.VALRIBEX.Storage.Object o, ushort svid)
        {
            // Only items whose object and id match are handled, and an unchanged value causes no
            // recompute or redraw.
            foreach (StateVariableItem svi in StateVariableItems)
            {
                if (svi.OBJ == o && svi.svID == svid)
                {
                    switch (svi.nubIdx)
                    {
                        case FREQ_INDEX:
                            {
                                float unitValue = (float)svi.SV.UnitValue;
                                if (_CenterFreq == unitValue)
                                    continue;
                                _CenterFreq = unitValue;
                                RecomputeFrequency();
                            }
                            break;
                        case GAIN_INDEX:
                            {
                                float unitValue = (float)svi.SV.UnitValue;
                                if (_GainDB == unitValue)
                                    continue;
                                _GainDB = unitValue;
                                RecomputeGain();
                            }
                            break;
                        case Q_INDEX:
                            {
                                float unitValue = (float)svi.SV.UnitValue;
                                if (_Q == unitValue)
                                    continue;
                                _Q = unitValue;
                                RecomputeQ();
                            }
                            break;
                        case EQACTIVE_INDEX:
                            {
                                bool eqActive = svi.SV.UnitValue == 1.0;
                                if (_EQActive != eqActive)
                                {
                                    _EQActive = eqActive;
                                    if (Graph != null) Graph.InvalidateEx();
                                }
                            }
                            break;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Numbers are written in the invariant format, and colors with the invariant converter.
        /// FromXml also reads a number written in the current culture.
        /// </summary>
        public override void ToXml(XmlTextWriter w)
        {
            // Order is gain, frequency, Q, matching the order FromXml reads them; booleans are
            // written as True or False, which bool.Parse accepts.
            w.WriteAttributeString("Gain", _GainDB.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteAttributeString("Frequency", _CenterFreq.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteAttributeString("Q", _Q.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteAttributeString("EQActive", _EQActive.ToString());
            w.WriteAttributeString("DrawLabel", _DrawLabel.ToString());
            ColorConverter cc = new ColorConverter();
            w.WriteAttributeString("CurveColor", cc.ConvertToInvariantString(_CurveColor));
            w.WriteAttributeString("SelectedColor", cc.ConvertToInvariantString(_SelectedColor));
            w.WriteAttributeString("CenterFreqColor", cc.ConvertToInvariantString(_CenterFreqColor));
            w.WriteAttributeString("QColor", cc.ConvertToInvariantString(_QColor));
            // Base attributes are written after this class's own, matching FromXml, which reads
            // its own before the base's.
            base.ToXml(w);
        }

        public override void FromXml(XmlTextReader r)
        {
            string unitValue;
            // Each attribute is optional, and a missing one keeps the current value. Values go
            // through the properties, so attached state variables are updated and coefficients
            // recomputed as each loads; Gain comes before Q so RecomputeQ sees the loaded gain.
            if ((unitValue = r.GetAttribute("Gain")) != null) Gain = telveroPEQCurve.ParseFloat(unitValue);
            if ((unitValue = r.GetAttribute("Frequency")) != null) Frequency = telveroPEQCurve.ParseFloat(unitValue);
            if ((unitValue = r.GetAttribute("Q")) != null) Q = telveroPEQCurve.ParseFloat(unitValue);
            if ((unitValue = r.GetAttribute("EQActive")) != null) EQActive = bool.Parse(unitValue);
            if ((unitValue = r.GetAttribute("DrawLabel")) != null) DrawLabel = bool.Parse(unitValue);
            ColorConverter cc = new ColorConverter();
            // Colors are read with the same invariant conversion ToXml used to write them.
            if ((unitValue = r.GetAttribute("CurveColor")) != null) CurveColor = (Color)cc.ConvertFromInvariantString(unitValue);
            if ((unitValue = r.GetAttribute("SelectedColor")) != null) SelectedColor = (Color)cc.ConvertFromInvariantString(unitValue);
            if ((unitValue = r.GetAttribute("CenterFreqColor")) != null) CenterFreqColor = (Color)cc.ConvertFromInvariantString(unitValue);
            if ((unitValue = r.GetAttribute("QColor")) != null) QColor = (Color)cc.ConvertFromInvariantString(unitValue);
            base.FromXml(r);
        }
    }
}
