/*
 * Combines a list of band curves into one summed response line on the same graph. SumType chooses
 * the combination. Cascade adds the bands' dB values, and any other type adds their linear gains
 * and converts the total to dB. GetBitmap samples that result per pixel column and draws it as a
 * plain line or as a filled polygon, depending on FillType. When Interactive is set, SelectCurve
 * hit-tests a point against either the last drawn bitmap or the computed curve.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TELTANEX.VALRIBEX;
using TELTANEX.VALRIBEX.Controls;
using VALVAVEL.telvero.UberRack.Editors;

namespace VALVAVEL.telvero.UberRack {
	public class telveroSumCurve : telveroGraphCurve {
		private SumCurveType _Type;
		private SumFillType _FillType;
		private bool _Interactive;
		private Color _LineColor = Color.White;
		private float _Thickness = 1.0F;
		[NonSerialized]
		private bool _Selected;
		[NonSerialized]
		private const float _ReferenceGain = 1.0F;
		[NonSerialized]
		private Bitmap _CurveBitmap = new Bitmap(1, 1);
		/// <summary>
		/// Each element is expected to be a CurveContainer whose Curve supplies the gain and
		/// state-variable items.
		/// </summary>
		[NonSerialized]
		private ArrayList _Curves = new ArrayList();

		public Color LineColor {
			get { return _LineColor; }
			set {
				_LineColor = value;
				if (Graph != null) Graph.InvalidateEx();
			}
		}
		public float Thickness {
			get { return _Thickness; }
			set {
				_Thickness = value;
				if (Graph != null) Graph.InvalidateEx();
			}
		}
		public SumCurveType SumType {
			get { return _Type; }
			set {
				_Type = value;
				if (Graph != null) Graph.InvalidateEx();
			}
		}
		public SumFillType FillType {
			get { return _FillType; }
			set {
				_FillType = value;
				if (Graph != null) Graph.InvalidateEx();
			}
		}
		public bool Interactive {
			get { return _Interactive; }
			set {
				_Interactive = value;
				if (Graph != null) Graph.InvalidateEx();
			}
		}
		/// <summary>
		/// The setter copies the elements into the existing list instead of replacing it. Assigning
		/// the list's own instance therefore empties it, because the list is cleared before the
		/// copy.
		/// </summary>
		public ArrayList Curves {
			get { return _Curves; }
			set {
				_Curves.Clear();
				_Curves.AddRange(value);
				if (Graph != null) Graph.InvalidateEx();
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override string HappyClassName { get { return "telvero Sum Curve"; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override double Version { get { return 1.0; } }

		public telveroSumCurve() { }
		public telveroSumCurve(int bandNumber, Color lineColor, float lineThickness, SumCurveType sumType, SumFillType fillType, bool interactive) : this() {
			BandNumber = bandNumber;
			_LineColor = lineColor;
			_Thickness = lineThickness;
			_Type = sumType;
			_FillType = fillType;
			_Interactive = interactive;
		}
		/// <summary>
		/// Adds linear gains and returns the total in dB. For example, two bypassed bands each
		/// return 1, giving 2, or about 6.02 dB. An empty list gives log10(0), which is negative
		/// infinity.
		/// </summary>
		public override float ComputeGain(float frequency, bool summation) {
			float lGain = 0.0F;
			foreach (CurveContainer c in _Curves) {
				float gain = c.Curve.ComputeGain(frequency, summation);
				lGain += gain;
			}
			return (float)(20.0 * Math.Log10(lGain));
		}
		/// <summary>
		/// Adding dB values equals multiplying linear gains, e.g. +6 dB and −6 dB give 0 dB; an
		/// empty list gives 0.
		/// </summary>
		public override float ComputeGainDB(float frequency, bool summation) {
			float lGain = 0.0F;
			foreach (CurveContainer c in _Curves) {
				float gain = c.Curve.ComputeGainDB(frequency, summation);
				lGain += gain;
			}
			return lGain;
		}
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
			foreach (CurveContainer c in _Curves) {
				foreach (StateVariableItem svi in c.Curve.StateVariableItems) {
					// One unreadable state variable in any member curve leaves the whole bitmap
					// blank.
					if (svi.SV == null || !svi.SV.IsReadable) return _CurveBitmap;
				}
			}
			PointF[] data = new PointF[g.GraphWidth + 2];
			int x;
			for (x = 0; x < g.GraphWidth; x++) {
				float gainDB;
				// Both branches yield dB for ConvertGainToY, since ComputeGain already converts
				// its sum to dB.
				if (_Type == SumCurveType.Cascade)
					gainDB = ComputeGainDB(g.ConvertXToFreq(x), true);
				else
					gainDB = ComputeGain(g.ConvertXToFreq(x), true);
				float y = g.ConvertGainToY(gainDB);
				data[x] = new PointF(x, y);
			}
			switch (_FillType) {
				case SumFillType.None:
					// With no fill, both spare points repeat the last sample, so DrawLines adds
					// only zero-length segments.
					data[x].X = data[x - 1].X;
					data[x].Y = data[x - 1].Y;
					data[x + 1].X = data[x - 1].X;
					data[x + 1].Y = data[x - 1].Y;
					graphics.DrawLines(new Pen(_LineColor, _Thickness), data);
					break;
				case SumFillType.FillToMin:
					data[x].X = data[x - 1].X;
					// Closes the polygon at whatever y ConvertGainToY returns for negative
					// infinity dB.
					data[x].Y = g.ConvertGainToY(float.NegativeInfinity);
					data[x + 1].X = 0;
					data[x + 1].Y = g.ConvertGainToY(float.NegativeInfinity);
					graphics.DrawPolygon(new Pen(_LineColor, _Thickness), data);
					graphics.FillPolygon(new SolidBrush(Color.FromArgb(160, _LineColor)), data);
					break;
				case SumFillType.FillToZero:
					data[x].X = data[x - 1].X;
					data[x].Y = g.ConvertGainToY(0);
					data[x + 1].X = 0;
					data[x + 1].Y = g.ConvertGainToY(0.0F);
					graphics.DrawPolygon(new Pen(_LineColor, _Thickness), data);
					graphics.FillPolygon(new SolidBrush(Color.FromArgb(160, _LineColor)), data);
					break;
			}

			graphics.Dispose();

			return _CurveBitmap;
		}
		/// <summary>
		/// Selection succeeds only for an interactive curve.
		/// </summary>
		public override bool Select() {
			_Selected = _Interactive;
			return _Selected;
		}
		/// <summary>
		/// Bounds are checked against the bitmap from the last GetBitmap call, not the graph's
		/// current size.
		/// </summary>
		public override bool SelectCurve(int x, int y) {
			if (_Interactive == false || x < 0 || x > _CurveBitmap.Width - 1 || y < 0 || y > _CurveBitmap.Height - 1) return false;

			// Any non-transparent pixel counts as a hit. That covers the filled area between the
			// curve and the zero line as it was last drawn.
			if (_FillType == SumFillType.FillToZero) {
				Color pixel = _CurveBitmap.GetPixel(x, y);
				_Selected = (pixel.A > 0);
				return _Selected;
			}

			telveroGraph g = (telveroGraph)Graph;

			float gainDB;

			// For other fill types, a point is selected when its gain is at or below the curve's
			// gain in that column.
			if (_Type == SumCurveType.Cascade)
				gainDB = ComputeGainDB(g.ConvertXToFreq(x), true);
			else
				gainDB = ComputeGain(g.ConvertXToFreq(x), true);

			float ygain = g.ConvertYToGain(y);

			_Selected = (ygain <= gainDB);

			return _Selected;
		}
		public override void Deselect() {
			_Selected = false;
		}
	}
}
