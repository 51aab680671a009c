using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace EQGraphControl
{
	public class EQChannel : GraphControl, System.Collections.IEnumerable
	{
		/// <summary>
		/// This walks a snapshot of the array reference taken at GetEnumerator time, so replacing
		/// Curves later does not affect an enumeration that is already running.
		/// </summary>
		private class EQChannelEnumerator : System.Collections.IEnumerator
		{
			private int _index;

			private readonly EQCurve [] _curves;

			public EQChannelEnumerator (EQCurve [] curves)
			{
				_curves = curves;
				_index = -1;
			}
			#region IEnumerator Members
			public bool MoveNext()
			{
				if (_curves != null && _index < _curves.Length - 1)
				{
					_index ++;
					return true;
				}
			
				return false;
			}
			
			public object Current
			{
				get
				{
					if (_curves == null)
					{
						return null;
					}
					// Reading Current before MoveNext, or after it returns false, indexes outside
					// the array and throws.
					return _curves [_index];
				}
			}
			
			public void Reset()
			{
				_index = -1;
			}
			#endregion
		}

		public EQChannel ()
		{
		}

		public EQChannel (EQChannel channel)
		{
			int i = 0;

			Active = channel.Active;
			BandpassGain = channel.BandpassGain;
			_blitRect = channel._blitRect;
			ChannelColor = channel.ChannelColor;
			ChannelLabel = channel.ChannelLabel == null ? null : (string)channel.ChannelLabel.Clone();
			ChannelNumber = channel.ChannelNumber;
			Site = channel.Site;
			_destRect = channel._destRect;
			Height = channel.Height;
			Width = channel.Width;
			// The private fields are copied straight across because the IsVisible and Curves
			// setters would mark the sum stale and invalidate the parent.
			_isSelected = channel.IsSelected;
			_isVisible = channel.IsVisible;
			ParentGraph = channel.ParentGraph;
			_sumCurveStale = channel.SumCurveStale;
			_sumCurveColor = channel.SumCurveColor;
			_sumCurveThickness = channel.SumCurveThickness;

			// Deep copy
			EQCurve [] tmp = new EQCurve[channel.Curves.Length];

			foreach (EQCurve curve in channel.Curves)
			{
				if (curve is ParametricEQCurve)
				{
					// Only ParametricEQCurve entries are cloned; the others are skipped and
					// the array is trimmed to the cloned entries.
					tmp[i++] = new ParametricEQCurve((ParametricEQCurve)curve);
				}
			}

			EQCurve [] copied = new EQCurve[i];
			Array.Copy(tmp, copied, i);
			Curves = copied;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_curves != null)
				{
					foreach (EQCurve curve in _curves)
					{
						curve.Dispose();
					}
					_curves = null;
				}
				if (_sumCurveBitmap != null)
				{
					_sumCurveBitmap.Dispose();
					_sumCurveBitmap = null;
				}
				_sumCurvePoints = null;
				_parentGraph = null;
			}

			base.Dispose(disposing);
		}

		public EQCurve this[int index]
		{
			get
			{
				// An index past the end returns null instead of throwing; a negative index still
				// throws.
				if (_curves != null && _curves.Length > index)
				{
					return _curves [index];
				}
				return null;
			}
			set
			{
				_curves[index] = value;
			}

		}

		public IEnumerator GetEnumerator()
		{
			return new EQChannelEnumerator(_curves);
		}

		protected int _channelNumber;
		public int ChannelNumber
		{
			get
			{
				return _channelNumber;
			}
			set
			{
				_channelNumber = value;
			}
		}

		protected string _channelLabel;
		public string ChannelLabel
		{
			get
			{
				return _channelLabel;
			}
			set
			{
				_channelLabel = value;
			}
		}

		protected Color _channelColor;
		public Color ChannelColor
		{
			get
			{
				return _channelColor;
			}
			set
			{
				_channelColor = value;
			}
		}

		protected bool _isSelected;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsSelected // Trust the client to be the only one to know which channel is selected.
		{
			get
			{
				return _isSelected;
			}
			set
			{
				_isSelected = value;
			}              
		}

		protected bool _isVisible = true;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsVisible
		{
			get
			{
				return _isVisible;
			}
			set
			{
				_isVisible = value;
				SetCurvesStale();
			}
		}

		protected bool _active = true;
		public bool Active
		{
			get
			{
				return _active;
			}
			set
			{
				_active = value;
                _sumCurveStale = true;
                if (_parentGraph != null)
                {
                    _parentGraph.InvalidateEx();
                }
            }
		}

		protected double _bandpassGain;
		public double BandpassGain
		{
			get
			{
				return _bandpassGain;
			}
			set
			{
				_bandpassGain = value;
				_sumCurveStale = true;
				SetCurvesStale();
			}
		}

		public void SetCurvesStale()
		{
			_sumCurveStale = true;
			if (_parentGraph != null)
			{
				_parentGraph.InvalidateEx();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CurveCount
		{
			get
			{
				return _curves.Length;
			}
		} 

		protected EQCurve [] _curves;
		public EQCurve [] Curves
		{
			get
			{
				return _curves;
			}
			set
			{
				_curves = value;
				_sumCurveStale = true;
				SetCurvesStale();
			}
		}

		protected Bitmap _sumCurveBitmap;
		protected PointF [] _sumCurvePoints;
		protected RectangleF _blitRect;
		protected RectangleF _destRect;
		protected bool _sumCurveStale = true;
		public bool SumCurveStale
		{
			get
			{
				return _sumCurveStale;
			}
			set
			{
				// This setter can only turn staleness on, because OR-ing with false keeps it true;
				// only DrawSumCurve clears it after a redraw.
				_sumCurveStale |= value;
			}
		}

		protected Color _sumCurveColor;
		public Color SumCurveColor
		{
			get
			{
				return _sumCurveColor;
			}
			set
			{
				_sumCurveColor = value;
				_sumCurveStale = true;
			}
		}

		protected float _sumCurveThickness;
		public float SumCurveThickness
		{
			get
			{
				return _sumCurveThickness;
			}
			set
			{
				_sumCurveThickness = value;
				_sumCurveStale = true;
			}
		}

		protected EQGraph _parentGraph;
		public EQGraph ParentGraph
		{
			set
			{
				_parentGraph = value;
				if (_parentGraph != null)
				{
					// Attaching to a graph resizes every child curve to the graph's ChildCurveSize
					// and forces the sum curve to be rebuilt.
					ResetChildCurveSize(_parentGraph.ChildCurveSize);
				}
			}
			get
			{
				return _parentGraph;
			}
		}

		// ResetChildCurveSize - Kind of a brutal match - maybe expose a method
		// to the parent to just walk the curves
		public void ResetChildCurveSize(Size newSize)
		{
			SumCurveStale = true;

			if (_curves != null)
			{
				foreach (EQCurve curve in _curves)
				{
					if (curve != null)
					{
						curve.Size = newSize;
					}
				}
			}
		}

		// Instead of exposing the ParentGraph.InDesignMode, I would rather do this.  Keeps the
		// clients from having a pointer to the parent graph.
		[Browsable(false)]
		public bool ParentGraphInDesignMode
		{
			get
			{
				if (_parentGraph != null)
				{
					return _parentGraph.ParentGraphInDesignMode;
				}
				return false;
			}
		}

		// Used by the host graph.  This just does the drawing phase of a
		// filter edit.
		public override void Draw(Graphics graphGr)
		{
			if (_curves == null || _curves.Length == 0)
			{
				return;
			}

			// In a selected channel, the selected curve is drawn last so that it paints over the
			// others.
			if (_isSelected)
			{
				EQCurve selectedCurve = null;
				foreach(EQCurve eqc in _curves)
				{
					if (eqc.IsWorthDrawing)
					{
						if (!eqc.IsSelected)
						{
							eqc.Draw(graphGr);
						}
						else
						{
							selectedCurve = eqc;
						}
					}
				}

				if (selectedCurve != null && selectedCurve.IsWorthDrawing)
				{
					selectedCurve.Draw(graphGr);
					return;
				}
			}
			else
			{
				// If the channel isn't selected, simply draw all the curves.
				foreach(EQCurve eqc in _curves)
				{
					if (eqc.IsWorthDrawing)
					{
						eqc.Draw(graphGr);
					}
				}
			}
		}

		// Used by the host graph.
		public void DrawNubs(Graphics graphGr)
		{
			if (_curves == null || _curves.Length == 0)
			{
				return;
			}

			if (_isSelected)
			{
				EQCurve selectedCurve = null;
				foreach(EQCurve eqc in _curves)
				{
					if (eqc.IsWorthDrawing)
					{
						if (!eqc.IsSelected)
						{
							eqc.DrawNubs(graphGr);
						}
						else
						{
							selectedCurve = eqc;
						}
					}
				}

				if (selectedCurve != null && selectedCurve.IsWorthDrawing)
				{
					selectedCurve.DrawNubs(graphGr);
					return;
				}
			}
			else
			{
				// If the channel isn't selected, simply draw all the curves.
				foreach(EQCurve eqc in _curves)
				{
					if (eqc.IsWorthDrawing)
					{
						eqc.DrawNubs(graphGr);
					}
				}
			}
		}

		// Used by the host graph.
		public void DrawLabels(Graphics graphGr)
		{
			if (_curves == null || _curves.Length == 0)
			{
				return;
			}

			if (_isSelected)
			{
				EQCurve selectedCurve = null;
				foreach(EQCurve eqc in _curves)
				{
					if (eqc.IsWorthDrawing)
					{
						if (!eqc.IsSelected)
						{
							eqc.DrawLabels(graphGr);
						}
						else
						{
							selectedCurve = eqc;
						}
					}
				}

				if (selectedCurve != null && selectedCurve.IsWorthDrawing)
				{
					selectedCurve.DrawLabels(graphGr);
					return;
				}
			}
			else
			{
				// If the channel isn't selected, simply draw all the curves.
				foreach(EQCurve eqc in _curves)
				{
					if (eqc.IsWorthDrawing)
					{
						eqc.DrawLabels(graphGr);
					}
				}
			}
		}

		public int ComputeSampleDelta(int x)
		{
			int sampleDelta = _parentGraph.GraphWidth;

			foreach(EQCurve eqc in _curves)
			{
				if (eqc.IsWorthDrawing)
				{
					sampleDelta = Math.Min(eqc.ComputeSampleDelta(x), sampleDelta);
				}
			}

			// Before returning, make sure we don't draw past our graph boundry
			if (x < _parentGraph.GraphWidth)
			{
				// The step is clipped so that x + sampleDelta never passes GraphWidth; for example
				// a width of 500, x of 490 and a delta of 20 gives 10.
				if (sampleDelta + x > _parentGraph.GraphWidth)

					sampleDelta = _parentGraph.GraphWidth - x;
			}

			return sampleDelta;
		}

		// Used by the host graph.
		public void DrawSumCurve(Graphics graphGr)
		{
			if (_curves == null || _curves.Length == 0)
			{
				return;
			}

			// The cached bitmap and point buffer are rebuilt whenever the graph size changes, and
			// either rebuild forces the curve to be recomputed.
			if (_sumCurveBitmap == null || _sumCurveBitmap.Height != _parentGraph.GraphHeight || _sumCurveBitmap.Width != _parentGraph.GraphWidth)
			{
				_sumCurveBitmap = new Bitmap(_parentGraph.GraphWidth, _parentGraph.GraphHeight, PixelFormat.Format32bppArgb);
				_sumCurveStale = true;
			}

			if (_sumCurvePoints == null || _sumCurvePoints.Length != _parentGraph.GraphWidth + 1)
			{
				// The array has GraphWidth + 1 points because both edges, x = 0 and x =
				// GraphWidth, are sampled.
				_sumCurvePoints = new PointF[_parentGraph.GraphWidth + 1];
				_sumCurveStale = true;
			}

			if (_sumCurveStale)
			{
				_sumCurveStale = false;

				Graphics sumGraphics = Graphics.FromImage(_sumCurveBitmap);
				sumGraphics.SmoothingMode = SmoothingMode.HighQuality;
				sumGraphics.CompositingQuality = CompositingQuality.HighQuality;
				sumGraphics.CompositingMode = CompositingMode.SourceOver;

				sumGraphics.Clear(Color.Transparent);

				float min = Single.MaxValue;
				float max = Single.MinValue;

				int count = 0;

				// The parametric block draw hack
				int [] centerFreqs = new int [_curves.Length];

				// iterate through the curve ids - if it's a parametric, and the curve is active, then
				//store the x position and store it by the band number.
				foreach(EQCurve eqc in _curves)
				{
					if (eqc is ParametricEQCurve)
					{
						if (eqc.Active == true)
						{
							ParametricEQCurve peq = (ParametricEQCurve)eqc;
							centerFreqs[peq.BandNumber] = (int)Math.Round(_parentGraph.ConvertFreqToX(peq.CenterFreq));
						}
					}
				}

				// Intent: The following code points to an odd issue with the .NET designers.  If you upsize the width
				// of the graph with the designers up - and then this section walks across the width of the sum curve,
				// then the designers crash randomly while drawing curve.  I tried to fix it with a try catch - caught
				// - tried to fix it with a double - caught - tried to fix it with an int loop rather than a float loop - caught.
				for (int x = 0; x <= _parentGraph.GraphWidth; x++)
				{
					double gain = 0.0;

					foreach(EQCurve eqc in _curves)
					{
						if (_active && eqc.Active)
						{
							if (eqc is ParametricEQCurve)
							{
								// Hopefully, we only check for simple parametric curves.
								if (x == centerFreqs[eqc.BandNumber])
								{
									ParametricEQCurve peqc = (ParametricEQCurve)eqc;
									gain += peqc.ComputeGainDB(peqc.CenterFreq);
								}
								else
								{
									gain += eqc.ComputeGainDB(_parentGraph.ConvertXToFreq(x));
								}
							}
							else
							{
								gain += eqc.ComputeGainDB(_parentGraph.ConvertXToFreq(x));
							}
						}
					}

					float y = _parentGraph.ConvertGainToY(gain);

					_sumCurvePoints[count].X = (float)x;
					_sumCurvePoints[count].Y = y;

					if (y < min)
						min = y;

					if (y > max)
						max = y;

					count++;
				}

				// Only the vertical band the sum curve occupies, padded by the line thickness on
				// each side, is copied to the graph.
				_blitRect = new RectangleF(0, min - _sumCurveThickness, (float)_sumCurveBitmap.Width, max - min + _sumCurveThickness * 2.0f);

				int mleft = _parentGraph.MarginLeft;
				int mtop = _parentGraph.MarginTop;

				// The destination is the same band shifted by the graph margins, so the blit is
				// 1:1 and never scales.
				_destRect = new RectangleF((float)mleft, min + mtop - _sumCurveThickness, (float)_sumCurveBitmap.Width, max - min + _sumCurveThickness * 2.0f);

				if (_sumCurvePoints.Length > 2)
				{
					Pen myPen = new Pen(_sumCurveColor, _sumCurveThickness);

					PointF [] newPtsNow = new PointF[count];
					for (int i=0; i<count; ++i)
						newPtsNow[i] = _sumCurvePoints[i];

					sumGraphics.DrawLines(myPen, newPtsNow);
				}

				sumGraphics.Dispose();
			}

			graphGr.DrawImage(_sumCurveBitmap, _destRect, _blitRect, GraphicsUnit.Pixel);
		}

		public double CalcGain(double Fr)
		{
			double fdBTotal = 0.0;

			foreach(EQCurve eqc in _curves)
			{
				// An inactive channel adds nothing, so it always reports 0 dB.
				if (_active && eqc.Active)
				{

					if (eqc is ParametricEQCurve)
					{
						// We can use the gain.
						ParametricEQCurve peqc = (ParametricEQCurve)eqc;
						fdBTotal += peqc.ComputeGainDB(Fr);
					}
					else
					{
						fdBTotal += eqc.ComputeGainDB(Fr);
					}
				}
			}

			return fdBTotal;
		}

		public void CalcGainPhase(double Fr, out float fMdB, out float fPh)
		{
			double fMdBTotal = 0.0;
			double fMdB_Current = 0.0;
			double fPhaseTotal = 0.0;
			double fPhase_Current = 0.0;

			foreach(EQCurve eqc in _curves)
			{
				if (_active && eqc.Active)
				{
					if (eqc is ParametricEQCurve)
					{
						// We can use the gain.
						ParametricEQCurve peqc = (ParametricEQCurve)eqc;
						peqc.ComputeGainDB_Phase(Fr, out fMdB_Current, out fPhase_Current);
					}
					else
					{
						eqc.ComputeGainDB_Phase(Fr, out fMdB_Current, out fPhase_Current);
					}
					// Magnitudes in dB and phases both add, which treats the filters as connected
					// in series.
					fMdBTotal += fMdB_Current;
					fPhaseTotal += fPhase_Current;
				}
			}

			fMdB = (float)fMdBTotal;
			fPh = (float)fPhaseTotal;
		}

		public EQCurve GetFirstCurve()
		{
			// Assume we'll have to do something...
			if (_curves != null && _curves.Length != 0)
			{
				foreach(EQCurve curve in _curves)
				{
					// This returns element zero, even when it is null.
					return curve;
				}
			}
			return null;
		}
	}

}
