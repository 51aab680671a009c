/*
 * Maps input gain (dB) linearly to x and output gain (dB) linearly to y over the graph area,
 * inside margins that telveroGraphBase supplies. Changing any of the four range properties
 * rebuilds the cached background bitmap (grid and tick labels) and repaints. Draw composes the
 * view off-screen and copies it out in one step. DrawFast reuses the cached background and lays
 * each visible curve's bitmap over it, so curves must draw themselves in graph-area coordinates.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// A dynamics graph: input gain (dB) across the graph area, output gain (dB) up it, both
	/// linear. The dynamics curves (limiter, compressor, gate, AGC) draw their transfer lines on it.
	/// </summary>
	public class telveroDynGraph : telveroGraphBase
	{
		/// <summary>
		/// Both axes default to the same span of -60 to 20 dB, so the unity line (output equals
		/// input) runs from corner to corner.
		/// </summary>
		private float _MinInGain = -60;
		private float _MaxInGain = 20;
		private float _MinOutGain = -60;
		private float _MaxOutGain = 20;

		[Category( "Appearance" ), Description( "The input gain (dB) at the left edge of the graph area." )]
		public float MinInGain
		{
			get { return _MinInGain; }
			// The background must be rebuilt here, since tick positions depend on the range;
			// InvalidateEx alone would repaint the old grid.
			set { _MinInGain = value; DrawTicksAndGrid(); InvalidateEx(); }
		}

		[Category( "Appearance" ), Description( "The input gain (dB) at the right edge of the graph area." )]
		public float MaxInGain
		{
			get { return _MaxInGain; }
			set { _MaxInGain = value; DrawTicksAndGrid(); InvalidateEx(); }
		}

		[Category( "Appearance" ), Description( "The output gain (dB) at the bottom of the graph area." )]
		public float MinOutGain
		{
			get { return _MinOutGain; }
			set { _MinOutGain = value; DrawTicksAndGrid(); InvalidateEx(); }
		}

		[Category( "Appearance" ), Description( "The output gain (dB) at the top of the graph area." )]
		public float MaxOutGain
		{
			get { return _MaxOutGain; }
			set { _MaxOutGain = value; DrawTicksAndGrid(); InvalidateEx(); }
		}

		public float ConvertGainToX( float inGain )
		{
			// Gains outside the range are not held at the edges, so x can fall outside
			// 0..GraphWidth. With GraphWidth 400 and the default range, -20 dB gives 400 * 40 / 80
			// = 200.
			return GraphWidth * ( inGain - _MinInGain ) / ( _MaxInGain - _MinInGain );
		}

		public float ConvertXToGain( float x )
		{
			return _MinInGain + x * ( _MaxInGain - _MinInGain ) / GraphWidth;
		}

		public float ConvertGainToY( float outGain )
		{
			// y grows downward from the top edge, so higher gains sit higher. With GraphHeight
			// 160, 0 dB gives 160 * 20 / 80 = 40.
			return GraphHeight * ( _MaxOutGain - outGain ) / ( _MaxOutGain - _MinOutGain );
		}

		public float ConvertYToGain( float y )
		{
			return _MaxOutGain - y * ( _MaxOutGain - _MinOutGain ) / GraphHeight;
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
			// The background can still be null afterward, because DrawTicksAndGrid returns early
			// when the control or graph area is too small.
			if ( _Background == null ) DrawTicksAndGrid();
			if ( _Background != null ) gr.DrawImageUnscaled( _Background, 0, 0 );
			foreach ( CurveContainer c in _Curves )
			{
				if ( !c.Curve.CurveVisible ) continue;
				Bitmap b = c.Curve.GetBitmap();
				if ( b != null ) gr.DrawImageUnscaled( b, _MarginWidth, _MarginHeight );
			}
		}

		/// <summary>
		/// Draws the grid and the tick labels (values in dB: horizontal ticks on the input axis,
		/// vertical ones on the output axis) into the background bitmap.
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
				// Tick labels are parsed as values; a label that does not parse is placed at 0 dB.
				float x = _MarginWidth + ConvertGainToX( telveroGraph.ParseTick( s ) );
				g.DrawLine( grid, x, _MarginHeight, x, _MarginHeight + GraphHeight );
				SizeF size = MeasureString( g, s, _TickFont );
				g.DrawString( s, _TickFont, tick, x - size.Width / 2, _MarginHeight + GraphHeight + 1 );
			}
			foreach ( string s in _VerticalTicks )
			{
				float y = _MarginHeight + ConvertGainToY( telveroGraph.ParseTick( s ) );
				g.DrawLine( grid, _MarginWidth, y, _MarginWidth + GraphWidth, y );
				SizeF size = MeasureString( g, s, _TickFont );
				g.DrawString( s, _TickFont, tick, _MarginWidth - size.Width - 1, y - size.Height / 2 );
			}
			g.DrawRectangle( grid, _MarginWidth, _MarginHeight, GraphWidth, GraphHeight );
			g.Dispose();
		}
	}
}
