using System;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace EQGraphControl
{
	public class EQBlock : GraphControl
	{
		private EQGraph _parentGraph = null;   // Our parent control.

		private BlockType _blockType = BlockType.PEQ_CURVE;

		// BLOCK STICK - for sticky blocks
		//				Currently, we tie the block directly to the curve.
		private EQCurve _curve = null;

		private int _drawX;
		private int _drawY;

		private int _offsetX;

		// We use this variable for the drag (since we don't know what curve type
		// until we compute the drag.
		private double _frequency = 0;

		private readonly char _ds = '.';

		public EQBlock()
		{
			string decimalString = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			// Only the first character of the culture's decimal separator is kept; PadGain and
			// PadFreq split on it, so formatted numbers must use the same current culture.
			_ds = decimalString[0];

			SetStyle(ControlStyles.UserPaint
					 | ControlStyles.ResizeRedraw
					 | ControlStyles.SupportsTransparentBackColor
					 | ControlStyles.AllPaintingInWmPaint
					 | ControlStyles.DoubleBuffer, true);

			Size = new Size(50,50);

			TabStop = true;

			// Let us know if the qBandwidth is converted.
			QBandwidthConversion.QBandwidthCovertEvent += new QBandwidthConvertHandler(ConvertingQBandwidth);
		}

		protected override void Dispose(bool disposing)
		{
			// Let us know if the qBandwidth is converted.
			if (QBandwidthConversion.QBandwidthCovertEvent != null)
			{
				// Removing a freshly built delegate works because delegate equality compares
				// target and method, not the instance.
				QBandwidthConversion.QBandwidthCovertEvent -= new QBandwidthConvertHandler(ConvertingQBandwidth);
			}

			base.Dispose (disposing);
		}

		public int FilterNumber {get{ return _curve.BandNumber;}}

		public void InvalidateHelper()
		{
			if (_parentGraph != null)
			{
				_parentGraph.InvalidateEx();
			}
		}

		[System.ComponentModel.Browsable(false)]
		public EQGraph ParentGraph
		{
			get {return _parentGraph;}
			set {_parentGraph = value;;}
		}

		[System.ComponentModel.Category("Filter Values")]
		[PropertyOrder(140)]
		[System.ComponentModel.DisplayName("Block Type")]
		[System.ComponentModel.Description("What is the block attached to.")]
		[System.ComponentModel.Browsable(false)]
		public BlockType BlockType
		{
			get { return _blockType;}
			set 
			{ 
				_blockType = value;
				InvalidateHelper();
			}
		}

		// BLOCK STICK - for sticky blocks
		//				Currently, we tie the block directly to the curve.
		[System.ComponentModel.Category("Filter Values")]
		[PropertyOrder(145)]
		[System.ComponentModel.DisplayName("Curve")]
		[System.ComponentModel.Description("Corresponding Curve.")]
		[System.ComponentModel.Browsable(false)]
		public EQCurve Curve
		{
			get { return _curve;}
			set
			{
				_curve = value;
				InvalidateHelper();
			}
		}

		[System.ComponentModel.Browsable(false)]
		public int DrawX {get{return _drawX;} set{_drawX = value;}}

		public void CalculateLocation()
		{
			// What is the y position?
			if (_parentGraph !=  null)
			{
				if (_curve != null)
				{
					// Assume we'll have a problem
					float fX = (float)(-999.0);

					// Stick to any curve type.
					// BLOCK STICK - for sticky blocks
					//				Currently, we tie the block directly to the curve.
					BlockType myblocktype = BlockType;

					// Intent: Tie the address to the center frequency for the Equalizer
					//			   - Intent: Free the address to be controlled by the End User if the curve
					//						 isn't parametric.
					switch (myblocktype)
					{
						case BlockType.PEQ_CURVE:
						{
							// Hopefully, we only check for simple parametric curves.
							if (Curve is ParametricEQCurve)
							{
								// Then we make sure the Y location is forced to 
								// consider only the y
								// and reverse the math.

								_frequency = ((ParametricEQCurve) Curve).CenterFreq;

							}
						} break;
						default: break;
					}

					// When the block type is not PEQ_CURVE or the curve is not parametric,
					// _frequency keeps its last dragged value, so the block stays where the user
					// left it.
					fX = _parentGraph.ConvertFreqToX(_frequency);

					// Then locate it properly up above that curve

					// start in the middle.
					// Then, shift to the left the half width.
					fX -= (float)(_parentGraph.BlockWidth) / 2.0f;
					// shift right by the X-margin
					// BLOCK_STICK - the graph margin won't change the top
					fX += (float)(_parentGraph.MarginLeft);

					// Adding 0.5 before the cast rounds to the nearest pixel for positive values;
					// for example fX of 120.6 becomes 121.
					_drawX = (int)(fX + 0.5f);

					// Blocks always sit below the graph and its margins, so only the X position
					// follows the curve.
					_drawY = _parentGraph.GraphAndMarginHeight;
				}
			}
		}

		private void ConvertingQBandwidth(object sender)
		{
			InvalidateHelper();
		}

		public bool PointOnBlock(int x, int y, bool latch)
		{
			bool onBlock = false;

			if (_parentGraph != null)
			{
				if (_parentGraph.ShowBlocks)
				{
					// The bounds are exclusive on all four sides, so a click on the block's edge
					// pixel does not hit it.
					onBlock = x > _drawX && y > _drawY && x < _drawX + Width && y < _drawY + Height;

					if (onBlock && latch)
					{
						int fx = (int)(_parentGraph.ConvertFreqToX(_frequency) + 0.5);

						// The offset is stored at latch time so that a later Drag keeps the grab
						// point fixed under the cursor instead of jumping the center frequency to
						// the mouse.
						_offsetX = fx - x;
					}
				}
			}

			return onBlock;
		}

		public void Drag(int x, int y)
		{
			if (_parentGraph != null)
			{
				if (_curve != null)
				{
					if (_curve.IsWriteable)
					{
						// The frequency is rounded to a whole hertz before it is stored and pushed
						// into the curve.
						_frequency = Convert.ToInt32(_parentGraph.ConvertXToFreq(x + _offsetX));

						BlockType myblocktype = BlockType;

						// Intent: Tie the address to the center frequency for the Equalizer
						//			   - Intent: Free the address to be controlled by the End User if the curve
						//						 isn't parametric.
						switch (myblocktype)
						{
							case BlockType.PEQ_CURVE:
							{
								// Hopefully, we only check for simple parametric curves.
								if (Curve is ParametricEQCurve)
								{
									((ParametricEQCurve) Curve).CenterFreq = _frequency;
								}
							} break;
							default: break;
						}
					}
				}
			}
		}

		public override void Draw(Graphics g)
		{
			// Dumb empty case.
			if (_curve == null)
			{
				return;
			}

			// The curve doesn't want a block label.
			if (_curve.DrawBlockLabel == false)
			{
				return;
			}


			// The label is painted into an offscreen bitmap of the block's own size and then
			// blitted to (_drawX, _drawY) on the graph surface.
			Bitmap bm = new Bitmap(Width, Height);

			Graphics gr = Graphics.FromImage(bm);

			// The edgeColor is to match the curve color - but if we're dulled out - then use gray.
			Color edgeColor = _curve.Active ? _curve.Color : Color.Gray;
			Color backColor;
			Color textColor;

			// The selected block is drawn with its colors inverted, white background with black
			// text.
			if (this == _parentGraph.SelectedBlock)
			{
				textColor = Color.Black;
				backColor = Color.White;
			}
			else
			{
				backColor = Color.Black;
				textColor = Color.White;
			}

			Rectangle rr = new Rectangle(0, 0, Width - 1, Height - 1);

			using (SolidBrush sbb = new SolidBrush(backColor))
			{
				gr.FillRectangle(sbb, rr);
			}

			// Intent: Draw a set of labels that indicate the function type, q, center frequency,

			Pen pen = new Pen(edgeColor, 1.0f);

			gr.DrawRectangle(pen, rr);

			FilterGenus curveGenus = FilterGenus.PARAMETRIC;
			double gainDB = 0.0;
			string blockTypeLabelShort = "";

			ParametricEQCurve peqc = null;

			switch (_blockType)
			{
				case BlockType.PEQ_CURVE:
				{
					// It can be null
					peqc = _curve as ParametricEQCurve;

					if (peqc != null)
					{
						curveGenus = peqc.CurveGenus;

						gainDB = peqc.GainDB;

						blockTypeLabelShort = peqc.FilterTypeLabelShort;
					}
				} break;

				default: Debug.Assert(false); break;
			}

			ArrayList strings = new ArrayList {blockTypeLabelShort};

			// Frequencies of 1000 Hz and above are shown in kHz with three decimals; for example
			// 2500 becomes "2" + separator + "500" after PadFreq pads "2.5".
			string strFr = (_frequency < 1000) ? Convert.ToInt32(_frequency).ToString() + "Hz" : PadFreq(Math.Round(Convert.ToInt32(_frequency) / 1000.0, 3).ToString()) + "KHz";

			strings.Add(strFr);

			strings.Add(PadGain(Math.Round(gainDB, 1).ToString()) + "dB");

			// In both of these two cases the Q is static - we'll
			// 				 never be able to drag it.  However, we can convert the Q to
			//				 t60 values, and possible even feet (if we're careful).  For
			//				 now, we can just do the conversion.
			if (peqc != null && (curveGenus == FilterGenus.PARAMETRIC || curveGenus == FilterGenus.NOTCH))
			{
				// Multiplying and then dividing by 1000 leaves Q unchanged, so this only rounds to
				// three decimals.
				strings.Add("Q " + Math.Round(peqc.Q * 1000.0 / 1000.0, 3).ToString("0.###"));
			}
			else if (curveGenus == FilterGenus.VARIABLE_Q)
			{
				// Variable-Q filters show Q divided by 1.0322; the 100 factors cancel out.
				strings.Add("Q " + Math.Round(peqc.Q * 100.0 / 1.0322 / 100.0, 3).ToString("0.###"));
			}
			else if (peqc != null && (peqc.FilterTypeLabelShort == "LPSh2" || peqc.FilterTypeLabelShort == "HPSh2"))
			{
				strings.Add("SL " + (Math.Round(peqc.Slope, 3)).ToString("0.###"));
			}

			ArrayList xs = new ArrayList();  // I need a way to store the x position;

			// Compute the width of the lines.
			float h = 0.0f;

			foreach (String line in strings)
			{
				SizeF s = MeasureString(gr, line, _parentGraph.BlockFont);

				float startx = (float)(Width - s.Width) / 2.0f;

				xs.Add(Math.Max(startx, 0));   // In case it's negative...

				// Only the last measured height is kept; all lines are assumed to share the one
				// BlockFont height.
				h = s.Height;
			}

			// The inner height, minus the top and bottom border widths, is split into equal rows;
			// for example a height of 50 with four lines and a 1 px pen gives 12 px per row.
			float boxHeight = ((float)Height - 2.0f * pen.Width) / (float)(strings.Count);

			float innerHeight = boxHeight / 2.0f - h / 2.0f;

			// We should always have a box border so the y is the same.

			using (SolidBrush sb = new SolidBrush(textColor))
			{
				for (int i = 0; i < strings.Count; i++)
				{
					String line = (String)strings[i];

					float startx = (float)xs[i];

					float starty = boxHeight * (float)i + innerHeight + (float)pen.Width;

					gr.DrawString(line, _parentGraph.BlockFont, sb, startx, starty);
				}
			}

			pen.Dispose();

			g.DrawImageUnscaled(bm, _drawX, _drawY, Width, Height);

			bm.Dispose();
			gr.Dispose();

		}

		private string PadGain(string str)
		{
			// A string that already contains the separator is left as is; otherwise one zero
			// decimal is added, so "3" becomes "3" + separator + "0".
			if (str.Split(_ds).Length > 1)
			{
				return str;
			}
			return str + _ds + "0";
		}

		private string PadFreq(string str)
		{
			// The kHz text is padded to exactly three decimals: "2" gets "000", "2.5" gets "00",
			// "2.55" gets "0".
			string[] strs = str.Split(_ds);

			if (strs.Length <= 1)
			{
				return str + _ds + "000";
			}

			if (strs[1].Length > 2)
			{
				return str;
			}

			if (strs[1].Length > 1)
			{
				return str + "0";
			}

			return str + "00";
		}

		// Experiments with transparency...
		public void PaintTransparentBackground(System.Windows.Forms.Control c, Bitmap b)
		{
		}
	}

	public enum BlockType
	{
		PEQ_CURVE
	}
}
