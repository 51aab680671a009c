/*
 * Draws one notch or peaking filter band on a frequency-response graph and keeps its center
 * frequency, dB gain, Q and active flag in step with four state variables. The parameter setters
 * and StateVariableValueChanged both update the cached parameters, then call a recompute method
 * that derives the linear gain, the squared coefficients _ASquared and _BSquared, and the two
 * Q-edge frequencies. ComputeGain evaluates the magnitude response from those coefficients.
 * GetBitmap samples ComputeGainDB once per pixel column to fill the band's area. ToXml and FromXml
 * persist the parameters and colors, and FromXml restores them through the setters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Foundation;
using TELTANEX.VALRIBEX;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack {
	/// <summary>
	/// Only the parameters and appearance settings are serialized; the coefficient fields are
	/// NonSerialized and hold valid values only after RecomputeGain, RecomputeFrequency or
	/// RecomputeQ has run.
	/// </summary>
	[Serializable]
	public class telveroAFSCurve : telveroGraphCurve {
		[NonSerialized]
		private const float _ReferenceGain = 1.0F;
		public override CurveType Type { get { return CurveType.AFS; } }

		private float _CenterFreq = 1000;
		private float _GainDB;
		private float _Q = 16;
		private bool _EQActive = true;

		/// <summary>
		/// Unity reference in squared-gain terms: it is what a bypassed band returns during
		/// summation, and it is the 1 in the bandwidth ratio of the coefficient formulas.
		/// </summary>
		[NonSerialized]
		private const float _RefGainSquared = 1.0F;
		/// <summary>
		/// Linear form of _GainDB, written only by RecomputeGain; RecomputeFrequency and RecomputeQ
		/// read it as it stands, so they give stale coefficients if gain was changed without
		/// RecomputeGain.
		/// </summary>
		[NonSerialized]
		private float _Gain;
		[NonSerialized]
		private float _BandwidthGain;
		/// <summary>
		/// Denominator and numerator coefficients of the squared response; _BSquared is always
		/// _Gain squared times _ASquared, so the response at the center frequency equals _Gain.
		/// </summary>
		[NonSerialized]
		private float _ASquared;
		[NonSerialized]
		private float _BSquared;
		[NonSerialized]
		private Bitmap _CurveBitmap = new Bitmap(1, 1);

		/// <summary>
		/// Each constant is matched against a StateVariableItem's nubIdx, both by the setters
		/// through GetSVs and in StateVariableValueChanged, so lookups never depend on array
		/// position.
		/// </summary>
		public const ushort FREQ_INDEX = 0;
		public const ushort GAIN_INDEX = 1;
		public const ushort Q_INDEX = 2;
		public const ushort EQACTIVE_INDEX = 3;
		[NonSerialized]
		private float _CenterFreqX;
		[NonSerialized]
		private float _CenterFreqY;

		/// <summary>
		/// Frequencies where the squared response equals _BandwidthGain; they are spaced
		/// _CenterFreq / _Q apart and their product is _CenterFreq squared.
		/// </summary>
		[NonSerialized]
		private float _LeftQFreq;
		[NonSerialized]
		private float _RightQFreq;

		Color _CurveColor = Color.FromArgb(128, 255, 0, 0);
		Color _CenterFreqColor = Color.FromArgb(255, 255, 0, 0);
		Color _QColor = Color.FromArgb(255, 192, 0, 0);
		bool _DrawLabel = true;

		[Category("Data"), Description("The filter's center frequency in Hz.")]
		public float Frequency {
			get { return _CenterFreq; }
			// When attached, the value is written to each state variable for this index and read
			// back from UnitValue, so the cached field holds what the state variable reports. A
			// change notification is broadcast for each one. When detached, the field is set
			// directly. The same pattern is used by Gain, Q and EQActive.
			set {
				if (IsAttached) {
					foreach (StateVariable sv in GetSVs((int)FREQ_INDEX)) {
						sv.UnitValue  = value;
						_CenterFreq = (float)sv.UnitValue;
						sv.FireChangeNotification(this, eSvChangeType.POKE_VALUE_BROADCAST);
					}
				}
				else {
					_CenterFreq = value;
				}
				RecomputeFrequency();
				if (Graph != null) Graph.InvalidateEx();
			}
		}
		[Category("Data"), Description("The filter's gain in dB.")]
		public float Gain {
			get { return _GainDB; }
			set {
				if (IsAttached) {
					foreach (StateVariable sv in GetSVs((int)GAIN_INDEX)) {
						sv.UnitValue = value;
						_GainDB = (float)sv.UnitValue;
						sv.FireChangeNotification(this, eSvChangeType.POKE_VALUE_BROADCAST);
					}
				}
				else {
					_GainDB = value;
				}
				RecomputeGain();
				if (Graph != null) Graph.InvalidateEx();
			}
		}
		[Category("Data"), Description("The filter's Q.")]
		public float Q {
			get { return _Q; }
			set {
				if (IsAttached) {
					foreach (StateVariable sv in GetSVs((int)Q_INDEX)) {
						sv.UnitValue = value;
						_Q = (float)sv.UnitValue;
						sv.FireChangeNotification(this, eSvChangeType.POKE_VALUE_BROADCAST);
					}
				}
				else {
					_Q = value;
				}
				RecomputeQ();
				if (Graph != null) Graph.InvalidateEx();
			}
		}
		[Category("Data"), Description("Whether or not the entire Notch Object is active.")]
		public bool EQActive {
			get { return _EQActive; }
			set {
				if (IsAttached) {
					foreach (StateVariable sv in GetSVs((int)EQACTIVE_INDEX)) {
						// True maps to 1.0 and false to 0.0; any read-back value other than
						// exactly 1.0 counts as inactive.
						sv.UnitValue = (value) ? (double)1.0 : (double)0.0;
						_EQActive = (sv.UnitValue == (double)1.0);
						sv.FireChangeNotification(this, eSvChangeType.POKE_VALUE_BROADCAST);
					}
				}
				else {
					_EQActive = value;
				}
				if (Graph != null) Graph.InvalidateEx();
			}
		}
		[Category("Appearance"), Description("This is whether bands will be labeled with their band number or not.")]
		public bool DrawLabel {
			get { return _DrawLabel; }
			set {
				_DrawLabel = value;
				if (Graph != null) Graph.InvalidateEx();
			}
		}
		[Category("Appearance"), Description("This is the color of the area inside the curve.")]
		public Color CurveColor {
			get { return _CurveColor; }
			set {
				_CurveColor = value;
				if (Graph != null) Graph.InvalidateEx();
			}
		}
		[Category("Appearance"), Description("This is the color of the center frequency control point.")]
		public Color CenterFreqColor {
			get { return _CenterFreqColor; }
			set {
				_CenterFreqColor = value;
				if (Graph != null) Graph.InvalidateEx();
			}
		}
		[Category("Appearance"), Description("This is the color of the Q control points.")]
		public Color QColor {
			get { return _QColor; }
			set {
				_QColor = value;
				if (Graph != null) Graph.InvalidateEx();
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override string HappyClassName { get { return "telvero AFS Curve"; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override double Version { get { return 1.0; } }

		public telveroAFSCurve() : base() { }

		/// <summary>
		/// The array lists the active flag first, but each item carries its own index constant. The
		/// coefficients are not computed here and remain zero until a parameter setter or a
		/// state-variable update runs.
		/// </summary>
		public telveroAFSCurve(TELTANEX.VALRIBEX.Storage.Object obj, int bandNumber, int eqActiveSVID, int freqSVID, int gainSVID, int qSVID, int activeSVID, Color curveColor, Color selectedColor, Color centerFreqColor, Color qColor) : this() {
			BandNumber = bandNumber;
			StateVariableItems = new StateVariableItem[] {
				new StateVariableItem(obj, (ushort)eqActiveSVID, EQACTIVE_INDEX),
				new StateVariableItem(obj, (ushort)freqSVID, FREQ_INDEX),
				new StateVariableItem(obj, (ushort)gainSVID, GAIN_INDEX),
				new StateVariableItem(obj, (ushort)qSVID, Q_INDEX),
			};
			CurveColor = curveColor;
			CenterFreqColor = centerFreqColor;
			QColor = qColor;
		}
		/// <summary>
		/// Frequency is set before Gain, so its recompute uses the old linear gain. Gain then
		/// refreshes the coefficients, and Q, set last, refreshes both the coefficients and the
		/// Q-edge frequencies, which leaves everything consistent.
		/// </summary>
		public telveroAFSCurve(TELTANEX.VALRIBEX.Storage.Object obj, int bandNumber, int eqActiveSVID, int freqSVID, int gainSVID, int qSVID, int activeSVID, Color curveColor, Color selectedColor, Color centerFreqColor, Color qColor, float freq, float gain, float q) : this(obj, bandNumber, eqActiveSVID, freqSVID, gainSVID, qSVID, activeSVID, curveColor, selectedColor, centerFreqColor, qColor) {
			Frequency = freq;
			Gain = gain;
			Q = q;
		}
		public void RecomputeFrequency() {
			float omega = (float)(_CenterFreq * 2 * (float)Math.PI);
			_ASquared = (omega * omega) / (_Q * _Q) * (float)Math.Abs((_BandwidthGain - _RefGainSquared) / (_Gain * _Gain - _BandwidthGain));
			_BSquared = _Gain * _Gain * _ASquared;
			// Example with f0 = 1000 and Q = 16: sqrt(1025) ≈ 32.016 gives about 969.2 Hz and
			// 1031.8 Hz, which are 62.5 Hz (f0/Q) apart with a product of 1000².
			_LeftQFreq = _CenterFreq / _Q * (1.0F / (float)Math.Sqrt(2)) * (float)Math.Sqrt(2 * _Q * _Q + 1 - (float)Math.Sqrt(1 + 4 * _Q * _Q));
			_RightQFreq = _CenterFreq / _Q * (1.0F / (float)Math.Sqrt(2)) * (float)Math.Sqrt(2 * _Q * _Q + 1 + (float)Math.Sqrt(1 + 4 * _Q * _Q));
		}
		public void RecomputeGain() {
			// For example, 6 dB gives 10^(0.3) ≈ 1.995.
			_Gain = (float)Math.Pow(10, _GainDB / 20.0F);
			if (_Q != 0.0F) {
				// Chooses the squared gain at the band edges. It is 2 (+3 dB) for boosts of at
				// least 6 dB and 0.5 (−3 dB) for cuts of 6 dB or more. In between it is the linear
				// gain, which is half the band's dB gain in squared terms.
				if (_GainDB >= 6.0F) {
					_BandwidthGain = 2.0F;
				}
				else if (_GainDB > -6.0F) {
					_BandwidthGain = 1.0F * _Gain;
				}
				else {
					_BandwidthGain = 0.5F;
				}
				// This scaling makes the squared response equal _BandwidthGain exactly at
				// _LeftQFreq and _RightQFreq. At 0 dB the ratio is 0/0, so both coefficients
				// become NaN.
				float omega = (float)(_CenterFreq * 2 * (float)Math.PI);
				_ASquared = (omega * omega) / (_Q * _Q) * (float)Math.Abs((_BandwidthGain - _RefGainSquared) / (_Gain * _Gain - _BandwidthGain));
				_BSquared = _Gain * _Gain * _ASquared;
			}
		}
		public void RecomputeQ() {
			if (_Q != 0.0F) {
				if (_GainDB >= 6.0F) {
					_BandwidthGain = 2.0F;
				}
				else if (_GainDB > -6.0F) {
					_BandwidthGain = 1.0F * _Gain;
				}
				else {
					_BandwidthGain = 0.5F;
				}
				float omega = (float)(_CenterFreq * 2 * (float)Math.PI);
				_ASquared = (omega * omega) / (_Q * _Q) * (float)Math.Abs((_BandwidthGain - _RefGainSquared) / (_Gain * _Gain - _BandwidthGain));
				_BSquared = _Gain * _Gain * _ASquared;
			}
			_LeftQFreq = _CenterFreq / _Q * (1.0F / (float)Math.Sqrt(2)) * (float)Math.Sqrt(2 * _Q * _Q + 1 - (float)Math.Sqrt(1 + 4 * _Q * _Q));
			_RightQFreq = _CenterFreq / _Q * (1.0F / (float)Math.Sqrt(2)) * (float)Math.Sqrt(2 * _Q * _Q + 1 + (float)Math.Sqrt(1 + 4 * _Q * _Q));
		}
		public override float ComputeGain(float frequency, bool summation) {
			// bypassed EQ doesn't contribute to our sum
			if (summation && _EQActive == false) {
				return _RefGainSquared;
			}
			float aCenterFreq = (float)(_CenterFreq * 2 * (float)Math.PI);
			float aFreq = (float)(frequency * 2 * (float)Math.PI);
			float aFreqSquared = aFreq * aFreq;
			// (ω² − ω0²) written as a product; it is zero at the center frequency.
			float aDiff = (aFreq + aCenterFreq) * (aFreq - aCenterFreq);
			float aDiffSquared = aDiff * aDiff;

			// At the center frequency aDiff is zero and the ratio reduces to _BSquared/_ASquared =
			// _Gain², e.g. 1.995 for +6 dB; far from the center both terms are dominated by
			// aDiffSquared and the ratio tends to 1. NaN coefficients at 0 dB, or zero ones, end
			// in the unity fallback below.
			float gainSquared = (aDiffSquared + _BSquared * aFreqSquared) / (aDiffSquared + _ASquared * aFreqSquared);

			// hack for when ASquared is 0
			if ((float.IsInfinity(gainSquared) == true) || (float.IsNaN(gainSquared) == true)) {
				gainSquared = 1.0F;
			}

			return (float)Math.Sqrt(gainSquared);
		}
		public override float ComputeGainDB(float frequency, bool summation) {
			// The linear magnitude is converted with 20·log10, so unity gives 0 dB.
			return (float)(20.0 * Math.Log10(ComputeGain(frequency, summation)));
		}
		/// <summary>
		/// Redraws into one cached bitmap that holds only this band. The bitmap is reallocated, and
		/// the graph invalidated, whenever the graph's size changes.
		/// </summary>
		public override Bitmap GetBitmap() {
			telveroGraph g = (telveroGraph)Graph;
			if (g == null) return _CurveBitmap;
			if (g.GraphWidth != _CurveBitmap.Width || g.GraphHeight != _CurveBitmap.Height) {
				if (_CurveBitmap != null) _CurveBitmap.Dispose();
				_CurveBitmap = new Bitmap(g.GraphWidth, g.GraphHeight);
				g.InvalidateEx();
			}
			Graphics graphics = Graphics.FromImage(_CurveBitmap);
			graphics.SmoothingMode = SmoothingMode.HighQuality;
			graphics.CompositingQuality = CompositingQuality.HighQuality;
			graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
			graphics.Clear(Color.Transparent);
			foreach (StateVariableItem svi in StateVariableItems) {
				// If any linked state variable is missing or unreadable, the bitmap is returned
				// cleared and transparent.
				if (svi.SV == null || !svi.SV.IsReadable) return _CurveBitmap;
			}
			// can't draw an area w/o Gain...
			if (Gain == 0.0F) return _CurveBitmap;

			// One point per pixel column plus two closing points on the 0 dB line at the right and
			// left edges, so the polygon spans the curve and the zero line.
			Point[] data = new Point[g.GraphWidth + 2];
			int x;
			for (x = 0; x < g.GraphWidth; x++) {
				float freq = g.ConvertXToFreq(x);
				float gainDB = ComputeGainDB(freq, false);
				float y = g.ConvertGainToY(gainDB);
				data[x] = new Point(x, (int)Math.Round(y));
			}
			float zeroY = g.ConvertGainToY(0);
			data[x] = new Point(g.GraphWidth, (int)Math.Round(zeroY));
			data[x + 1] = new Point(0, (int)Math.Round(zeroY));

			_CenterFreqX = g.ConvertFreqToX(_CenterFreq);
			_CenterFreqY = g.ConvertGainToY(ComputeGainDB(_CenterFreq, false));

			Color c = _CurveColor;
			if (_EQActive == false) {
				// A bypassed band is drawn in silver but keeps the configured alpha.
				c = Color.FromArgb(_CurveColor.A, Color.Silver);
			}
			graphics.FillPolygon(new SolidBrush(c), data);
			graphics.DrawPolygon(new Pen(c), data);
			graphics.DrawLine(new Pen(c), _CenterFreqX, g.ConvertGainToY(0), _CenterFreqX, _CenterFreqY);
			float halfDiameter = g.ControlPointDiameter / 2.0F;
			// draw band number
			if (_DrawLabel == true) {
				// Band numbers are stored zero-based and shown one-based.
				string label = string.Format("{0}", BandNumber + 1);
				SizeF labelSize = TeltaNexControl.MeasureString(graphics, label, Graph.Font);
				float x1 = _CenterFreqX - labelSize.Width / 2;
				if (x1 < 0) x1 = 0;
				if (x1 > g.GraphWidth) x1 = g.GraphWidth - labelSize.Width;
				// The label sits above the control point for a boost and below it for a cut, and
				// is then kept inside the graph.
				float y1 = _CenterFreqY + (_GainDB >= 0 ? -labelSize.Height - halfDiameter - 2 : halfDiameter);
				if (y1 < 0) y1 = 0;
				if (y1 > g.GraphHeight) y1 = g.GraphHeight - labelSize.Height;
				graphics.DrawString(label, Graph.Font, new SolidBrush(Color.White), x1, y1);
			}

			graphics.Dispose();

			return _CurveBitmap;
		}

		/// <summary>
		/// Handles external updates by matching the item on both object and state-variable id. Only
		/// the local fields change here, and no notification is fired, unlike the setters. A
		/// coefficient recompute runs only when the value actually differs, but the graph is
		/// repainted either way.
		/// </summary>
		public override void StateVariableValueChanged(TELTANEX.VALRIBEX.Storage.Object o, ushort svid) {
			foreach (StateVariableItem svi in StateVariableItems) {
				if (svi.OBJ != o || svi.svID != svid) continue;
				int nubIdx = svi.nubIdx;
				switch (nubIdx) {
				case FREQ_INDEX:
					float freq = (float)svi.SV.UnitValue;
					if (_CenterFreq != freq) {
						_CenterFreq = freq;
						RecomputeFrequency();
					}
					if (Graph != null) Graph.InvalidateEx();
					break;
				case GAIN_INDEX:
					float gain = (float)svi.SV.UnitValue;
					if (_GainDB != gain) {
						_GainDB = gain;
						RecomputeGain();
					}
					if (Graph != null) Graph.InvalidateEx();
					break;
				case Q_INDEX:
					float q = (float)svi.SV.UnitValue;
					if (_Q != q) {
						_Q = q;
						RecomputeQ();
					}
					if (Graph != null) Graph.InvalidateEx();
					break;
				case EQACTIVE_INDEX:
					// Exactly 1.0 means active, matching the mapping used by the EQActive setter.
					bool eqActive = (svi.SV.UnitValue == (double)1.0);
					if (_EQActive != eqActive) {
						_EQActive = eqActive;
					}
					if (Graph != null) Graph.InvalidateEx();
					break;
				}
			}
		}

		/// <summary>
		/// Floats use the invariant culture so the decimal separator is stable; bools are written
		/// as "True"/"False", which bool.Parse reads back.
		/// </summary>
		public override void ToXml(XmlTextWriter w) {
			w.WriteAttributeString("Gain", _GainDB.ToString(CultureInfo.InvariantCulture));
			w.WriteAttributeString("Frequency", _CenterFreq.ToString(CultureInfo.InvariantCulture));
			w.WriteAttributeString("Q", _Q.ToString(CultureInfo.InvariantCulture));
			w.WriteAttributeString("EQActive", _EQActive.ToString());
			w.WriteAttributeString("DrawLabel", _DrawLabel.ToString());
			w.WriteAttributeString("CurveColor", new ColorConverter().ConvertToInvariantString(_CurveColor));
			w.WriteAttributeString("CenterFreqColor", new ColorConverter().ConvertToInvariantString(_CenterFreqColor));
			w.WriteAttributeString("QColor", new ColorConverter().ConvertToInvariantString(_QColor));
			base.ToXml(w);	// calls base class
		}

		/// <summary>
		/// Values are restored through the public setters, so an attached curve pushes each one to
		/// its state variables and broadcasts it. Missing attributes keep their current values. Q
		/// is applied after gain and frequency, so its recompute leaves the Q-edge frequencies
		/// current.
		/// </summary>
		public override void FromXml(XmlTextReader r) {
			string s;
			if ((s = r.GetAttribute("Gain")) != null) this.Gain = ParseFloat(s);
			if ((s = r.GetAttribute("Frequency")) != null) this.Frequency = ParseFloat(s);
			if ((s = r.GetAttribute("Q")) != null) this.Q = ParseFloat(s);
			if ((s = r.GetAttribute("EQActive")) != null) this.EQActive = bool.Parse(s);
			if ((s = r.GetAttribute("DrawLabel")) != null) this.DrawLabel = bool.Parse(s);
			if ((s = r.GetAttribute("CurveColor")) != null) this.CurveColor = (Color)new ColorConverter().ConvertFromInvariantString(s);
			if ((s = r.GetAttribute("CenterFreqColor")) != null) this.CenterFreqColor = (Color)new ColorConverter().ConvertFromInvariantString(s);
			if ((s = r.GetAttribute("QColor")) != null) this.QColor = (Color)new ColorConverter().ConvertFromInvariantString(s);
			base.FromXml(r);	// calls base class
		}

		/// <summary>
		/// Tries the invariant culture first, then the current culture; float.Parse throws a
		/// FormatException if neither can read the string.
		/// </summary>
		private static float ParseFloat(string s) {
			float v;
			if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v)) return v;
			return float.Parse(s);
		}
	}
}
