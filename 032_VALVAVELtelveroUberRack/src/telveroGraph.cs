using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

using VALVAVEL.telvero.UberRack.Editors;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// A frequency-response graph: frequency on a log scale across the graph area, gain in dB
	/// up it. The curves draw themselves into bitmaps of the graph area's size, which are laid
	/// over the grid; with DrawSumCurve the sum of the other curves is drawn on top.
	/// </summary>
	public class telveroGraph : telveroGraphBase
	{
		private float _MinFrequency = 20;
		private float _MaxFrequency = 20000;
		private float _MinGain = -15;
		private float _MaxGain = 15;
		private bool _ShowGrid = true;
		private Color _CenterLineColor = Color.Gray;
		private bool _DrawSumCurve;
		private telveroSumCurve _SumCurve = new telveroSumCurve( 0, Color.White, 1.0F, SumCurveType.Cascade, SumFillType.None, false );

		public telveroGraph()
		{
			_SumCurve.Graph = this;
		}

		[Category( "Appearance" ), Description( "The frequency at the left edge of the graph area." )]
		public float MinFrequency
		{
			get { return _MinFrequency; }
			set { _MinFrequency = value; DrawTicksAndGrid(); InvalidateEx(); }
		}

		[Category( "Appearance" ), Description( "The frequency at the right edge of the graph area." )]
		public float MaxFrequency
		{
			get { return _MaxFrequency; }
			set { _MaxFrequency = value; DrawTicksAndGrid(); InvalidateEx(); }
		}

		[Category( "Appearance" ), Description( "The gain (dB) at the bottom of the graph area." )]
		public float MinGain
		{
			get { return _MinGain; }
			set { _MinGain = value; DrawTicksAndGrid(); InvalidateEx(); }
		}

		[Category( "Appearance" ), Description( "The gain (dB) at the top of the graph area." )]
		public float MaxGain
		{
			get { return _MaxGain; }
			set { _MaxGain = value; DrawTicksAndGrid(); InvalidateEx(); }
		}

		[Category( "Appearance" ), Description( "Draws grid lines at the tick positions." )]
		public bool ShowGrid
		{
			get { return _ShowGrid; }
			set { _ShowGrid = value; DrawTicksAndGrid(); InvalidateEx(); }
		}

		[Category( "Appearance" ), Description( "The colour of the 0 dB line." )]
		public Color CenterLineColor
		{
			get { return _CenterLineColor; }
			set { _CenterLineColor = value; DrawTicksAndGrid(); InvalidateEx(); }
		}

		[Category( "Appearance" ), Description( "Draws the sum of the graph's curves." )]
		public bool DrawSumCurve
		{
			get { return _DrawSumCurve; }
			set { _DrawSumCurve = value; InvalidateEx(); }
		}

		[Category( "Appearance" ), Description( "How the curves are summed." )]
		public SumCurveType SumType
		{
			get { return _SumCurve.SumType; }
			set { _SumCurve.SumType = value; }
		}

		[Category( "Appearance" ), Description( "The line thickness of the sum curve." )]
		public float SumCurveThickness
		{
			get { return _SumCurve.Thickness; }
			set { _SumCurve.Thickness = value; }
		}

		/// <summary>The x (in the graph area) of a frequency; frequencies are spaced logarithmically.</summary>
		public float ConvertFreqToX( float frequency )
		{
			if ( frequency <= 0 ) return 0;
			return (float)( GraphWidth * Math.Log( frequency / _MinFrequency ) / Math.Log( _MaxFrequency / _MinFrequency ) );
		}

		public float ConvertXToFreq( float x )
		{
			return (float)( _MinFrequency * Math.Pow( _MaxFrequency / _MinFrequency, x / GraphWidth ) );
		}

		/// <summary>The y (in the graph area) of a gain in dB; gains outside the range are held at the edges.</summary>
		public float ConvertGainToY( float gainDB )
		{
			if ( float.IsNaN( gainDB ) || gainDB < _MinGain ) gainDB = _MinGain;
			if ( gainDB > _MaxGain ) gainDB = _MaxGain;
			return GraphHeight * ( _MaxGain - gainDB ) / ( _MaxGain - _MinGain );
		}

		public float ConvertYToGain( float y )
		{
			return _MaxGain - y * ( _MaxGain - _MinGain ) / GraphHeight;
		}

		public override void Draw( Graphics gr )
		{
			if ( Width < 1 || Height < 1 ) return;
			Bitmap bmp = new Bitmap( Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb );
			Graphics g = Graphics.FromImage( bmp );
			DrawBackground( bmp, g );
			DrawFast( g );
			gr.DrawImageUnscaled( bmp, 0, 0, Width, Height );
			g.Dispose();
			bmp.Dispose();
		}

		public override void DrawFast( Graphics gr )
		{
			if ( _Background == null ) DrawTicksAndGrid();
			if ( _Background != null ) gr.DrawImageUnscaled( _Background, 0, 0 );
			ArrayList summed = new ArrayList();
			foreach ( CurveContainer c in _Curves )
			{
				if ( !c.Curve.CurveVisible ) continue;
				Bitmap b = c.Curve.GetBitmap();
				if ( b != null ) gr.DrawImageUnscaled( b, _MarginWidth, _MarginHeight );
				if ( c.Type != CurveType.Sum ) summed.Add( c );
			}
			if ( _DrawSumCurve && summed.Count > 0 )
			{
				_SumCurve.Curves = summed;
				gr.DrawImageUnscaled( _SumCurve.GetBitmap(), _MarginWidth, _MarginHeight );
			}
		}

		/// <summary>
		/// Draws the grid, the 0 dB line and the tick labels into the background bitmap. The tick
		/// labels are values ("1.25k" is 1250 Hz) and sit where those values fall on the axes.
		/// </summary>
		protected override void DrawTicksAndGrid()
		{
			if ( Width < 1 || Height < 1 || GraphWidth < 1 || GraphHeight < 1 ) return;
			if ( _Background != null ) _Background.Dispose();
			_Background = new Bitmap( Width, Height );
			Graphics g = Graphics.FromImage( _Background );
			Pen grid = new Pen( _GridColor );
			Brush tick = new SolidBrush( _TickColor );
			foreach ( string s in _HorizontalTicks )
			{
				float x = _MarginWidth + ConvertFreqToX( ParseTick( s ) );
				if ( _ShowGrid ) g.DrawLine( grid, x, _MarginHeight, x, _MarginHeight + GraphHeight );
				SizeF size = MeasureString( g, s, _TickFont );
				g.DrawString( s, _TickFont, tick, x - size.Width / 2, _MarginHeight + GraphHeight + 1 );
			}
			foreach ( string s in _VerticalTicks )
			{
				float y = _MarginHeight + ConvertGainToY( ParseTick( s ) );
				if ( _ShowGrid ) g.DrawLine( grid, _MarginWidth, y, _MarginWidth + GraphWidth, y );
				SizeF size = MeasureString( g, s, _TickFont );
				g.DrawString( s, _TickFont, tick, _MarginWidth - size.Width - 1, y - size.Height / 2 );
			}
			if ( _MinGain < 0 && _MaxGain > 0 )
			{
				float zero = _MarginHeight + ConvertGainToY( 0 );
				g.DrawLine( new Pen( _CenterLineColor ), _MarginWidth, zero, _MarginWidth + GraphWidth, zero );
			}
			g.DrawRectangle( grid, _MarginWidth, _MarginHeight, GraphWidth, GraphHeight );
			g.Dispose();
		}

		/// <summary>A tick label's value: a number with an optional k (thousands) suffix; 0 when it is none.</summary>
		internal static float ParseTick( string s )
		{
			float mult = 1;
			s = s.Trim();
			if ( s.EndsWith( "k" ) || s.EndsWith( "K" ) )
			{
				mult = 1000;
				s = s.Substring( 0, s.Length - 1 );
			}
			float v;
			return float.TryParse( s, NumberStyles.Float, CultureInfo.InvariantCulture, out v ) ? v * mult : 0;
		}
	}
}
