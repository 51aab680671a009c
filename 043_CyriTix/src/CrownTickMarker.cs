/*
 * Paints a vertical scale as a Windows Forms control: a column of evenly spaced major tick marks,
 * optional text labels for them, and evenly spaced minor ticks between adjacent majors, laid out
 * against the left edge, the right edge, or split around the horizontal centre. Every tick-related
 * property setter stores its field and then calls InvalidateEx. Painting runs from OnPaint through
 * Draw, which composes the background and the DrawFast output in an offscreen bitmap before
 * copying it to the target. DrawFast recomputes the tick spacing from the current client height,
 * margins, major count and font height on every call. WriteProperties and ReadProperties save and
 * restore the same settings in a Hashtable under matching string keys, with the labels flattened
 * into numbered entries.
 */
using System;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using TELTANEX.VALRIBEX.Controls;

namespace CyriTix
{
	/// <summary>
	/// Draws major and minor tick marks with optional labels.
	/// </summary>
	public class CrownTickMarker : TeltaNexLabel, IDrawFastControl
	{
		/// <summary>
		/// The display flags apply to every alignment: with ticks off, the Left and Right layouts
		/// move labels to the margin edge and skip all minor ticks.
		/// </summary>
		bool fDisplayLabels = true;
		bool fDisplayTicks = true;
		bool fMinorSplit = true;

		/// <summary>
		/// These three are scratch values rewritten at the start of each DrawFast call, so nothing
		/// set here survives a redraw.
		/// </summary>
		int fMaxHeight = 0;
		int fMajorTickInterval = 0;
		int fMinorTickInterval = 0;

		/// <summary>
		/// Defaults give five major ticks with two minor ticks between each adjacent pair.
		/// </summary>
		int fMajorTickCount = 5;
		int fMinorTickCount = 2;
		int fTickThickness = 1;
		int fMinorTickLength = 5;
		int fMajorTickLength = 10;

		int fHighMargin = 0;
		int fLowMargin = 0;
		int fRightMargin = 0;
		int fLeftMargin = 0;

		/// <summary>
		/// Only the Center layout reads these offsets, as extra horizontal gap between the label
		/// column and each tick segment.
		/// </summary>
		int fCenterOffsetMajor = 0;
		int fCenterOffsetMinor = 0;

		Color fMajorTickColor = Color.Black;
		Color fMinorTickColor = Color.Blue;

		/// <summary>
		/// Used only by the Right layout. Because these are fields, a tick with no label reuses the
		/// width last measured, even a width from an earlier draw.
		/// </summary>
		private SizeF fMeasureString;
		private float fStringWidth;
        /// <summary>
        /// Gap between the inner end of a major tick and its label in the Left and Right layouts;
        /// the Center layout does not use it.
        /// </summary>
        int fLabelOffset = 2;

		private allignment fAllignment = allignment.Left;

