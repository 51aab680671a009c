/*
 * Models one parametric EQ band as a graph curve. It holds center frequency, gain in dB, Q, slope,
 * shelf mode and type, and two on/off flags. When attached, each change is written through to
 * state variables, and StateVariableValueChanged pulls outside changes back in. Every change runs
 * Recompute methods that cache the linear gain, the peaking coefficients, the shelf term and the Q
 * handle frequencies, which ComputeGain and drawing read. GetBitmap renders the response and
 * records control point pixels, which SelectCurve, Grab, Drag and Release use to turn mouse moves
 * back into property writes.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack {
	[Serializable]
	public class telveroPEQCurve : telveroGraphCurve {
		// Parametric EQ:
		// Peaking: P(f) = {(j * 2 * pi * f)^2 + A} / {(j * 2 * pi * f)^2 + B}
		//		A = 4pi^2*fc^2/Q^2
		//		B = A * G^2
		// Shelf: Crap! A huge mess!
		public enum PEQShelfType {
			/// <summary>
			/// LowShelf applies the band gain at low frequencies and tends to unity at high ones,
			/// and HighShelf does the reverse, as the two shelf branches of ComputeGain show.
			/// </summary>
			LowShelf,
			HighShelf,
		}

		/// <summary>
		/// Read only by ComputeGain, and only in shelf mode. The peaking response ignores it.
		/// </summary>
		private PEQShelfType _ShelfType;
		private float _CenterFreq = 1000.0f;
		private float _Q = 1.0f;
		[NonSerialized] private const float _ReferenceGain = 1.0f;
		/// <summary>
		/// Linear amplitude factor 10^(dB/20), refreshed only by RecomputeGain. For example, 6 dB
		/// gives about 1.995, -6 dB about 0.501 and 0 dB exactly 1. The peaking coefficients are
		/// built from it, so after a gain change RecomputeGain must run before anything rebuilds
		/// them.
		/// </summary>
		[NonSerialized] private float _Gain = 1.0f;
		private float _GainDB;
		private float _Slope = 6.0f;
		private bool _Active = true;
		private bool _EQActive = true;
		private bool _ShelfMode;
		[NonSerialized] private const float _RefGainSquared = 1.0f;
		// Equation-dependant
		[NonSerialized] private float _ASquared;
		/// <summary>
		/// With _ASquared, this is the pair of peaking coefficients used by ComputeGain. In both
		/// the boost and the cut branch, B divided by A equals _Gain squared, which is the squared
		/// response at the center frequency.
		/// </summary>
		[NonSerialized] private float _BSquared;
		/// <summary>
		/// Shelf bandwidth term derived from _Slope by RecomputeSlope and shared by both shelf
		/// branches of ComputeGain.
		/// </summary>
		[NonSerialized] private float _ShelfQSquared;
		// Must catch duplicates in the state variables added construction!
		public const ushort FREQ_INDEX = 0;
		/// <summary>
		/// These indices tag each StateVariableItem as its nubIdx. They are the keys used by
		/// GetSVs, GetFirstSV and the switch in StateVariableValueChanged, so two constants with
		/// the same value would route one SV's changes into two fields.
		/// </summary>
		public const ushort Q_INDEX = 1;
		public const ushort GAIN_INDEX = 2;
		public const ushort ACTIVE_INDEX = 3;
		public const ushort EQACTIVE_INDEX = 4;
		public const ushort SLOPE_INDEX = 5;
		public const ushort SHELF_INDEX = 6;

		// Colors
		private Color _CurveColor = Color.FromArgb(128, 255, 0, 0);
		private Color _SelectedColor = Color.FromArgb(192, 255, 0, 0);
		private Color _CenterFreqColor = Color.FromArgb(255, 255, 0, 0);
		private Color _QColor = Color.FromArgb(255, 192, 0, 0);

		// Need to know where the points are for this curve
		[NonSerialized]
		private float _CenterFreqX;
		[NonSerialized]
		private float _CenterFreqY;
		/// <summary>
		/// Handle frequencies in Hz. RecomputeFrequency and RecomputeQ set them from Q, and
		/// RecomputeSlope sets them from Slope in shelf mode. GetBitmap converts them to pixels.
		/// </summary>
		[NonSerialized]
		private float _LeftQFreq;
		[NonSerialized]
		private float _RightQFreq;
		/// <summary>
		/// Pixel positions of the control points, written by GetBitmap and read by Grab and Drag,
		/// so hit tests use where the points were last drawn. The Q point pixels are refreshed only
		/// while the band is selected.
		/// </summary>
		[NonSerialized]
		private float _LeftQPointX;
		[NonSerialized]
		private float _LeftQPointY;
		[NonSerialized]
		private float _RightQPointX;
		[NonSerialized]
		private float _RightQPointY;
		// Appearance
		private bool _Interactive = true;
		private bool _DrawLabel = true;
		// The bitmap we draw to
		[NonSerialized]
		private Bitmap _CurveBitmap = new Bitmap(1, 1);
		// Dragging
		[NonSerialized]
		private bool _CenterFreqDragMode;
		/// <summary>
		/// Drag flags. Grab sets at most one of these with its else-if chain, Drag checks them in
		/// the same order, and Release clears all three.
		/// </summary>
		[NonSerialized]
		private bool _LeftQDragMode;
		[NonSerialized]
		private bool _RightQDragMode;
		// Selected
		[NonSerialized]
		private bool _Selected;

		//
		// Types
		//
		public override CurveType Type {
			get {
				return CurveType.PEQ;
			}
		}

		public PEQShelfType ShelfType {
			get {
				return _ShelfType;
			}
			// Runs all four recomputes, as a shelf mode change does. The type itself only changes
			// which shelf branch ComputeGain takes.
			set {
				_ShelfType = value;

				RecomputeFrequency();
				RecomputeGain();
				RecomputeQ();
				RecomputeSlope();
				if (Graph != null) {
					Graph.InvalidateEx();
				}
			}
		}
		//
		// PEQ band funky numbers
		//
		[Category("Data"), Description("The PEQ band's center frequency in Hz.")]
		public float Frequency {
			get {
				return _CenterFreq;
			}
			set {
				// When attached, every SV carrying this index receives the value, and the field
				// takes the value read back from the SV rather than the requested one. If no SV
				// carries the index, the field stays unchanged, but the recompute below still
				// runs. Gain, Q, Slope, Active, EQActive and ShelfMode follow the same pattern.
				if (IsAttached) {
					StateVariable[] _svs = GetSVs(FREQ_INDEX);
					foreach (StateVariable sv in _svs) {
						sv.UnitValue = value;
						_CenterFreq = (float)sv.UnitValue;
						sv.FireChangeNotification(this, FULL_CHANGE_FLAGS);
					}
				} else {
					_CenterFreq = value;
				}
				// Both the peaking coefficients and the Q handle frequencies depend on the center
				// frequency, so both are rebuilt here.
				RecomputeFrequency();
			}
		}
		[Category("Data"), Description("The PEQ band's gain in dB.")]
		public float Gain {
			get {
				return _GainDB;
			}
			set {
				if (IsAttached) {
					StateVariable[] _svs = GetSVs(GAIN_INDEX);
					foreach (StateVariable sv in _svs) {
						sv.UnitValue = value;
						_GainDB = (float)sv.UnitValue;
						sv.FireChangeNotification(this, FULL_CHANGE_FLAGS);
					}
				} else {
					_GainDB = value;
				}
				RecomputeGain();
			}
		}
		[Category("Data"), Description("The PEQ band's Q.")]
		public float Q {
			get {
				return _Q;
			}
			set {
				if (IsAttached) {
					StateVariable[] _svs = GetSVs(Q_INDEX);
					foreach (StateVariable sv in _svs) {
						sv.UnitValue = value;
						_Q = (float)sv.UnitValue;
						sv.FireChangeNotification(this, FULL_CHANGE_FLAGS);
					}
				} else {
					_Q = value;
				}
				RecomputeQ();
			}
		}
		[Category("Data"), Description("Whether or not the PEQ band is active.")]
		public bool Active {
			get {
				return _Active;
			}
			set {
				if (IsAttached) {
					StateVariable[] _svs = GetSVs(ACTIVE_INDEX);
					foreach (StateVariable sv in _svs) {
						// Booleans travel through SVs as 1.0 and 0.0. On read-back, only exactly
						// 1.0 counts as true.
						sv.UnitValue = (value) ? 1.0 : 0.0;
						_Active = (sv.UnitValue == 1.0);
						sv.FireChangeNotification(this, FULL_CHANGE_FLAGS);
					}
				} else {
					_Active = value;
				}
				if (Graph != null) {
					Graph.InvalidateEx();
				}
			}
		}
		[Category("Data"), Description("Whether or not the entire EQ is active.")]
		public bool EQActive {
			get {
				return _EQActive;
			}
			set {
				if (IsAttached) {
					StateVariable[] _svs = GetSVs(EQACTIVE_INDEX);
					foreach (StateVariable sv in _svs) {
						sv.UnitValue = (value) ? 1.0 : 0.0;
						_EQActive = (sv.UnitValue == 1.0);
						sv.FireChangeNotification(this, FULL_CHANGE_FLAGS);
					}
				} else {
					_EQActive = value;
				}
				if (Graph != null) {
					Graph.InvalidateEx();
				}
			}
		}
		[Category("Data"), Description("The PEQ band's slope. (In Shelf mode.)")]
		public float Slope {
			get {
				return _Slope;
			}
			set {
				if (IsAttached) {
					StateVariable[] _svs = GetSVs(SLOPE_INDEX);
					foreach (StateVariable sv in _svs) {
						sv.UnitValue = value;
						_Slope = (float)sv.UnitValue;
						sv.FireChangeNotification(this, FULL_CHANGE_FLAGS);
					}
				} else {
					_Slope = value;
				}
				RecomputeSlope();
			}
		}
		[Category("Data"), Description("Whether or not the PEQ band is in Shelf mode.")]
		public bool ShelfMode {
			get {
				return _ShelfMode;
			}
			set {
				if (IsAttached) {
					StateVariable[] _svs = GetSVs(SHELF_INDEX);
					foreach (StateVariable sv in _svs) {
						sv.UnitValue = (value) ? 1.0 : 0.0;
						_ShelfMode = (sv.UnitValue == 1.0);
						sv.FireChangeNotification(this, FULL_CHANGE_FLAGS);
					}
				} else {
					_ShelfMode = value;
				}
				// Mode changes recompute everything. RecomputeGain refreshes _Gain before
				// RecomputeQ rebuilds A and B, and RecomputeSlope runs last, so in shelf mode the
				// handle frequencies come from the slope.
				RecomputeFrequency();
				RecomputeGain();
				RecomputeQ();
				RecomputeSlope();
				if (Graph != null) {
					Graph.InvalidateEx();
				}
			}
		}
		[Category("Appearance"), Description("This is whether the curve responds to input or not.")]		
		public bool Interactive {
			get {
				return _Interactive;
			}
			set {
				_Interactive = value;
				if (Graph != null) {
					Graph.InvalidateEx();
				}
			}
		}
		[Category("Appearance"), Description("This is whether bands will be labeled with their band number or not.")]		
		public bool DrawLabel {
			get {
				return _DrawLabel;
			}
			set {
				_DrawLabel = value;
				if (Graph != null) {
					Graph.InvalidateEx();
				}
			}
		}
		[Category("Appearance"), Description("This is the color of the area inside the curve.")]		
		public Color CurveColor {
			get {
				return _CurveColor;
			}
			set {
				_CurveColor = value;
				if (Graph != null) {
					Graph.InvalidateEx();
				}
			}
		}
		[Category("Appearance"), Description("This is the color of the area inside the curve when it is currently selected.")]
		public Color SelectedColor {
			get {
				return _SelectedColor;
			}
			set {
				_SelectedColor = value;
				if (Graph != null) {
					Graph.InvalidateEx();
				}
			}
		}
		[Category("Appearance"), Description("This is the color of the center frequency control point.")]
		public Color CenterFreqColor {
			get {
				return _CenterFreqColor;
			}
			set {
				_CenterFreqColor = value;
				if (Graph != null) {
					Graph.InvalidateEx();
				}
			}
		}
		[Category("Appearance"), Description("This is the color of the Q control points.")]
		public Color QColor {
			get {
				return _QColor;
			}
			set {
				_QColor = value;
				if (Graph != null) {
					Graph.InvalidateEx();
				}
			}
		}



		//
		// Stuff for metadata/file stuff
		//
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string HappyClassName {
			get { return "telvero PEQ Curve"; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override double Version {
			get { return 1.0; }
		}


		//
		// Constructors
		//
		public telveroPEQCurve() {
		}
		// This is for loading
		public telveroPEQCurve(
			TELTANEX.VALRIBEX.Storage.Object obj,
			int bandNumber,
			int eqActiveSVID, int freqSVID, int gainSVID, int qSVID, int activeSVID, int slopeSVID, int shelfSVID,
			Color curveColor, Color selectedColor, Color centerFreqColor, Color qColor, PEQShelfType shelfType
			) :
			base() {
			// The SV table is built here from the ids. Frequency, gain and Q are not read from the
			// SVs at this point; they keep their defaults until a setter, FromXml or a change
			// notification supplies them.
			this.BandNumber = bandNumber;
			_ShelfType = shelfType;

			// Slope and shelf SVs are attached only when both ids are non-negative; otherwise the
			// band has just the four peaking SVs. The active SV is added when its id is
			// non-negative. Index values must stay unique, because GetSVs looks SVs up by them.
			if (shelfSVID >= 0 && slopeSVID >= 0) {
				this.StateVariableItems = new StateVariableItem[] {
					new StateVariableItem(obj, (ushort)eqActiveSVID, EQACTIVE_INDEX),
					new StateVariableItem(obj, (ushort)freqSVID, FREQ_INDEX),
					new StateVariableItem(obj, (ushort)gainSVID, GAIN_INDEX),
					new StateVariableItem(obj, (ushort)qSVID, Q_INDEX),
					new StateVariableItem(obj, (ushort)slopeSVID, SLOPE_INDEX),
					new StateVariableItem(obj, (ushort)shelfSVID, SHELF_INDEX),
				};
			} else {
				this.StateVariableItems = new StateVariableItem[] {
					new StateVariableItem(obj, (ushort)eqActiveSVID, EQACTIVE_INDEX),
					new StateVariableItem(obj, (ushort)freqSVID, FREQ_INDEX),
					new StateVariableItem(obj, (ushort)gainSVID, GAIN_INDEX),
					new StateVariableItem(obj, (ushort)qSVID, Q_INDEX),
				};
			}
			if (activeSVID >= 0) {
				StateVariableItem[] items = this.StateVariableItems;
				Array.Resize(ref items, items.Length + 1);
				items[items.Length - 1] = new StateVariableItem(obj, (ushort)activeSVID, ACTIVE_INDEX);
				this.StateVariableItems = items;
			}

			// These go through the color properties, so they also invalidate the graph if one is
			// already set.
			CurveColor = curveColor;
			SelectedColor = selectedColor;
			CenterFreqColor = centerFreqColor;
			QColor = qColor;
		}
		public telveroPEQCurve(
			TELTANEX.VALRIBEX.Storage.Object obj,
			int bandNumber, 
			int eqActiveSVID, int freqSVID, int gainSVID, int qSVID, int activeSVID, int slopeSVID, int shelfSVID,
			Color curveColor, Color selectedColor, Color centerFreqColor, Color qColor, PEQShelfType shelfType,
			bool interactive) :
			  this(obj, 
			       bandNumber,
						 eqActiveSVID, freqSVID, gainSVID, qSVID, activeSVID, slopeSVID, shelfSVID,
						 curveColor, selectedColor, centerFreqColor, qColor, shelfType) {
				// Set through the field after the chained constructor has finished, so no graph
				// invalidation happens here.
				_Interactive = interactive;
		}
		// This the new construction:
		public telveroPEQCurve(
			TELTANEX.VALRIBEX.Storage.Object obj,
			int bandNumber,
			int eqActiveSVID, int freqSVID, int gainSVID, int qSVID, int activeSVID, int slopeSVID, int shelfSVID,
			Color curveColor, Color selectedColor, Color centerFreqColor, Color qColor, PEQShelfType shelfType,
			float freq, float gain, float q
			) :
			  this(obj,
				bandNumber,
						 eqActiveSVID, freqSVID, gainSVID, qSVID, activeSVID, slopeSVID, shelfSVID,
						 curveColor, selectedColor, centerFreqColor, qColor, shelfType) {
			// These go through the setters, so for an attached band the values are also written to
			// the SVs and notifications fire. Frequency is set first, so the gain and Q recomputes
			// use the new center.
			Frequency = freq;
			Gain = gain;
			Q = q;
		}

		/// <summary>
		/// In peaking mode with nonzero Q, this rebuilds A and B from the current _Gain using the
		/// same code as RecomputeGain. With Q at zero they keep their previous values. The handles
		/// are then placed from Q even in shelf mode.
		/// </summary>
		public void RecomputeFrequency() {
			if (!_ShelfMode) {
				if (_Q != 0.0f) {
					float _Omega = _CenterFreq * (float)(2 * Math.PI);
					float _OmegaSquared = _Omega * _Omega;
					// A boost keeps omega0^2/Q^2 on the denominator coefficient A and scales B up
					// by G^2. A cut keeps it on B and makes A larger by 1/G^2. With equal Q, a -6
					// dB cut is then exactly the reciprocal of a +6 dB boost, and at 0 dB the cut
					// branch runs with G = 1, so A equals B and the band is flat.
					if (_GainDB > 0.0f) {
						// Boosting
						_ASquared = _OmegaSquared / (_Q * _Q);
						_BSquared = _Gain * _Gain * _ASquared;
					} else {
						// Cutting
						_BSquared = _OmegaSquared / (_Q * _Q);
						_ASquared = _BSquared / (_Gain * _Gain);
					}
				}
			}

			_LeftQFreq = _CenterFreq / _Q * (1 / (float)Math.Sqrt(2)) * (float)Math.Sqrt((2 * _Q * _Q + 1) - (float)Math.Sqrt(1 + 4 * _Q * _Q));
			_RightQFreq = _CenterFreq / _Q * (1 / (float)Math.Sqrt(2)) * (float)Math.Sqrt((2 * _Q * _Q + 1) + (float)Math.Sqrt(1 + 4 * _Q * _Q));

			if (Graph != null) {
				Graph.InvalidateEx();
			}
		}
		public void RecomputeGain() {
			// Converts dB to linear amplitude. This must come before the coefficient rebuild
			// below, which reads _Gain.
			_Gain = (float)Math.Pow(10,_GainDB/20);
			if (!_ShelfMode) {
				if (_Q != 0.0f) {
					float _Omega = _CenterFreq * (float)(2 * Math.PI);
					float _OmegaSquared = _Omega * _Omega;
					// Example: fc = 1000 Hz, Q = 1, +6 dB. Then omega0 is about 6283 rad/s, A =
					// omega0^2/Q^2 is about 3.95e7, and B = 1.995^2 * A is about 1.57e8.
					if (_GainDB > 0.0f) {
						// Boosting
						_ASquared = _OmegaSquared / (_Q * _Q);
						_BSquared = _Gain * _Gain * _ASquared;
					} else {
						// Cutting
						_BSquared = _OmegaSquared / (_Q * _Q);
						_ASquared = _BSquared / (_Gain * _Gain);
					}
				}
			}

			if (Graph != null) {
				Graph.InvalidateEx();
			}
		}
		public void RecomputeQ() {
			// A zero Q skips the coefficient rebuild, so ComputeGain keeps using the previous A
			// and B.
			if (_Q != 0.0f) {
				float _Omega = _CenterFreq * (float)(2 * Math.PI);
				float _OmegaSquared = _Omega * _Omega;
				if (_GainDB > 0.0f) {
					// Boosting
					_ASquared = _OmegaSquared / (_Q * _Q);
					_BSquared = _Gain * _Gain * _ASquared;
				} else {
					// Cutting
					_BSquared = _OmegaSquared / (_Q * _Q);
					_ASquared = _BSquared / (_Gain * _Gain);
				}
			}

			// The handles sit at fc/(Q*sqrt 2) * sqrt(2Q^2 + 1 -/+ sqrt(1 + 4Q^2)). Their product
			// is fc^2 and their difference is fc/Q, so for fc = 1000 Hz and Q = 1 they land near
			// 618 Hz and 1618 Hz. Drag inverts this with Q = F/(F2 - F1).
			_LeftQFreq = _CenterFreq / _Q * (1 / (float)Math.Sqrt(2)) * (float) Math.Sqrt((2 * _Q * _Q + 1) - (float)Math.Sqrt(1 + 4 * _Q * _Q));
			_RightQFreq = _CenterFreq / _Q * (1 / (float)Math.Sqrt(2)) * (float)Math.Sqrt((2 * _Q * _Q + 1) + (float)Math.Sqrt(1 + 4 * _Q * _Q));
			if (Graph != null) {
				Graph.InvalidateEx();
			}
		}
		public void RecomputeSlope() {
			// A is about 5.623. For Slope = 6, the numerator is about 33.74 and the denominator
			// about 55.67 - 11.28 = 44.39, giving _ShelfQSquared of about 0.76.
			float A = (float)Math.Pow(10, (0.75));
			_ShelfQSquared = (float)((_Slope * A) / (40 * Math.Log10(2) * (A - 1) - _Slope * (A - 2 * Math.Sqrt(A) + 1)));

			// The same handle formula as for Q, but it is driven by _Slope. In shelf mode the
			// handles follow Slope; in peaking mode they stay where RecomputeQ put them.
			if (_ShelfMode) {
				_LeftQFreq = _CenterFreq / _Slope * (1 / (float)Math.Sqrt(2)) * (float)Math.Sqrt((2 * _Slope * _Slope + 1) - (float)Math.Sqrt(1 + 4 * _Slope * _Slope));
				_RightQFreq = _CenterFreq / _Slope * (1 / (float)Math.Sqrt(2)) * (float)Math.Sqrt((2 * _Slope * _Slope + 1) + (float)Math.Sqrt(1 + 4 * _Slope * _Slope));
			}
			if (Graph != null) {
				Graph.InvalidateEx();
			}
		}
		/// <summary>
		/// Returns the linear magnitude at one frequency. An inactive band is always flat. With the
		/// whole EQ off, only summation calls see 1, so the band's own drawing (summation false)
		/// still shows its shape, in silver.
		/// </summary>
		public override float ComputeGain(float frequency, bool summation) {
			if (!_Active) {
				return 1.0f;
			} 
			if (summation && !_EQActive) {
				return 1.0f;
			}

			// Center and test frequencies are converted from Hz to rad/s. All formulas below work
			// on their squares.
			float _Omega = _CenterFreq * (float)(2 * Math.PI);
			float _OmegaSquared = _Omega * _Omega;

			float _OmegaTest = frequency * (float)(2 * Math.PI);
			float _OmegaTestSquared = _OmegaTest * _OmegaTest;

			float _GainSquared = 1.0f;

			if (_ShelfMode) {
				if (_ShelfType == PEQShelfType.LowShelf) {
					// Both shelves compute with the absolute gain and invert the result for cuts.
					// A -6 dB shelf is therefore the exact reciprocal of the +6 dB one.
					float _ArbitraryGain = 0;

					if (_GainDB >= 0) { 
						_ArbitraryGain = (float)Math.Pow(10, (_GainDB / 20)); 
					} 
					else { 
						_ArbitraryGain = (float)Math.Pow(10, -_GainDB / 20);
					}
					// Shared middle term of the shelf polynomials, built from the shelf gain,
					// omega0 and the slope-derived _ShelfQSquared.
					float _ArbitraryB = (float)(-2 * Math.Sqrt(_ArbitraryGain) * _OmegaSquared + (_ArbitraryGain * _OmegaSquared) / _ShelfQSquared);

					// Low shelf: at 0 Hz the squared result is G^2, it tends to 1 at high
					// frequencies, and at the center frequency it is G. The center therefore sits
					// at half the dB gain; for example, +12 dB gives about +6 dB at fc.
					_GainSquared = (float)(((_ArbitraryGain * _OmegaTestSquared * _OmegaTestSquared) + (_ArbitraryGain * _ArbitraryB * _OmegaTestSquared) + (_ArbitraryGain * _ArbitraryGain * _OmegaSquared * _OmegaSquared)) / ((_ArbitraryGain * _OmegaTestSquared * _OmegaTestSquared) + (_ArbitraryB * _OmegaTestSquared) + (_OmegaSquared * _OmegaSquared)));
					if (_GainDB < 0) _GainSquared = 1 / _GainSquared;
				} else {
					float _ArbitraryGain = 0;

					if (_GainDB >= 0) {
						_ArbitraryGain = (float)Math.Pow(10, (_GainDB / 20)); 
					}
					else { 
						_ArbitraryGain = (float)Math.Pow(10, -_GainDB / 20);
					}
					float _ArbitraryB = (float)(-2 * Math.Sqrt(_ArbitraryGain) * _OmegaSquared + (_ArbitraryGain * _OmegaSquared) / _ShelfQSquared);

					// High shelf mirrors the low shelf: the squared result is 1 at 0 Hz, tends to
					// G^2 at high frequencies and is G at the center, again half the dB gain.
					_GainSquared = (float)(((_ArbitraryGain * _ArbitraryGain * _OmegaTestSquared * _OmegaTestSquared) + (_ArbitraryGain * _ArbitraryB * _OmegaTestSquared) + (_ArbitraryGain * _OmegaSquared * _OmegaSquared)) / (_OmegaTestSquared * _OmegaTestSquared + _ArbitraryB * _OmegaTestSquared + _ArbitraryGain * _OmegaSquared * _OmegaSquared));
					if (_GainDB < 0) _GainSquared = 1 / _GainSquared;
				}
			} else {
				// This term, omega^2 - omega0^2, is zero at the center frequency, leaving B/A =
				// G^2. Far from the center its square dominates both numerator and denominator,
				// and the ratio tends to 1.
				float _GainTestB = (_OmegaTest + _Omega) * (_OmegaTest - _Omega);

				float _GainTestBSquared = _GainTestB * _GainTestB;

				_GainSquared = (_GainTestBSquared + _BSquared * _OmegaTestSquared) / (_GainTestBSquared + _ASquared * _OmegaTestSquared);
			}

			// Any overflow or undefined result falls back to unity, which is 0 dB.
			if (float.IsInfinity(_GainSquared) || float.IsNaN(_GainSquared)) {
				_GainSquared = 1;
			}

			//For the UI we just need the magnitude so return the square root of the squared computation.
			return (float)Math.Sqrt(_GainSquared);
		}
		/// <summary>
		/// Converts the magnitude to dB. A magnitude of 1 gives 0 dB, and 2 gives about 6.02 dB.
		/// </summary>
		public override float ComputeGainDB(float frequency, bool summation) {
			return (float)(20 * Math.Log10(ComputeGain(frequency, summation)));
		}
		/// <summary>
		/// Without a graph, the cached bitmap is returned as it was last drawn.
		/// </summary>
		public override Bitmap GetBitmap() {
			telveroGraph g = (telveroGraph)Graph;
			if (g == null) {
				return _CurveBitmap;
			}

			// Make the bitmap be the right size
			if (g.GraphWidth != _CurveBitmap.Width || g.GraphHeight != _CurveBitmap.Height) {
				if (_CurveBitmap != null) {
					_CurveBitmap.Dispose();
				}
				// The bitmap is reallocated only when the graph size changes. The invalidation
				// asks for another paint at the new size.
				_CurveBitmap = new Bitmap(g.GraphWidth, g.GraphHeight);
				g.InvalidateEx();
			}

			// Now we draw
			Graphics _BufferGraphics = Graphics.FromImage(_CurveBitmap);
			_BufferGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			_BufferGraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
			_BufferGraphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;

			// First clear it all
			_BufferGraphics.Clear(Color.Transparent);

			// If any SV is missing or unreadable, the bitmap stays fully transparent. The curve is
			// then invisible, and SelectCurve finds no opaque pixel to hit.
			foreach (StateVariableItem item in StateVariableItems) {
				if (item.SV == null || !item.SV.IsReadable) {
					_BufferGraphics.Dispose();
					return _CurveBitmap;
				}
			}

			// If this band isn't active, we can stop now
			if (!_Active) {
				_BufferGraphics.Dispose();
				return _CurveBitmap;
			}

			// Make up the points to draw the curve
			PointF[] _CalculatedAreaPoints = new PointF[g.GraphWidth + 2];
			int i;
			for (i = 0; i < g.GraphWidth; ++i) {
				float _CalcFreq = g.ConvertXToFreq(i);
				float _CalcGainDB = ComputeGainDB(_CalcFreq, false);
				float _CalcGainY = g.ConvertGainToY(_CalcGainDB);
				_CalculatedAreaPoints[i] = new PointF((float)i, _CalcGainY);
			}
			// 2 more for the left and right corners
			float _0dBInY = g.ConvertGainToY(0.0f);
			_CalculatedAreaPoints[i] = new PointF((float)g.GraphWidth, _0dBInY);
			_CalculatedAreaPoints[i + 1] = new PointF((float)0, _0dBInY);
			_CenterFreqX = g.ConvertFreqToX(_CenterFreq);
			// The center point is drawn on the curve at the center frequency, not at the gain
			// value. For a shelf, this puts it at half the dB gain.
			_CenterFreqY = g.ConvertGainToY(ComputeGainDB(_CenterFreq, false));

			// Draw the filled area for the curve
			int _X;

			Color _GoodSelectedColor = _SelectedColor;
			Color _GoodCenterFreqColor = _CenterFreqColor;
			Color _GoodQColor = _QColor;
			Color _GoodCurveColor = _CurveColor;

			// With the whole EQ off, every color turns silver but keeps its own alpha, so the
			// translucent fill still registers as a hit in SelectCurve.
			if (!_EQActive) {
				_GoodSelectedColor = Color.FromArgb((int)_SelectedColor.A, Color.Silver);
				_GoodCenterFreqColor = Color.FromArgb((int)_CenterFreqColor.A, Color.Silver);
				_GoodQColor = Color.FromArgb((int)_QColor.A, Color.Silver);
				_GoodCurveColor = Color.FromArgb((int)_CurveColor.A, Color.Silver);
			}

			// The diameter of the control points is the curve sensitivity
			_X = g.ControlPointDiameter;
			// Q handles are converted to pixels and drawn only while the band is selected, so Grab
			// can reach them only after a selection.
			if (_Selected) {
				// More control points
				_LeftQPointX = g.ConvertFreqToX(_LeftQFreq);
				_LeftQPointY = g.ConvertGainToY(ComputeGainDB(_LeftQFreq, false));
				_RightQPointX = g.ConvertFreqToX(_RightQFreq);
				_RightQPointY = g.ConvertGainToY(ComputeGainDB(_RightQFreq, false));


				_BufferGraphics.FillPolygon(new SolidBrush(_GoodSelectedColor), _CalculatedAreaPoints);
				// Draw the control points
				if (_Interactive) {
					_BufferGraphics.FillEllipse(new SolidBrush(_GoodCenterFreqColor), _CenterFreqX - _X / 2f, _CenterFreqY - _X / 2f, _X, _X);
					_BufferGraphics.DrawEllipse(new Pen(Color.Black), _CenterFreqX - _X / 2f, _CenterFreqY - _X / 2f, _X, _X);
					// The left handle additionally needs an X above zero; narrow bands at low
					// frequencies can push it off the left edge.
					if (_BufferGraphics.IsVisible(_LeftQPointX, _LeftQPointY) && _LeftQPointX > 0) {
						_BufferGraphics.FillEllipse(new SolidBrush(_GoodQColor), _LeftQPointX - _X / 2f, _LeftQPointY - _X / 2f, _X, _X);
						_BufferGraphics.DrawEllipse(new Pen(Color.Black), _LeftQPointX - _X / 2f, _LeftQPointY - _X / 2f, _X, _X);
					}
					if (_BufferGraphics.IsVisible(_RightQPointX, _RightQPointY)) {
						_BufferGraphics.FillEllipse(new SolidBrush(_GoodQColor), _RightQPointX - _X / 2f, _RightQPointY - _X / 2f, _X, _X);
						_BufferGraphics.DrawEllipse(new Pen(Color.Black), _RightQPointX - _X / 2f, _RightQPointY - _X / 2f, _X, _X);
					}
				}
			} else {
				_BufferGraphics.FillPolygon(new SolidBrush(_GoodCurveColor), _CalculatedAreaPoints);
				// Draw the control points
				if (_Interactive) {
					_BufferGraphics.FillEllipse(new SolidBrush(_GoodCenterFreqColor), _CenterFreqX - _X / 2f, _CenterFreqY - _X / 2f, _X, _X);
					_BufferGraphics.DrawEllipse(new Pen(Color.Transparent), _CenterFreqX - _X / 2f, _CenterFreqY - _X / 2f, _X, _X);
				}
			}

			// Should we draw the label
			if (_DrawLabel) {
				string labelNumber;
				// Bands are labelled 1-based, so BandNumber 0 shows "1".
				labelNumber = String.Format("{0}", BandNumber + 1);

				// Size of the number we're drawing
				SizeF drawSize = TeltaNexControl.MeasureString(_BufferGraphics, labelNumber, Graph.Font);
				
				// Bounds check
				// First the X direction...
				float _DrawNumberX = _CenterFreqX - (drawSize.Width / 2);
				// The label is centered on the center point and kept inside the graph. It goes 2
				// pixels above the point for a boost or zero gain and below it for a cut.
				if (_DrawNumberX < 0) _DrawNumberX = 0;
				if (_DrawNumberX > g.GraphWidth) _DrawNumberX = g.GraphWidth - drawSize.Width;
				// Next the Y direction...
				float _DrawNumberY = _CenterFreqY + ((_GainDB >= 0 ? -drawSize.Height - (_X / 2f) - 2 : (_X / 2f))); //2 pixels in between the control point and the number

				// Bounds check
				if (_DrawNumberY < 0) _DrawNumberY = 0;
				if (_DrawNumberY > g.GraphHeight) _DrawNumberY = g.GraphHeight - drawSize.Height;

				// Now draw it
				_BufferGraphics.DrawString(labelNumber, Graph.Font, new SolidBrush(Color.White), _DrawNumberX, _DrawNumberY);
			}

			// Dispose!
			_BufferGraphics.Dispose();

			// Now show the new curve
			return _CurveBitmap;
		}
		/// <summary>
		/// Hit testing reads the alpha of the last rendered pixel, so any drawn fill or point
		/// counts. A click out of bounds returns false without touching _Selected, while a click on
		/// a transparent pixel deselects the band.
		/// </summary>
		public override bool SelectCurve(int x, int y) {
			if (!_Interactive || x < 0 || x >(_CurveBitmap.Width - 1) || y < 0 || y >(_CurveBitmap.Height - 1)) {
				return false;
			}
			Color c = _CurveBitmap.GetPixel(x, y);
			_Selected = (c.A > 0);
			return _Selected;
		}
		/// <summary>
		/// Selection only takes effect for an interactive band.
		/// </summary>
		public override bool Select() {
			_Selected = _Interactive;
			return _Selected;
		}
		public override void Deselect() {
			_Selected = false;
		}
		/// <summary>
		/// Grab tests the center point first, then the left and then the right Q handle, each
		/// within a square of half the point diameter. The Q handles also need a writable Q SV and
		/// an existing selection. All tests use the pixels from the last GetBitmap.
		/// </summary>
		public override bool Grab(int x, int y) {
			// Check bounds
			if (!_Active || !_Interactive || x < 0 || x > Graph.GraphWidth || y < 0 || y > Graph.GraphHeight) {
				return false;
			}
			// Radius
			int r = Graph.ControlPointDiameter / 2;
			// See if we have a Q param
			StateVariable svQ = GetFirstSV(Q_INDEX);
			// Now see if we should grab the center freq control point

			if (x > (_CenterFreqX - r) && x < (_CenterFreqX + r) && y > (_CenterFreqY - r) && y < (_CenterFreqY + r)) {
				// Grabbing the center does not check SV writability. Drag checks the frequency and
				// gain SVs separately.
				_CenterFreqDragMode = true;
				_Selected = true;
				return true;
			} else if (svQ != null && svQ.IsWriteable && _Selected && x > (_LeftQPointX - r) && x < (_LeftQPointX + r) && y > (_LeftQPointY - r) && y < (_LeftQPointY + r)) {
				_LeftQDragMode = true;
				_Selected = true;
				return true;
			} else if (svQ != null && svQ.IsWriteable && _Selected && x > (_RightQPointX - r) && x < (_RightQPointX + r) && y > (_RightQPointY - r) && y < (_RightQPointY + r)) {
				_RightQDragMode = true;
				_Selected = true;
				return true;
			}

			return false;
		}
		public override void Drag(int x, int y) {
			telveroGraph g = (telveroGraph)Graph;
			if (_CenterFreqDragMode) {
				// Now set the new frequency
				StateVariable sv = GetFirstSV(FREQ_INDEX);
				if (sv != null && sv.IsWriteable) {
					this.Frequency = g.ConvertXToFreq(x);
				}
				// We'll do gain as well, if it is there
				sv = GetFirstSV(GAIN_INDEX);
				if (sv != null && sv.IsWriteable) {
					if (_ShelfMode) {
						// In shelf mode the center point is drawn at half the dB gain, so the gain
						// under the cursor is doubled to keep the point under it. For example, y
						// at +6 dB sets a 12 dB shelf.
						this.Gain = g.ConvertYToGain(y) * 2;
					} else {
						this.Gain = g.ConvertYToGain(y);
					}
				}
			} else if (_LeftQDragMode) {
				// First, constraint...
				if (x > _CenterFreqX) {
					// The left handle may not cross the center column. The right branch clamps the
					// other way.
					x = (int)Math.Floor(_CenterFreqX);
				}
				// The opposite handle is mirrored about the center in pixel space, and the width
				// between the two frequencies sets Q = F/(F2 - F1). With F1 = 618 Hz, F2 = 1618 Hz
				// and F = 1000 Hz, this gives Q = 1.
				float F = this.Frequency;
				float F1 = g.ConvertXToFreq(x);
				float F2 = g.ConvertXToFreq(_CenterFreqX + (_CenterFreqX - x));
				// Slope is assigned first and then Q. Both receive the same value, so the handles
				// agree whichever mode is active.
				this.Q = this.Slope = F / (F2 - F1);
			} else if (_RightQDragMode) {
				// First, constraint...
				if (x < _CenterFreqX) {
					x = (int)Math.Ceiling(_CenterFreqX);
				}
				float F = this.Frequency;
				float F1 = g.ConvertXToFreq(_CenterFreqX - (x - _CenterFreqX));
				float F2 = g.ConvertXToFreq(x);
				this.Q = this.Slope = F / (F2 - F1);
			}
		}
		/// <summary>
		/// Ends any drag. Selection stays as it was.
		/// </summary>
		public override void Release() {
			_CenterFreqDragMode = false;
			_LeftQDragMode = false;
			_RightQDragMode = false;
		}
		#region dbServ

		#region IStateVariableAttachment overrides


		/// <summary>
		/// Each item matching both the object and the SV id is dispatched by its index. A field is
		/// only recomputed when the incoming value differs, so a notification carrying a value a
		/// setter has just stored does nothing.
		/// </summary>
		public override void StateVariableValueChanged(TELTANEX.VALRIBEX.Storage.Object o, ushort svid) {
		
			foreach (StateVariableItem item in StateVariableItems) {
				if (item.OBJ == o && item.svID == svid) {
					switch (item.nubIdx) {
						case FREQ_INDEX: {
								float newFreq = (float)item.SV.UnitValue;
								if (_CenterFreq != newFreq) {
									_CenterFreq = newFreq;
									RecomputeFrequency();
								}
								break;
							}
						case GAIN_INDEX: {
								float newGain = (float)item.SV.UnitValue;
								if (_GainDB != newGain) {
									_GainDB = newGain;
									RecomputeGain();
								}
								break;
							}
						case Q_INDEX: {
								float newQ = (float)item.SV.UnitValue;
								if (_Q != newQ) {
									_Q = newQ;
									RecomputeQ();
								}
								break;
							}
						case ACTIVE_INDEX: {
								bool newActive = (item.SV.UnitValue == 1.0);
								if (_Active != newActive) {
									_Active = newActive;
									if (Graph != null) {
										Graph.InvalidateEx();
									}
								}
								break;
							}
						case EQACTIVE_INDEX: {
								bool newEQActive = (item.SV.UnitValue == 1.0);
								if (_EQActive != newEQActive) {
									_EQActive = newEQActive;
									if (Graph != null) {
										Graph.InvalidateEx();
									}
								}
								break;
							}
						case SLOPE_INDEX: {
								float newSlope = (float)item.SV.UnitValue;
								if (_Slope != newSlope) {
									_Slope = newSlope;
									RecomputeSlope();
								}
								break;
							}
						case SHELF_INDEX: {
								// A mode change rebuilds every cache in the same order as the
								// ShelfMode setter, but without invalidating after the last step.
								bool newShelf = (item.SV.UnitValue == 1.0);
								if (_ShelfMode != newShelf) {
									_ShelfMode = newShelf;
									RecomputeFrequency();
									RecomputeGain();
									RecomputeQ();
									RecomputeSlope();
								}
								break;
							}
					}
				}
			}
		}
		#endregion

		#endregion

		#region dbXml ds overrides


		/// <summary>
		/// Parses culture-invariant text first, matching what ToXml writes, then falls back to the
		/// current culture. Text that neither accepts makes float.Parse throw.
		/// </summary>
		internal static float ParseFloat(string value) {
			float result;
			if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result)) {
				return result;
			}
			return float.Parse(value);
		}

		/// <summary>
		/// Floats are written in invariant culture, booleans as "True" or "False" (which bool.Parse
		/// reads back), and colors in ColorConverter's invariant form. The base class attributes
		/// follow.
		/// </summary>
		public override void ToXml(XmlTextWriter w) {
			w.WriteAttributeString("Gain", _GainDB.ToString(CultureInfo.InvariantCulture));
			w.WriteAttributeString("Frequency", _CenterFreq.ToString(CultureInfo.InvariantCulture));
			w.WriteAttributeString("Q", _Q.ToString(CultureInfo.InvariantCulture));
			w.WriteAttributeString("Active", _Active.ToString());
			w.WriteAttributeString("EQActive", _EQActive.ToString());
			w.WriteAttributeString("Slope", _Slope.ToString(CultureInfo.InvariantCulture));
			w.WriteAttributeString("ShelfMode", _ShelfMode.ToString());
			w.WriteAttributeString("ShelfType", _ShelfType.ToString());
			// Appearance here...
			w.WriteAttributeString("Interactive", _Interactive.ToString());
			w.WriteAttributeString("DrawLabel", _DrawLabel.ToString());
			w.WriteAttributeString("CurveColor", (new ColorConverter()).ConvertToInvariantString(_CurveColor));
			w.WriteAttributeString("SelectedColor", (new ColorConverter()).ConvertToInvariantString(_SelectedColor));
			w.WriteAttributeString("CenterFreqColor", (new ColorConverter()).ConvertToInvariantString(_CenterFreqColor));
			w.WriteAttributeString("QColor", (new ColorConverter()).ConvertToInvariantString(_QColor));
			base.ToXml(w);
		}
		/// <summary>
		/// Every attribute is optional, and an absent one keeps the current value. Values go
		/// through the property setters, so an attached band also writes them to its SVs, and
		/// ShelfMode near the end rebuilds all caches once more.
		/// </summary>
		public override void FromXml(XmlTextReader r) {
			string value;
			// Curve Specfic STuff
			if ((value = r.GetAttribute("Gain")) != null) {
				Gain = ParseFloat(value);
			}
			if ((value = r.GetAttribute("Frequency")) != null) {
				Frequency = ParseFloat(value);
			}
			if ((value = r.GetAttribute("Q")) != null) {
				Q = ParseFloat(value);
			}
			if ((value = r.GetAttribute("Active")) != null) {
				Active = bool.Parse(value);
			}
			if ((value = r.GetAttribute("EQActive")) != null) {
				EQActive = bool.Parse(value);
			}
			if ((value = r.GetAttribute("Slope")) != null) {
				Slope = ParseFloat(value);
			}
			if ((value = r.GetAttribute("ShelfMode")) != null) {
				ShelfMode = bool.Parse(value);
			}
			// An unrecognised ShelfType string is ignored, leaving the current type in place.
			if ((value = r.GetAttribute("ShelfType")) != null) {
				if (value == PEQShelfType.HighShelf.ToString()) {
					ShelfType = PEQShelfType.HighShelf;
				} else if (value == PEQShelfType.LowShelf.ToString()) {
					ShelfType = PEQShelfType.LowShelf;
				}
			}
			// Appearance here...
			if ((value = r.GetAttribute("Interactive")) != null) {
				// A malformed boolean or color attribute throws from its parser, leaving the
				// attributes read before it already applied.
				Interactive = bool.Parse(value);
			}
			if ((value = r.GetAttribute("DrawLabel")) != null) {
				DrawLabel = bool.Parse(value);
			}
			if ((value = r.GetAttribute("CurveColor")) != null) {
				CurveColor = (Color)((new ColorConverter()).ConvertFromInvariantString(value));
			}
			if ((value = r.GetAttribute("SelectedColor")) != null) {
				SelectedColor = (Color)((new ColorConverter()).ConvertFromInvariantString(value));
			}
			if ((value = r.GetAttribute("CenterFreqColor")) != null) {
				CenterFreqColor = (Color)((new ColorConverter()).ConvertFromInvariantString(value));
			}
			if ((value = r.GetAttribute("QColor")) != null) {
				QColor = (Color)((new ColorConverter()).ConvertFromInvariantString(value));
			}

			// The base class reads its own attributes after the band's values have been applied.
			base.FromXml(r);
		}
		#endregion
	}
}
