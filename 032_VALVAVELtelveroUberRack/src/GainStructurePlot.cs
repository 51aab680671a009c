/*
 * Draws a two-column ladder of gain values, input on the left and output on the right, from
 * MaxGain down to MinGain in GainInterval steps. Each value is coloured as current, supported by
 * the attached analog SV, or unsupported, and a bent line joins the current input row to the
 * current output row. DrawFast computes the layout fields that the mouse handlers later reuse, so
 * clicks map to rows only after a draw has happened. A click in a column sets that gain and pushes
 * it to the matching state variables. Changes coming from a state variable update the fields and
 * repaint. WriteProperties and ReadProperties persist the settings through a string hashtable.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Foundation;
using Drawing = System.Drawing;

namespace VALVAVEL.telvero.UberRack
{
	[ToolboxName("GainStructurePlot")]
	[TeltaNexControl]
	[Designer(typeof(TeltaNexBaseDesigner))]
	public class GainStructurePlot : TeltaNexSVControl, IDrawFastControl
	{
		/// <summary>
		/// These nub indexes tie state-variable items to the input (0) and output (1) columns;
		/// DrawFast, OnMouseUp and StateVariableValueChanged all match items on them.
		/// </summary>
		public const ushort IN_GAIN_INDEX = 0;
		public const ushort OUT_GAIN_INDEX = 1;

		private System.ComponentModel.Container components = null;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override double Version { get { return 1.0; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override string HappyClassName { get { return "TELVERO - GainStructurePlot"; } }
		/// <summary>
		/// Every setter stores the value as given and calls InvalidateEx to repaint. No ordering or
		/// range is enforced, so MinGain above MaxGain or a zero GainInterval reaches DrawFast
		/// unchanged.
		/// </summary>
		[Category("Appearance"), Description("The minimum gain to show on the plot."), DefaultValue(4)]
		public double MinGain {
			get { return _MinGain; }
			set { _MinGain = value; InvalidateEx(); }
		}
		[Category("Appearance"), Description("The maximum gain to show on the plot."), DefaultValue(28)]
		public double MaxGain {
			get { return _MaxGain; }
			set { _MaxGain = value; InvalidateEx(); }
		}
		[Category("Appearance"), Description("The interval between gain values on the plot."), DefaultValue(2)]
		public double GainInterval {
			get { return _GainInterval; }
			set { _GainInterval = value; InvalidateEx(); }
		}
		/// <summary>
		/// Besides this setter, OnMouseUp and StateVariableValueChanged write _InGain directly.
		/// </summary>
		[Category("Appearance"), Description("The current input gain setting. (Overridden when attached to an SV.)"), DefaultValue(28)]
		public double InGain {
			get { return _InGain; }
			set { _InGain = value; InvalidateEx(); }
		}
		[Category("Appearance"), Description("The current output gain setting. (Overridden when attached to an SV.)"), DefaultValue(4)]
		public double OutGain {
			get { return _OutGain; }
			set { _OutGain = value; InvalidateEx(); }
		}
		[Category("Appearance"), Description("The color of supported gain settings (on both sides)."), DefaultValue(typeof(Color), "White")]
		public Color SupportedGainColor {
			get { return _SupportedGainColor; }
			set { _SupportedGainColor = value; InvalidateEx(); }
		}
		[Category("Appearance"), Description("The color of unsupported gain settings (on both sides)."), DefaultValue(typeof(Color), "Lime")]
		public Color UnsupportedGainGolor {
			get { return _UnsupportedGainGolor; }
			set { _UnsupportedGainGolor = value; InvalidateEx(); }
		}
		[Category("Appearance"), Description("The color of currently selected gain settings (on both sides)."), DefaultValue(typeof(Color), "Red")]
		public Color CurrentGainColor {
			get { return _CurrentGainColor; }
			set { _CurrentGainColor = value; InvalidateEx(); }
		}
		[Category("Appearance"), Description("The color of the line that connects the two gain settings."), DefaultValue(typeof(Color), "White")]
		public Color LineColor {
			get { return _LineColor; }
			set { _LineColor = value; InvalidateEx(); }
		}
		[Category("Appearance"), Description("The units that the gain settings should be presented in."), DefaultValue("dBu")]
		public string Units {
			get { return _Units; }
			set { _Units = value; InvalidateEx(); }
		}

		private double _MinGain = 4, _MaxGain = 28, _GainInterval = 2, _InGain = 28, _OutGain = 4;
		private Color _SupportedGainColor = Color.White, _UnsupportedGainGolor = Color.Lime, _CurrentGainColor = Color.Red, _LineColor = Color.White;
		private string _Units = "dBu";
		/// <summary>
		/// These are layout values cached by DrawFast and read by OnMouseUp and OnMouseMove; they
		/// remain zero until the first draw.
		/// </summary>
		private float _HeaderHeight, _GainWidth, _FontHeight, _NumberOfGaps, _GapSize;
		/// <summary>
		/// This is only ever set to true, so after the first press every later mouse-up is treated
		/// as a click.
		/// </summary>
		private bool _MouseWasDown;

		public GainStructurePlot()
		{
			InitializeComponent();
			// ResizeRedraw repaints on every resize, which makes DrawFast recompute the layout for
			// the new height.
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion



		public override void Draw(Graphics gr)
		{
			// The control composes into an off-screen premultiplied-alpha bitmap (background, then
			// plot, then highlight) and copies it to the target in a single call.
			UndoExTransparentStyle();

			Bitmap bmp = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
			Graphics g = Graphics.FromImage(bmp);

			DrawBackground(bmp, g);
			DrawFast(g);
			DrawHighlightImage(g, bmp, ClientRectangle);

			gr.DrawImageUnscaled(bmp, 0, 0, Width, Height);

			g.Dispose();
			bmp.Dispose();
		}

		public void DrawFast(Graphics g)
		{
			// With zero size there is nothing to lay out, and the cached layout fields keep their
			// previous values.
			if (Width <= 0 || Height <= 0)
				return;

			if (!DesignMode)
				DrawFastBackground(g);

			// The height of a sample string sets both the row height and the header height.
			_FontHeight = MeasureString(g, "Testy", Font).Height;
			// With the defaults (28 down to 4 in steps of 2) there are 12 gaps and therefore 13
			// rows. The +2 reserves font heights for the header row and one extra, for example
			// Height 300 and font height 15 give (300 − 15·14) / 13 ≈ 6.92 px per gap.
			_NumberOfGaps = (float)((_MaxGain - _MinGain) / _GainInterval);
			_GapSize = (float)((Height - _FontHeight*(_NumberOfGaps + 2)) / (_NumberOfGaps + 1));
			// If the rows cannot fit, drawing stops before the surface is cleared.
			if (_GapSize < 0)
				return;

			AnalogInSV agInSVItem = null;
			AnalogOutSV agOutSVItem = null;
			// For each nub index the first matching item is used, and its SV is cast to the analog
			// input or output type.
			for (int i = 0; i < StateVariableItems.Length; i++)
			{
				if (agInSVItem == null && StateVariableItems[i].nubIdx == IN_GAIN_INDEX)
					agInSVItem = (AnalogInSV)StateVariableItems[i].SV;
				if (agOutSVItem == null && StateVariableItems[i].nubIdx == OUT_GAIN_INDEX)
					agOutSVItem = (AnalogOutSV)StateVariableItems[i].SV;
			}

			g.SmoothingMode = Drawing.Drawing2D.SmoothingMode.HighQuality;
			g.CompositingQuality = Drawing.Drawing2D.CompositingQuality.HighQuality;
			g.CompositingMode = Drawing.Drawing2D.CompositingMode.SourceOver;

			g.Clear(BackColor);

			// The header is one text row plus one gap, which is 21.92 px in the example above.
			_HeaderHeight = _FontHeight + _GapSize;
			g.DrawString("Input Clip", new Drawing.Font(Font, Drawing.FontStyle.Bold), new SolidBrush(ForeColor), 0, 0);
			g.DrawString("Output Clip", new Drawing.Font(Font, Drawing.FontStyle.Bold), new SolidBrush(ForeColor), Width - MeasureString(g, "Output Clip", Font).Width - 8, 0);

			// _GainWidth is the widest label in either column; each label is then centred within
			// that width.
			_GainWidth = 0;
			for (int i = 0; i < _NumberOfGaps + 1; i++)
			{
				_GainWidth = Math.Max(_GainWidth, MeasureString(g, string.Format("{0}{1}", _MaxGain - i * _GainInterval, _Units), Font).Width);
			}

			// Colour precedence for each row is current first, then supported by the SV, then
			// unsupported. The current-gain test uses exact double equality, so a gain that falls
			// between rows is not highlighted.
			for (int i = 0; i < _NumberOfGaps + 1; i++)
			{
				double agGain = _MaxGain - i * _GainInterval;
				// The row top equals the header height plus i times (font height + gap); for
				// example, row 3 sits at 21.92 + 3·21.92 ≈ 87.7.
				float y = _HeaderHeight + (_FontHeight + _GapSize) * i;

				SolidBrush brush = new SolidBrush(_UnsupportedGainGolor);
				if (agGain == _InGain)
					brush = new SolidBrush(_CurrentGainColor);
				else if (agInSVItem != null && agInSVItem.ContainsGain(agGain))
					brush = new SolidBrush(_SupportedGainColor);

				SolidBrush brush2 = new SolidBrush(_UnsupportedGainGolor);
				if (agGain == _OutGain)
					brush2 = new SolidBrush(_CurrentGainColor);
				else if (agOutSVItem != null && agOutSVItem.ContainsGain(agGain))
					brush2 = new SolidBrush(_SupportedGainColor);

				string text = string.Format("{0}{1}", agGain, _Units);
				float textWidth = MeasureString(g, text, Font).Width;
				g.DrawString(text, Font, brush, (_GainWidth - textWidth) / 2, y);
				// The right column mirrors the left column inside the last _GainWidth pixels,
				// shifted 2 px further left.
				g.DrawString(text, Font, brush2, Width - _GainWidth + (_GainWidth - textWidth) / 2 - 2, y);
			}

			// The space between the columns is split into thirds: the line runs flat out of the
			// input column, crosses the middle third diagonally, and runs flat into the output
			// column. For example, Width 300 and _GainWidth 40 give left ≈ 113.3 and right ≈
			// 186.7.
			float left = _GainWidth + (Width - _GainWidth * 2) / 3;
			float right = Width - _GainWidth - (Width - _GainWidth * 2) / 3;

			// Each gain is converted to a row index (InGain 28 becomes 0, OutGain 4 becomes 12),
			// and half a font height centres the line on that row's text. A gain off the grid
			// yields a fractional row.
			float lineInY = (float)((_MaxGain - _InGain) / _GainInterval), lineOutY = (float)((_MaxGain - _OutGain) / _GainInterval);
			float topLineY = _HeaderHeight + lineInY * (_FontHeight + _GapSize) + _FontHeight / 2;
			float bottomLineY = _HeaderHeight + lineOutY * (_FontHeight + _GapSize) + _FontHeight / 2;

			g.DrawLine(new Pen(_LineColor, 2), _GainWidth, topLineY, left, topLineY);
			g.DrawLine(new Pen(_LineColor, 2), left, topLineY, right, bottomLineY);
			g.DrawLine(new Pen(_LineColor, 2), right, bottomLineY, Width - _GainWidth, bottomLineY);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			_MouseWasDown = true;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!_MouseWasDown)
				return;

			// The click position is mapped to a row by dividing the area below the header into
			// equal slices. For example, Height 300 and header 21.92 give slices of 278.08 / 13 ≈
			// 21.39, so e.Y 100 lands in slice 3, which is gain 28 − 3·2 = 22.
			int gap = (int)Math.Floor((e.Y - _HeaderHeight) / ((Height - _HeaderHeight) / (_NumberOfGaps + 1)));
			// Only clicks below the header count; the left column sets the input gain.
			if (e.X <= _GainWidth && e.Y > _HeaderHeight)
			{
				_InGain = _MaxGain - gap * _GainInterval;
				for (int i = 0; i < StateVariableItems.Length; i++)
				{
					if (StateVariableItems[i].nubIdx == IN_GAIN_INDEX)
					{
						// Every item on the input nub receives the value and fires an Update
						// notification so that other listeners see the change.
						StateVariableItems[i].SV.UnitValue = _InGain;
						StateVariableItems[i].SV.FireChangeNotification(this, eSvChangeType.Update);
					}
				}
				InvalidateEx();
			}
			else if (e.X >= Width - _GainWidth && e.Y > _HeaderHeight)
			{
				// This mirrors the input branch for the output column and the items on the output
				// nub.
				_OutGain = _MaxGain - gap * _GainInterval;
				for (int i = 0; i < StateVariableItems.Length; i++)
				{
					if (StateVariableItems[i].nubIdx == OUT_GAIN_INDEX)
					{
						StateVariableItems[i].SV.UnitValue = _OutGain;
						StateVariableItems[i].SV.FireChangeNotification(this, eSvChangeType.Update);
					}
				}
				InvalidateEx();
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// The hand cursor marks the clickable columns below the header; everywhere else the
			// cursor is reset to the default.
			if ((e.X < _GainWidth || e.X > Width - _GainWidth) && e.Y > _HeaderHeight)
				Cursor.Current = Cursors.Hand;
			else
				Cursor.Current = Cursors.Default;
		}

        public override void StateVariableValueChanged(TELTANEX.VALRIBEX.Storage.Object obj, ushort svid)
		{
			// The notifying object and SV id pick out the item, and its nub index decides which
			// gain it feeds. A repaint happens only when the value actually changed.
			foreach (StateVariableItem svi in StateVariableItems)
			{
				if (svi.OBJ == obj && svi.svID == svid)
				{
					switch(svi.nubIdx)
					{
						case IN_GAIN_INDEX:
						{
							double newInGain = svi.SV.UnitValue;
							if (_InGain != newInGain)
							{
								_InGain = newInGain;
								InvalidateEx();
							}
							break;
						}
						case OUT_GAIN_INDEX:
						{
							double newOutGain = svi.SV.UnitValue;
							if (_OutGain != newOutGain)
							{
								_OutGain = newOutGain;
								InvalidateEx();
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Numbers are written with culture-sensitive ToString, while colours use the invariant
		/// converter. Hashtable.Add throws if a key is already present, for example if the base
		/// method wrote the same name.
		/// </summary>
		public override void WriteProperties(Hashtable h)
		{
			base.WriteProperties(h);

			h.Add("MinGain", MinGain.ToString());
			h.Add("MaxGain", MaxGain.ToString());
			h.Add("GainInterval", GainInterval.ToString());
			h.Add("InGain", InGain.ToString());
			h.Add("OutGain", OutGain.ToString());
			h.Add("SupportedGainColor", new ColorConverter().ConvertToInvariantString(SupportedGainColor));
			h.Add("UnsupportedGainGolor", new ColorConverter().ConvertToInvariantString(UnsupportedGainGolor));
			h.Add("CurrentGainColor", new ColorConverter().ConvertToInvariantString(CurrentGainColor));
			h.Add("LineColor", new ColorConverter().ConvertToInvariantString(LineColor));
			h.Add("Units", Units);
		}

		/// <summary>
		/// Values are read back under the same keys that WriteProperties uses. Each property setter
		/// triggers InvalidateEx, so a load repaints once per property.
		/// </summary>
		public override void ReadProperties(Hashtable h)
		{
			base.ReadProperties(h);

			MinGain = Utilities.Safe.ToDouble(h["MinGain"]);
			MaxGain = Utilities.Safe.ToDouble(h["MaxGain"]);
			GainInterval = Utilities.Safe.ToDouble(h["GainInterval"]);
			InGain = Utilities.Safe.ToDouble(h["InGain"]);
			OutGain = Utilities.Safe.ToDouble(h["OutGain"]);
			SupportedGainColor = Utilities.Safe.ToColor(h["SupportedGainColor"]);
			UnsupportedGainGolor = Utilities.Safe.ToColor(h["UnsupportedGainGolor"]);
			CurrentGainColor = Utilities.Safe.ToColor(h["CurrentGainColor"]);
			LineColor = Utilities.Safe.ToColor(h["LineColor"]);
			Units = Utilities.Safe.ToString(h["Units"]);
		}

		public override ArrayList HiddenProperties
		{
			get
			{
				// More names are added to the list returned by the base getter, and that list is
				// then returned; several names are added twice.
				ArrayList hiddenList = base.HiddenProperties;

				hiddenList.Add("Cursor");
				hiddenList.Add("Visible");
				hiddenList.Add("DynamicProperties");
				hiddenList.Add("Tag");
				hiddenList.Add("DataBindings");
				hiddenList.Add("Anchor");
				hiddenList.Add("Dock");
				hiddenList.Add("DockPadding");
				hiddenList.Add("AccessibleDescription");
				hiddenList.Add("AccessibleName");
				hiddenList.Add("AccessibleRole");
				hiddenList.Add("RightToLeft");
				hiddenList.Add("AllowDrop");
				hiddenList.Add("ContextMenu");
				hiddenList.Add("Enabled");
				hiddenList.Add("ImeMode");
				hiddenList.Add("Locked");
				hiddenList.Add("CausesValidation");
				hiddenList.Add("Modifiers");
				hiddenList.Add("AutoScroll");
				hiddenList.Add("AutoScrollMargin");
				hiddenList.Add("AutoScrollMinSize");
				hiddenList.Add("Cursor");
				hiddenList.Add("Visible");
				hiddenList.Add("DynamicProperties");
				hiddenList.Add("Tag");
				hiddenList.Add("DataBindings");
				hiddenList.Add("Anchor");
				hiddenList.Add("Dock");
				hiddenList.Add("DockPadding");
				hiddenList.Add("BackgroundImage");
				hiddenList.Add("BackgroundImageInfo");
				hiddenList.Add("TabStop");
				hiddenList.Add("TabIndex");

				return hiddenList;
			}
		}
	}
}