		/// <summary>
		/// Label j belongs to major tick j; labels past the tick count are not drawn, and ticks
		/// past the label count stay unlabeled.
		/// </summary>
		private string [] fMajorTickLabels = null;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public CrownTickMarker()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // The extra mouse-move redraw is attached only when DesignMode is already true while
            // the constructor runs.
            if (this.DesignMode)
            {
                this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            }
			_IsDragable = false;
			base.TabStop = false;
			// ResizeRedraw repaints the whole control after any resize, which matters because the
			// tick spacing depends on the client height. SupportsTransparentBackColor allows a
			// BackColor with alpha.
			this.SetStyle ( ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			Cursor = this.Cursor;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{

			// Drops the label array through the tickLabels setter, which also calls InvalidateEx.
			if (tickLabels != null && tickLabels.Length >= 1)
			{
				tickLabels = null;
			}
			if( disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "CrownTickMarker";
			this.Size = new System.Drawing.Size(32, 136);
		}

		#region Property Overloads...

		/// <summary>
		/// Gets/Sets Forcuss State
		/// </summary>
		[Browsable(false)] 
		new public bool TabStop
		{
			// Always reports false and ignores writes, so the control can never be made a tab
			// stop; the constructor has already cleared base.TabStop.
			get {return false;}
			set {;}
		}

		/// <summary>
		/// Gets/Sets the Cursor
		/// </summary>
		[
		Browsable(true),
		Category("\t\t\t\t\tAppearance"),
		DisplayName("Cursor"),
		Description("The Cursor to be displayed when the mouse is over this control.")
		]
		public override Cursor Cursor
		{
			get {return base.Cursor;}
			set {base.Cursor = value;}
		}

		/// <summary>
		/// Get/Sets the Forecolor
		/// </summary>
		[
		Browsable(true),
		Category("Tick Labels"),
		DisplayName("Label Color"),
		Description("The Color of the Tick Labels")
		]
		public override Color ForeColor
		{
			// DrawFast uses ForeColor as the brush colour for every tick label.
			get 
			{
				return base.ForeColor;
			}
			set 
			{
				base.ForeColor = value;
			}
		}

		
		/// <summary>
		/// Gets/Sets the label font
		/// </summary>
		[
		Browsable(true),
		TypeConverter(typeof(TeltaNexFontContverter)),
		Category("Tick Labels"),
		DisplayName("Label Font"),
		Description("The Font of the Tick Labels")
		]
		public override Font Font
		{
			// The label font also sets the spacing: FontHeight enters the major-interval formula
			// and offsets each tick line downward from its label's top.
			get 
			{
				return base.Font;
			}
			set 
			{
				base.Font = value;
			}
		}
		/// <summary>
		/// Gets/Sets the count of ticks as is equals the sum
		///  of the intervals e.g. 5 will count as 0, 5, 10,
		///  15, 20, 25.
		/// </summary>
		[
		Browsable(true),
		Category("Ticks"),
		DisplayName("Major Tick - Interval"),
		Description("Major Tick Interval")
		]
		public int MajorTickCount 
		{
			// DrawFast draws exactly this many major ticks, at j = 0 to count - 1. Zero makes the
			// interval 0 and draws none, and negative values draw nothing.
			set 
			{
				fMajorTickCount = value;
				InvalidateEx();
			}
			get 
			{
				return fMajorTickCount;
			}
		}


        /// <summary>
        /// Gets/Sets the count of Minor Ticks
        /// </summary>
        [
        Browsable(true),
        Category("Ticks"),
        DisplayName("Minor Tick - Interval"),
        Description("Minor Tick Interval")
        ]
        public int MinorTickCount
        {
            // Number of minor ticks inside each gap between adjacent major ticks. The gap is
            // divided into count + 1 equal steps, so 2 gives ticks at one third and two thirds.
            set
            {
                fMinorTickCount = value;
                InvalidateEx();
            }
            get
            {
                return fMinorTickCount;
            }
        }

        /// <summary>
        /// Gets/Sets the color of the Major Ticks
        /// </summary>
        [
        Browsable(true),
        Category("Ticks"),
        DisplayName("Major Tick - Color"),
        Description("Major Tick Color")
        ]
        public Color MajorTickColor
        {
            set
            {
                fMajorTickColor = value;
                InvalidateEx();
            }
            get
            {
                return fMajorTickColor;
            }
        }


        /// <summary>
        /// Gets/Sets the color of the Minor Ticks
        /// </summary>
        [
        Browsable(true),
        Category("Ticks"),
        DisplayName("Minor Tick - Color"),
        Description("Minor Tick Color")
        ]
        public Color MinorTickColor
        {
            set
            {
                fMinorTickColor = value;
                InvalidateEx();
            }
            get
            {
                return fMinorTickColor;
            }
        }


        /// <summary>
        /// Gets/Sets the thickness of the tick mark lines
        /// </summary>
        [
        Browsable(true),
        Category("Ticks"),
        DisplayName("Tick Thickness"),
        Description("Tick Thickness")
        ]
        public int TickThickness
        {
            // Used as the pen width for both major and minor ticks.
            set
            {
                fTickThickness = value;
                InvalidateEx();
            }
            get
            {
                return fTickThickness;
            }
        }


       


        /// <summary>
        /// Gets/Sets the length of the Minor Ticks
        /// </summary>
        [
        Browsable(true),
        Category("Ticks"),
        DisplayName("Minor Tick - Length"),
        Description("Minor Tick Length")
        ]
        public int MinorTickLength
        {
            set
            {
                fMinorTickLength = value;
                InvalidateEx();
            }
            get
            {
                return fMinorTickLength;
            }
        }

        /// <summary>
        /// Gets/Sets the length of the Major Ticks
        /// </summary>
        [
        Browsable(true),
        Category("Ticks"),
        DisplayName("Major Tick - Length"),
        Description("Major Tick Length")
        ]
        public int MajorTickLength
        {
            set
            {
                fMajorTickLength = value;
                InvalidateEx();
            }
            get
            {
                return fMajorTickLength;
            }
        }


        /// <summary>
        /// Gets/Sets the Center split Minor Ticks (Minor only)
        /// </summary>
        [
        Browsable(true),
        Category("Ticks"),
        DisplayName("Minor Tick - Split Center"),
        Description("Split the Minor Tick the Width of the offset and the label width")
        ]
        public bool MinorSplitCenter
        {
            // Read only by the Center layout. True places minor segments outside the widest label,
            // as major ticks are; false draws them against the centre line, separated only by
            // centerOffsetMinor.
            set
            {
                fMinorSplit = value;
                InvalidateEx();
            }
            get
            {
                return fMinorSplit;
            }
        }
        /// <summary>
        /// Gets/sets the offset of the Major ticklines/lables from the
        /// Center of the control
        /// </summary>
        [
        Browsable(true),
        Category("Margins"),
        DisplayName("Major Tick - Center Offset"),
        Description("Major Tick Center Offset, space between Label and start of lines")
        ]
        public int centerOffsetMajor
        {
            set
            {
                fCenterOffsetMajor = value;
                InvalidateEx();
            }
            get
            {
                return fCenterOffsetMajor;
            }
        }

        /// <summary>
        /// Gets/sets the offset of the Minor ticklines/lables from the
        /// Center of the control
        /// </summary>
        [
        Browsable(true),
        Category("Margins"),
        DisplayName("Minor Tick - Center Offset"),
        Description("Minor Tick Center Offset, space between Label and start of lines")
        ]
        public int centerOffsetMinor
        {
            set
            {
                fCenterOffsetMinor = value;
                InvalidateEx();
            }
            get
            {
                return fCenterOffsetMinor;
            }
        }

        /// <summary>
        /// Gets/Sets the high margin, the distance down from the control
        /// top to the 1st tick
        /// </summary>
        [
        Browsable(true),
        Category("Margins"),
        DisplayName("High Margin"),
        Description("High Margin")
        ]
        public int highMargin
        {
            // Added to the y of every tick and label, and also subtracted from the height
            // available for spacing.
            set
            {
                fHighMargin = value;
                InvalidateEx();
            }
            get
            {
                return fHighMargin;
            }
        }
        /// <summary>
        /// Gets/Sets the low margin, the distance up the bottom of the
        /// controlto the last tick.
        /// </summary>
        [
        Browsable(true),
        Category("Margins"),
        DisplayName("Low Margin"),
        Description("Low Margin")
        ]
        public int lowMargin
        {
            // Only subtracted from the available height in DrawFast; it never appears in a y
            // coordinate directly.
            set
            {
                fLowMargin = value;
                InvalidateEx();
            }
            get
            {
                return fLowMargin;
            }
        }

        /// <summary>
        /// Gets/Sets the right margin
        /// </summary>
        [
        Browsable(true),
        Category("Margins"),
        DisplayName("Right Margin"),
        Description("Right Margin")
        ]
        public int rightMargin
        {
            // Used by the Right layout as an inset from the right edge; the Center layout shifts
            // everything left by this amount.
            set
            {
                fRightMargin = value;
                InvalidateEx();
            }
            get
            {
                return fRightMargin;
            }
        }

        /// <summary>
        /// Gets/Sets the left margin
        /// </summary>
        [
        Browsable(true),
        Category("Margins"),
        DisplayName("Left Margin"),
        Description("Left Margin")
        ]
        public int leftMargin
        {
            // Used by the Left layout as an inset from the left edge; the Center layout shifts
            // everything right by this amount.
            set
            {
                fLeftMargin = value;
                InvalidateEx();
            }
            get
            {
                return fLeftMargin;
            }
        }
        /// <summary>
        /// Gets/Sets the Major Tick Labels
        /// </summary>
        [
        Browsable(true),
        Category("Tick Labels"),
        DisplayName("Major Tick - Labels"),
        Description("Major Tick Labels")
        ]
        public string [] tickLabels
        {
            set
            {
                fMajorTickLabels = value;
                InvalidateEx();
            }
            get
            {
                return fMajorTickLabels;
            }
        }

        /// <summary>
        /// Gets/Sets the label Offset for the Major Ticks
        /// </summary>
        [
        Browsable(true),
        Category("Tick Labels"),
        DisplayName("Major Tick - Label Offset"),
        Description("Major Tick Label Offset")
        ]
        public int labelOffset
        {
            set
            {
                fLabelOffset = value;
                InvalidateEx();
            }
            get
            {
                return fLabelOffset;
            }
        }


        /// <summary>
        /// Gets/Sets the vertical justification
        /// </summary>
        [
        Browsable(true),
        Category("Ticks"),
        DisplayName("Vertical Justification"),
        Description("Vertical Justification")
        ]
        public allignment Allignment
        {
            // DrawFast has one branch each for Left, Right and Center.
            set
            {
                fAllignment = value;
                InvalidateEx();
            }
            get
            {
                return fAllignment;
            }
        }

        /// <summary>
        /// Gets Sets the display Ticks flag
        /// </summary>
        [
        Browsable(true),
        Category("Ticks"),
        DisplayName("Display Ticks"),
        Description("Display the Ticks?")
        ]
        public bool displayTicks
        {
            set
            {
                fDisplayTicks = value;
                InvalidateEx();
            }
            get
            {
                return fDisplayTicks;
            }
        }


        [Browsable(true),
		Category("Tick Labels"),
        DisplayName("Display Labels"),
        Description("Display the Labels?")]
        public bool displayLabels
		{
			set
			{
				fDisplayLabels =value;
				InvalidateEx();
			}
			get
			{
				return fDisplayLabels;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)]
		public override double Version
		{
			// Both overrides return fixed values and are hidden from the designer and its
			// serialization.
			get
			{
				return 1.1;
			}
		}
		[Browsable(true),
		Category("\t\t\t\t\tAppearance"),
		DisplayName("Border Style"),
		Description("Border Style of the control")]
		new public BorderStyle BorderStyle
		{
			// Unlike the members after it, this re-declaration stays browsable; it only moves
			// BorderStyle into the tab-prefixed Appearance category.
			set
			{
				base.BorderStyle = value;
			}
			get
			{
				return base.BorderStyle;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)]
		public override string HappyClassName
		{
			get
			{
				return "CrownTickMarker";
			}
		}

        /// <summary>
        /// Each property from here to the end of the region re-declares an inherited member with
        /// new to set Browsable(false), hiding it from the property grid while get and set pass
        /// straight through to base.
        /// </summary>
        [Browsable(false),
        Category("Appearance")]
        new public bool UseWaitCursor
		{
			set
			{
				base.UseWaitCursor = value;
			}
			get
			{
				return base.UseWaitCursor;
			}
		}

		[Browsable(false),
        Category("Appearance")]
        new public bool SeeFocus
		{
			set{base.SeeFocus = value;}
			get{return base.SeeFocus;}
		}

		[Browsable(false),
        Category("Appearance")]
        new public Image BackgroundImage
		{
			set{base.BackgroundImage = value;}
			get{return base.BackgroundImage;}
		}

		[Browsable(false),
        Category("Appearance")]
        new public ImageInfoItem BackgroundImageInfo
		{
			set{base.BackgroundImageInfo = value;}
			get{return base.BackgroundImageInfo;}
		}


		[Browsable(false),
        Category("Appearance")]
        new public ImageLayout BackgroundImageLayout
		{
			set{base.BackgroundImageLayout = value;}
			get{return base.BackgroundImageLayout;}
		}

        [Browsable(false),
        Category("Appearance")]
        new public RightToLeft RightToLeft
		{
			set{base.RightToLeft = value;}
			get{return base.RightToLeft;}
		}

		[Browsable(false),
        Category("Accessibility")]
		new public String AccessibleDescription
		{
			set{base.AccessibleDescription = value;}
			get{return base.AccessibleDescription;}
		}

        [Browsable(false),
        Category("Accessibility")]
        new public String AccessibleName
		{
			set{base.AccessibleName = value;}
			get{return base.AccessibleName;}
		}

		[Browsable(false),
        Category("Accessibility")]
        new public AccessibleRole AccessibleRole
		{
			set{base.AccessibleRole = value;}
			get{return base.AccessibleRole;}
		}

		[Browsable(false),
        Category("Behavior")]
        new public int TabIndex
		{
			set{base.TabIndex = value;}
			get{return base.TabIndex;}
		}

		[Browsable(false),
        Category("Behavior")]
        new public bool AllowDrop
		{
			set{base.AllowDrop = value;}
			get{return base.AllowDrop;}
		}

		[Browsable(false),
        Category("Behavior")]
        new public AutoValidate AutoValidate
		{
			set{base.AutoValidate = value;}
			get{return base.AutoValidate;}
		}

		[Browsable(false),
        Category("Behavior")]
        new public ContextMenuStrip ContextMenuStrip
		{
			set{base.ContextMenuStrip = value;}
			get{return base.ContextMenuStrip;}
		}

		[Browsable(false),
        Category("Behavior")]
        new public bool Enabled
		{
			set{base.Enabled = value;}
			get{return base.Enabled;}
		}

		[Browsable(false),
        Category("Behavior")]
        new public ImeMode ImeMode
		{
			set{base.ImeMode = value;}
			get{return base.ImeMode;}
		}

		[Browsable(false),
        Category("Behavior")]
        new public bool Visible
		{
			set{base.Visible = value;}
			get{return base.Visible;}
		}

		[Browsable(false),
        Category("Data")]
        new public ControlBindingsCollection DataBindings	// Disallow DataBindings
		{
			// Getter only, so bindings are still reachable in code but absent from the designer.
			get{return base.DataBindings;}
		}

		[Browsable(false),
        Category("Data")]
        new public object Tag
		{
			set {base.Tag = value;}
			get {return base.Tag;}
		}

		[Browsable(false),
        Category("Focus")]
		new public bool CausesValidation
		{
			set
			{
				base.CausesValidation = value;
			}
			get
			{
				return base.CausesValidation;
			}
		}
		
		[Browsable(false),
        Category("Layout")]
        new public AnchorStyles Anchor
		{
			set{base.Anchor = value;}
			get{return base.Anchor;}
		}


		[Browsable(false),
        Category("Layout")]
        new public bool AutoScroll
		{
			set{base.AutoScroll = value;}
			get{return base.AutoScroll;}
		}

		[Browsable(false),
        Category("Layout")]
        new public Size AutoScrollMargin
		{
			set{base.AutoScrollMargin = value;}
			get{return base.AutoScrollMargin;}
		}

        
		[Browsable(false),
        Category("Layout")]
        new public Size AutoScrollMinSize
		{
			set{base.AutoScrollMinSize = value;}
			get{return base.AutoScrollMinSize;}
		}

		[Browsable(false),
        Category("Layout")]
        new public bool AutoSize
		{
			set{base.AutoSize = value;}
			get{return base.AutoSize;}
		}

		[Browsable(false),
        Category("Layout")]
        new public AutoSizeMode AutoSizeMode
		{
			set{base.AutoSizeMode = value;}
			get{return base.AutoSizeMode;}
		}

		[Browsable(false),
        Category("Layout")]
        new public DockStyle Dock
		{
			set{base.Dock = value;}
			get{return base.Dock;}
		}

		[Browsable(false),
        Category("Layout")]
        new public Padding Margin
		{
			set{base.Margin = value;}
			get{return base.Margin;}
		}

		[Browsable(false),
        Category("Layout")]
        new public Size MaximumSize
		{
			set{base.MaximumSize = value;}
			get{return base.MaximumSize;}
		}

		[Browsable(false),
        Category("Layout")]
        new public Size MinimumSize
		{
			set{base.MinimumSize = value;}
			get{return base.MinimumSize;}
		}

		[Browsable(false),
        Category("Layout")]
        new public Padding Padding
		{
			set{base.Padding = value;}
			get{return base.Padding;}
		}

		[Browsable(false),
        Category("Misc")]
        new public ArrayList FactoryHiddenProperties
		{
			get{return base.FactoryHiddenProperties;}
		}

		[Browsable(false),
        Category("Misc")]
        new public string Grouping
		{
			set{base.Grouping = value;}
			get{return base.Grouping;}
		}

		[Browsable(false),
        Category("Misc")]
        new public ArrayList HiddenProperties
		{
			get{return base.HiddenProperties;}
		}
		#endregion


		public override void Draw(Graphics g)
		{
			// Builds the frame offscreen and copies it in one call. The 32bpp premultiplied ARGB
			// format keeps transparency through the compose and is a fast format for GDI+ to blit.
			UndoExTransparentStyle();
			Bitmap bmp = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
			
			Graphics drawcan  = Graphics.FromImage(bmp);
			
			// The background must be painted before DrawFast so the ticks and labels land on top
			// of it.
			DrawBackground(bmp, drawcan);
			
			DrawFast(drawcan);
			g.DrawImageUnscaled(bmp, 0, 0, Width, Height);

			// The Graphics is disposed before the Bitmap it draws into.
			drawcan.Dispose();
			bmp.Dispose();
		}

		/// <summary>
		/// Paints the whole scale onto dc, and can be called without the offscreen bitmap that Draw
		/// uses. Outside design mode it first paints its own background, then lays out ticks from
		/// the current client size.
		/// </summary>
		public void DrawFast(Graphics dc)
		{
			int center;
			int i;
			int j;

			PointF p0;
			PointF p1;
			PointF p2;
			PointF p3;
			
			if (!this.DesignMode)
				DrawFastBackground(dc);


			// Horizontal midpoint, used only by the Center layout. Integer division means a
			// 33-pixel width gives 16.
			center = ClientRectangle.Width / 2;
			Pen MajorTickPen = new Pen(fMajorTickColor, fTickThickness);
			Pen MinorTickPen = new Pen(fMinorTickColor, fTickThickness);
			
			Pen BackGroundPen = new Pen(this.BackColor, 1);
			
			SolidBrush BackGroundBrush = new SolidBrush(this.BackColor);
			SolidBrush ForeColorBrush = new SolidBrush(ForeColor);

			

			// Vertical space for the scale, for example a 136-pixel client height with no margins
			// gives 136.
			fMaxHeight = ClientRectangle.Height - fHighMargin - fLowMargin;
			// Avoids dividing by zero when no major ticks are wanted.
			if (fMajorTickCount == 0)
			{
				fMajorTickInterval = 0;
			}
			else
			{
				fMajorTickInterval = fMaxHeight/fMajorTickCount;
				// Widens the plain interval by one count-th and narrows it by FontHeight/count.
				// With a height of 136, count 5 and FontHeight 13: 136/5 = 27, then 27 + 5 - 2 =
				// 30. All of this is integer division.
				fMajorTickInterval = fMajorTickInterval + (fMajorTickInterval/fMajorTickCount) - FontHeight/fMajorTickCount;
			}
			// Splits a major interval into minorCount + 1 steps; with the example's 30 and two
			// minor ticks, the step is 10.
			fMinorTickInterval = fMajorTickInterval/(fMinorTickCount + 1);
			
			
			if (fAllignment == allignment.Left)
			{
				for (j = 0; j < fMajorTickCount; j++)
				{
					// Tick lines sit FontHeight/2 below the label's top, near the middle of the
					// text line. With the example values, majors fall at y = 6, 36, 66, 96 and
					// 126, and labels start at y = 0, 30, 60 and so on.
					PointF pTickStart  = new PointF(ClientRectangle.Left + fLeftMargin, fMajorTickInterval * j + fHighMargin + FontHeight/2);
					PointF pTickEnd    = new PointF(ClientRectangle.Left + fLeftMargin + fMajorTickLength, fMajorTickInterval * j + fHighMargin + FontHeight/2);
					// With ticks shown, the label starts labelOffset pixels past the right end of
					// the major tick; without ticks it starts right at the left margin.
					PointF pLabelPoint = new PointF(ClientRectangle.Left + fLeftMargin + fMajorTickLength + fLabelOffset, fMajorTickInterval * j + fHighMargin);
					PointF pLabelPointNoTicks = new PointF(ClientRectangle.Left + fLeftMargin, fMajorTickInterval * j + fHighMargin);

					if (fDisplayTicks) dc.DrawLine(MajorTickPen, pTickStart, pTickEnd);

					// The length check lets the label array be shorter than the tick count without
					// indexing past its end.
					if (fMajorTickLabels != null && fMajorTickLabels.Length > j)
					{
						if (fDisplayLabels && fDisplayTicks) dc.DrawString(fMajorTickLabels[j], Font, ForeColorBrush, pLabelPoint, new StringFormat());
						
						// adjust for leftMargin 
						if (!fDisplayTicks && fDisplayLabels) dc.DrawString(fMajorTickLabels[j], Font, ForeColorBrush, pLabelPointNoTicks, new StringFormat());
					}
					if (fMinorTickCount > 0)
					{
						for (i = 1; i < fMinorTickCount + 1; i++)
						{
							// Minor ticks are drawn only below majors 0 to count - 2, so nothing
							// trails below the last major. In the example, j = 0 gives minor ticks
							// at y = 16 and 26.
							if (j < fMajorTickCount - 1 && fDisplayTicks)
							{
								p0    = new PointF(ClientRectangle.Left + fLeftMargin, fMinorTickInterval * i + (fMajorTickInterval * j + fHighMargin) + FontHeight/2);
								p1 = new PointF(ClientRectangle.Left + fLeftMargin + fMinorTickLength, fMinorTickInterval * i + (fMajorTickInterval * j + fHighMargin) + FontHeight/2);
								dc.DrawLine(MinorTickPen, p0, p1);
							}
						}
					}
				}
			}
			if (fAllignment == allignment.Right)
			{
				for (j = 0; j < fMajorTickCount; j++)
				{
					if (fMajorTickLabels != null && fMajorTickLabels.Length > j)
					{
						// Measured against the control width so the string is laid out as it will
						// be drawn. If there is no label for j, the previous width stays in the
						// field.
						fMeasureString =  dc.MeasureString(fMajorTickLabels[j], Font, Width, new StringFormat());	
							
					}
					fStringWidth = fMeasureString.Width;
					// adjust for rightMargin
					PointF pTickStart  = new PointF(ClientRectangle.Right - fRightMargin, fMajorTickInterval * j + fHighMargin + FontHeight/2);
					PointF pTickEnd    = new PointF(ClientRectangle.Right - fRightMargin - fMajorTickLength, fMajorTickInterval * j + fHighMargin + FontHeight/2);
					// Subtracting the measured width right-aligns the text so it ends labelOffset
					// pixels before the inner end of the major tick.
					PointF pLabelPoint = new PointF(ClientRectangle.Right - fRightMargin - fMajorTickLength - fLabelOffset - (fStringWidth), fMajorTickInterval * j + fHighMargin);
					PointF pLabelPointNoTicks = new PointF(ClientRectangle.Right - fRightMargin - (fStringWidth), fMajorTickInterval * j + fHighMargin);

					if (fDisplayTicks) dc.DrawLine(MajorTickPen, pTickStart, pTickEnd);

					if (fMajorTickLabels != null && fMajorTickLabels.Length > j)
					{
						if (fDisplayLabels && fDisplayTicks) dc.DrawString(fMajorTickLabels[j], Font, ForeColorBrush, pLabelPoint, new StringFormat());
						
						if (fDisplayLabels && !fDisplayTicks) dc.DrawString(fMajorTickLabels[j], Font, ForeColorBrush, pLabelPointNoTicks, new StringFormat());
					}
					if (fMinorTickCount > 0)
					{
						for (i = 1; i < fMinorTickCount + 1; i++)
						{
							if (j < fMajorTickCount - 1 && fDisplayTicks)
							{
								p0    = new PointF(ClientRectangle.Right - fRightMargin, fMinorTickInterval * i + (fMajorTickInterval * j + fHighMargin) + FontHeight/2);
								p1 = new PointF(ClientRectangle.Right - fRightMargin - fMinorTickLength, fMinorTickInterval * i + (fMajorTickInterval * j + fHighMargin) + FontHeight/2);
								dc.DrawLine(MinorTickPen, p0, p1);
							}
						}
					}
				}
			}
			if (fAllignment == allignment.Center)
			{
				// The widest label sets one shared gap for every tick row, so all tick segments
				// line up in columns whatever each row's text width is.
				float maxWidth    = 0;
				float stringWidth = 0;
				float measureWidth = 0;
				if (fMajorTickLabels != null)
				{
					// Measures every label in the array, including any beyond the tick count, so
					// extra labels can still widen the gap.
					for (i = 0; i < fMajorTickLabels.Length; i++)
					{
						if (fMajorTickLabels.Length > i)
						{
							measureWidth = dc.MeasureString(fMajorTickLabels[i], Font, Width, new StringFormat()).Width;
							if (measureWidth > maxWidth)
							{
								maxWidth    = measureWidth;
							}
						}
					}
				}
				if (fMajorTickCount > 0)
				{
					for (j = 0; j < fMajorTickCount; j++)
					{
						SolidBrush textDrawBrush = new SolidBrush(this.ForeColor);
						if (fDisplayLabels && fMajorTickLabels != null && fMajorTickLabels.Length > j)
						{
							stringWidth = dc.MeasureString(fMajorTickLabels[j], Font, Width, new StringFormat()).Width;
							// Centres each label on the shifted midpoint by its own width. The two
							// FontHeight/2 terms cancel, so the top is interval*j + highMargin, as
							// in the other layouts.
							RectangleF stringRectangle = new RectangleF(center + fLeftMargin - fRightMargin - (stringWidth / 2f), fMajorTickInterval * j + fHighMargin - FontHeight/2 + FontHeight/2, maxWidth, (float)FontHeight);
							dc.DrawString(fMajorTickLabels[j], Font, textDrawBrush, stringRectangle, new StringFormat());
						}

						// draw the major ticks
						if (fDisplayTicks)
						{
							// Each major tick is two half-length segments flanking the label gap.
							// With center 16, maxWidth 10, length 10 and offset 0, the segments
							// run from x = 6 to 11 and from 21 to 26.
							p0 = new PointF(center + fLeftMargin - fRightMargin - (fMajorTickLength / 2) - maxWidth / 2 - fCenterOffsetMajor, fMajorTickInterval * j + fHighMargin + FontHeight/2);
							p1 = new PointF(center + fLeftMargin - fRightMargin - maxWidth / 2 - fCenterOffsetMajor, fMajorTickInterval * j + fHighMargin + FontHeight/2);
							p2 = new PointF(center + fLeftMargin - fRightMargin + maxWidth / 2 + fCenterOffsetMajor, fMajorTickInterval * j + fHighMargin + FontHeight/2);
							p3 = new PointF(center + fLeftMargin - fRightMargin + (fMajorTickLength / 2) + maxWidth / 2 + fCenterOffsetMajor, fMajorTickInterval * j + fHighMargin + FontHeight/2);
							dc.DrawLine(MajorTickPen, p0, p1);
							dc.DrawLine(MajorTickPen, p2, p3);
						}
						if (fMinorTickCount > 0)
						{
							
							for (i = 1; i < fMinorTickCount + 1; i++)
							{
								// Split and unsplit minors share the row rule (below every major
								// except the last) and differ only in whether maxWidth/2 widens
								// the gap.
								if (j < fMajorTickCount - 1 && fDisplayTicks && fMinorSplit)
								{
									p0    = new PointF(center + fLeftMargin - fRightMargin - (fMinorTickLength / 2) - maxWidth / 2 - fCenterOffsetMinor, fMinorTickInterval * i + (fMajorTickInterval * j + fHighMargin + FontHeight/2));
									p1 = new PointF(center + fLeftMargin - fRightMargin - maxWidth / 2 - fCenterOffsetMinor, fMinorTickInterval * i + (fMajorTickInterval * j + fHighMargin + FontHeight/2));

									p2    = new PointF(center + fLeftMargin - fRightMargin + maxWidth / 2 + fCenterOffsetMinor, fMinorTickInterval * i + (fMajorTickInterval * j + fHighMargin + FontHeight/2));
									p3 = new PointF(center + fLeftMargin - fRightMargin + (fMinorTickLength / 2) + maxWidth / 2 + fCenterOffsetMinor, fMinorTickInterval * i + (fMajorTickInterval * j + fHighMargin + FontHeight/2));

									dc.DrawLine(MinorTickPen, p0, p1);
									dc.DrawLine(MinorTickPen, p2, p3);
								}
								else if (j < fMajorTickCount - 1 && fDisplayTicks)
								{
									// Without the split, the segments hug the centre. With center
									// 16, length 5 and offset 0, they run from 14 to 16 and from
									// 16 to 18 (5/2 is 2 in integer math).
									p0    = new PointF(center + fLeftMargin - fRightMargin - (fMinorTickLength / 2) - fCenterOffsetMinor, fMinorTickInterval * i + (fMajorTickInterval * j + fHighMargin + FontHeight/2));
									p1 = new PointF(center + fLeftMargin - fRightMargin - fCenterOffsetMinor, fMinorTickInterval * i + (fMajorTickInterval * j + fHighMargin + FontHeight/2));

									p2    = new PointF(center + fLeftMargin - fRightMargin + fCenterOffsetMinor, fMinorTickInterval * i + (fMajorTickInterval * j + fHighMargin + FontHeight/2));
									p3 = new PointF(center + fLeftMargin - fRightMargin + (fMinorTickLength / 2) + fCenterOffsetMinor, fMinorTickInterval * i + (fMajorTickInterval * j + fHighMargin + FontHeight/2));

									dc.DrawLine(MinorTickPen, p0, p1);
									dc.DrawLine(MinorTickPen, p2, p3);
								}
							}
						}
					}
				}
			}
		}

		
		protected override void OnPaint(PaintEventArgs e)
		{
			// Every paint goes through the offscreen Draw path rather than calling DrawFast
			// directly.
			Draw(e.Graphics);
		}

		/// <summary>
		/// Requests a repaint through InvalidateEx each time the control is moved.
		/// </summary>
		protected override void OnMove(EventArgs e)
		{
			InvalidateEx();
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			// Draws immediately with a Graphics from CreateGraphics instead of waiting for a paint
			// message; the Graphics is disposed right after.
			Graphics dc = CreateGraphics();
			Draw(dc);
			dc.Dispose();
		}

		private void OnSizeChanged(object sender, ControlEventHandler e)
		{
			// Same immediate redraw as the mouse handler, using a temporary Graphics disposed
			// after use.
			Graphics dc = CreateGraphics();
			Draw(dc);
			dc.Dispose();
		}

		/// <summary>
		/// Write Properties to Serial Stream
		/// </summary>
		/// <param name="h"></param>
		public override void WriteProperties(Hashtable h)
		{
			string tempStr;
			int strCount;
			
			// Base properties are written first and the key names below must match those in
			// ReadProperties. Hashtable.Add throws if a key is already present.
			base.WriteProperties (h);
			
			h.Add("MajorTickCount", fMajorTickCount.ToString());
			h.Add("MinorTickCount", fMinorTickCount.ToString());
			h.Add("MajorTickColor", Utilities.Safe.FromColor(fMajorTickColor));
			h.Add("MinorTickColor", Utilities.Safe.FromColor(fMinorTickColor));
			h.Add("TickThickness", fTickThickness.ToString());
			h.Add("MinorTickLength", fMinorTickLength.ToString());
			h.Add("MajorTickLength", fMajorTickLength.ToString());
			h.Add("MinorSplitCenter", fMinorSplit.ToString());

			h.Add("centerOffsetMajor", fCenterOffsetMajor.ToString());
			h.Add("centerOffsetMinor", fCenterOffsetMinor.ToString());
			h.Add("highMargin", fHighMargin.ToString());
			h.Add("lowMargin", fLowMargin.ToString());
			h.Add("rightMargin", fRightMargin.ToString());
			h.Add("leftMargin", fLeftMargin.ToString());
			h.Add("labelOffset", fLabelOffset.ToString());
			h.Add("Allignment", fAllignment.ToString());
			h.Add("displayTicks", fDisplayTicks.ToString());
			h.Add("displayLabels", fDisplayLabels.ToString());

			h.Add("Cursor", Utilities.Safe.FromCursor(Cursor));

			h.Add("BorderStyle", BorderStyle.ToString());
			// A null label array is saved as a count of 0 with no label entries.
			strCount = fMajorTickLabels != null ? fMajorTickLabels.Length : 0;

			// add strings
			for (int i = 0; i < strCount; i++)
			{
				// Labels are flattened into numbered keys, so {"0", "50", "100"} becomes
				// tickLabels-0, tickLabels-1 and tickLabels-2 with stringCount "3".
				tempStr = "tickLabels-"+i.ToString();
				h.Add(tempStr, fMajorTickLabels[i].ToString());
			}
			h.Add("stringCount", strCount.ToString());
		}

        /// <summary>
        /// Read Properties from Serial Stream
        /// </summary>
        /// <param name="h"></param>
		public override void ReadProperties(Hashtable h)
		{
			int strCount;
			int i;
			string tempStr;
			
			// Fields are assigned directly rather than through the properties, so reading triggers
			// no InvalidateEx for each value.
			base.ReadProperties (h);

			fMajorTickCount = Utilities.Safe.ToInt(h["MajorTickCount"]);
			fMinorTickCount = Utilities.Safe.ToInt(h["MinorTickCount"]);
            fMajorTickColor = Utilities.Safe.ToColor(h["MajorTickColor"]);
			fMinorTickColor = Utilities.Safe.ToColor(h["MinorTickColor"]);
			fTickThickness = Utilities.Safe.ToInt(h["TickThickness"]);
			fMinorTickLength = Utilities.Safe.ToInt(h["MinorTickLength"]);
			fMajorTickLength = Utilities.Safe.ToInt(h["MajorTickLength"]);
			fMinorSplit = Utilities.Safe.ToBool(h["MinorSplitCenter"]);
			
			fCenterOffsetMajor =  Utilities.Safe.ToInt(h["centerOffsetMajor"]);
			fCenterOffsetMinor = Utilities.Safe.ToInt(h["centerOffsetMinor"]);
			fHighMargin = Utilities.Safe.ToInt(h["highMargin"]);
			fLowMargin = Utilities.Safe.ToInt(h["lowMargin"]);
			fRightMargin = Utilities.Safe.ToInt(h["rightMargin"]);
			fLeftMargin =  Utilities.Safe.ToInt(h["leftMargin"]);
			fLabelOffset =  Utilities.Safe.ToInt(h["labelOffset"]);
			fAllignment = (allignment) Utilities.Safe.ToEnum(typeof(allignment), h["Allignment"]);
			fDisplayTicks =  Utilities.Safe.ToBool(h["displayTicks"]);
			fDisplayLabels = Utilities.Safe.ToBool(h["displayLabels"]);

			// Unlike the tick settings, BorderStyle and Cursor go through their property setters.
			this.BorderStyle  = (BorderStyle) Utilities.Safe.ToEnum(typeof(BorderStyle), h["BorderStyle"]);
			this.Cursor = Utilities.Safe.ToCursor(h["Cursor"], this.Cursor);
			strCount = Utilities.Safe.ToInt(h["stringCount"]);
			// A stored count of 0 leaves the existing label array as it was instead of clearing
			// it.
			if (strCount != 0)
			{
				// A new array sized from stringCount is filled from keys tickLabels-0 to
				// tickLabels-(count - 1), the numbering WriteProperties uses.
				fMajorTickLabels = new string[strCount];
				for (i = 0; i < strCount; i++)
				{
					tempStr = "tickLabels-"+i.ToString();
					fMajorTickLabels[i] = Utilities.Safe.ToString(h[tempStr]);
				}
			}
		}
	}
}
