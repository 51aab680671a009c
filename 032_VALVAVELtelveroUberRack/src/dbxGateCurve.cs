using VALVAVEL.Primrose6c;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using Foundation;
using Networking;
using Utilities;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// A gate gain curve.
	/// This curve lets the user set the gate's threshold, ratio and maximum
	/// attenuation by dragging its control points.
	/// </summary>
	[Serializable()]
	public class dbxGateCurve : dbxGraphCurve
	{
		#region Data

		private bool			_Active;
		private float			_Threshold;

		// Related to IP
		public const ushort ACTIVE_INDEX = 0;
		public const ushort THRESH_INDEX = 1;
		public const ushort RATIO_INDEX = 2;
		public const ushort MAXATTEN_INDEX = 3;

		// Internal

		[NonSerialized()]
		private float _ThreshX;
		[NonSerialized()]
		private float _ThreshY;

		private float _RatioDenom = 1f;
		private float _MaxAttenuation = 20f;

		[NonSerialized()]
		private float _RatioX;
		[NonSerialized()]
		private float _RatioY;

		[NonSerialized()]
		private bool _ThreshDragMode;
		[NonSerialized()]
		private bool _RatioDragMode;

		private Color _ThreshColor = Color.FromArgb(0x00, 0xff, 0x00);
		private Color _RatioColor = Color.FromArgb(0xff, 0x00, 0x0);
		private Color _MaxAttenColor = Color.FromArgb(0xff, 0x00, 0x00);

		[NonSerialized()]
		private Bitmap _CurveBitmap = new Bitmap(1, 1);

		#endregion
		#region Properties

		/// <summary> This is the type of curve.  Used for serialization to
		/// determine which class to instantiate </summary>
		public override dbxGraphCurve.CurveType Type
		{
			get { return dbxGraphCurve.CurveType.Gate; }
		}

		/// <summary> Whether or not the Gate is active </summary>
		[ CategoryAttribute( "Data" ),
		  DescriptionAttribute( "Whether or not the Gate is active." ) ]
		public bool Active
		{
			get
			{
				return _Active;
			}
			set
			{
				if (IsAttached == true)
				{
					foreach (StateVariable sv in GetSVs(ACTIVE_INDEX))
						{
							sv.UnitValue = value ? 1 : 0;
							// Taken from the state variable after writing, so the local flag
							// mirrors the device value rather than the requested one.
							_Active = (sv.UnitValue == 1);
							sv.FireChangeNotification( this, eSvChangeType.SVDATA );
						}
				}
				else
					_Active = value;
				if (Graph != null)
					Graph.InvalidateEx();
			}
		}

		/// <summary> The Gate curve's threshold </summary>
		[ CategoryAttribute( "Data" ),
		  DescriptionAttribute( "The Gate curve's threshold in dB." ) ]
		public float Threshold
		{
			get
			{
				return _Threshold;
			}
			set
			{
				if (IsAttached == true)
				{
					foreach (StateVariable sv in GetSVs(THRESH_INDEX))
					{
						sv.UnitValue = value;
						// Read back so the local threshold follows the value the state variable
						// kept.
						_Threshold = (float)sv.UnitValue;
						sv.FireChangeNotification( this, eSvChangeType.SVDATA );
					}
				}
				else
					_Threshold = value;
				if (Graph != null)
					Graph.InvalidateEx();
			}
		}

		/// <summary> The Gate curve's ratio denominator </summary>
		[ CategoryAttribute( "Data" ),
		  DescriptionAttribute( "The Gate curve's ratio denominator." ) ]
		public float RatioDenom
		{
			get
			{
				return _RatioDenom;
			}
			set
			{
				if (IsAttached == true)
				{
					foreach (StateVariable sv in GetSVs(RATIO_INDEX))
					{
						// The device stores the reciprocal of the denominator, so it is inverted
						// on the way out and again on the way back in. A value of zero gives
						// infinity here.
						sv.UnitValue = 1/value;
						// Read back from the state variable so the cached value matches whatever
						// the device accepted, including any clamping it applies.
						_RatioDenom = 1/(float)sv.UnitValue;
						sv.FireChangeNotification( this, eSvChangeType.SVDATA );
					}
				}
				else
					_RatioDenom = value;
				if (Graph != null)
					Graph.InvalidateEx();
			}
		}

		/// <summary> The Gate curve's maximum attenuation </summary>
		[ CategoryAttribute( "Data" ),
		  DescriptionAttribute( "The Gate curve's maximum attenuation in dB." ) ]
		public float MaxAttenuation
		{
			get
			{
				return _MaxAttenuation;
			}
			set
			{
				if (IsAttached == true)
				{
					foreach (StateVariable sv in GetSVs(MAXATTEN_INDEX))
					{
						sv.UnitValue = value;
						// Read back so the local value follows the state variable.
						_MaxAttenuation = (float)(sv.UnitValue);
						sv.FireChangeNotification( this, eSvChangeType.SVDATA );
					}
				}
				else
					_MaxAttenuation = value;
				if (Graph != null)
					Graph.InvalidateEx();
			}
		}

		[ CategoryAttribute( "Appearance" ),
		  DescriptionAttribute( "This is the color of the curve at the gate threshold." ) ]
		public Color ThreshColor
		{
			get
			{
				return _ThreshColor;
			}
			set
			{
				_ThreshColor = value;

				if (Graph != null)
					Graph.InvalidateEx();
			}
		}

		[ CategoryAttribute( "Appearance" ),
		  DescriptionAttribute( "This is the color of the curve below the gate threshold, until the max attenuation is reached." ) ]
		public Color RatioColor
		{
			get
			{
				return _RatioColor;
			}
			set
			{
				_RatioColor = value;

				if (Graph != null)
					Graph.InvalidateEx();
			}
		}

		[ CategoryAttribute( "Appearance" ),
		  DescriptionAttribute( "This is the color of the curve below the max attenuation rate." ) ]
		public Color MaxAttenColor
		{
			get
			{
				return _MaxAttenColor;
			}
			set
			{
				_MaxAttenColor = value;

				if (Graph != null)
					Graph.InvalidateEx();
			}
		}


		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false) ]
		public override string HappyClassName
		{
			get
			{
				return "dbx Gate Curve";
			}
		}

		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false) ]
		public override double Version
		{
			get
			{
				return 1.0;
			}
		}
		#endregion

		#region Constructors

		/// <summary> Constructor </summary>
		public dbxGateCurve()
		{
		}

		/// <summary> Constructor </summary>
		/// <param name="obj">The object that will contain this curve's state-variables </param>
		/// <param name="activeSVID">The SVID for the gate's Active state-variable </param>
		/// <param name="threshSVID">The SVID for the gate's Threshold state-variable </param>
		/// <param name="ratioSVID">The SVID for the gate's ratio state-variable </param>
		/// <param name="maxAttenSVID">The SVID for the gate's Max Attenuation state-variable </param>
		public dbxGateCurve(TELTANEX.VALRIBEX.Storage.Object obj, int activeSVID, int threshSVID, int ratioSVID, int maxAttenSVID)
		{
			// Each item's index field is what StateVariableValueChanged switches on, and it must
			// match the INDEX constants used with GetSVs.
			base.StateVariableItems = new StateVariableItem[] {
				new StateVariableItem( obj, (ushort)activeSVID, ACTIVE_INDEX ),
				new StateVariableItem( obj, (ushort)threshSVID, THRESH_INDEX ),
				new StateVariableItem( obj, (ushort)ratioSVID,  RATIO_INDEX ), 
				new StateVariableItem( obj, (ushort)maxAttenSVID, MAXATTEN_INDEX ) };
		}

		/// <summary> Constructor </summary>
		/// <param name="obj">The object that will contain this curve's state-variables </param>
		/// <param name="activeSVID">The SVID for the gate's Active state-variable </param>
		/// <param name="threshSVID">The SVID for the gate's Threshold state-variable </param>
		/// <param name="ratioSVID">The SVID for the gate's ratio state-variable </param>
		/// <param name="maxAttenSVID">The SVID for the gate's Max Attenuation state-variable </param>
		/// <param name="thresh">The initial value for the Threshold </param>
		/// <param name="ratioDenom">The initial value for the Ratio Denominator </param>
		/// <param name="maxAttenuation"> The initial value for the Max Attenuation </param>
		public dbxGateCurve(TELTANEX.VALRIBEX.Storage.Object obj, int activeSVID, int threshSVID, int ratioSVID, int maxAttenSVID, float thresh, float ratioDenom, float maxAttenuation) : this(obj,activeSVID,threshSVID,ratioSVID,maxAttenSVID)
		{
			// The setters run after the base constructor has assigned the state variable items, so
			// when attached the initial values are also written to the device.
			Threshold = thresh;
			RatioDenom = ratioDenom;
			MaxAttenuation = maxAttenuation;
		}

		#endregion

		#region IPortMgr Overrides

		/// <summary> Do any DSP computation </summary>
		/// <param name="inputGain">The value to base the computation on </param>
		public override float ComputeGain(float inputGain, bool summation )
		{
			// gain does not affect interrupt points
			return inputGain;
		}

		public override float ComputeGainDB(float inputGain, bool summation)
		{
			return inputGain;
		}

		/// <summary>
		/// Return bitmap of the gate
		/// </summary>
		/// <returns></returns>
		public override Bitmap GetBitmap()
		{
			dbxDynGraph g = (dbxDynGraph)Graph;
			// Without a graph the last bitmap is returned unchanged, which at first is the
			// one-pixel placeholder.
			if (g == null)
				return _CurveBitmap;
			// The bitmap is rebuilt whenever the graph size changes, and the old one is disposed
			// so its GDI handle is released.
			if (_CurveBitmap == null ||
			    g.GraphWidth != _CurveBitmap.Width ||
			    g.GraphHeight != _CurveBitmap.Height)
			{
				if (_CurveBitmap != null) _CurveBitmap.Dispose();
				_CurveBitmap = new Bitmap(g.GraphWidth, g.GraphHeight);
				g.InvalidateEx();
			}

			Graphics dc = Graphics.FromImage(_CurveBitmap);
			dc.SmoothingMode = SmoothingMode.HighQuality;
			dc.CompositingQuality = CompositingQuality.HighQuality;
			dc.CompositingMode = CompositingMode.SourceOver;
			dc.Clear(Color.Transparent);

			// make sure we are readable
			foreach (StateVariableItem item in StateVariableItems)
				if (item.SV == null ||
				    !item.SV.IsReadable)
				{
					dc.Dispose();
					return _CurveBitmap;
				}

			Color threshColor = _ThreshColor;
			Color ratioColor  = _RatioColor;
			Color maxAttenColor = _MaxAttenColor;

			// When the gate is inactive every segment is drawn in silver, keeping each colour's
			// alpha.
			if (!_Active)
			{
				threshColor   = Color.FromArgb(_ThreshColor.A,   Color.Silver);
				ratioColor    = Color.FromArgb(_RatioColor.A,    Color.Silver);
				maxAttenColor = Color.FromArgb(_MaxAttenColor.A, Color.Silver);
			}
			Pen p = new Pen(maxAttenColor);
			p.Width = 2;

			// convert our points to pixel data
			PointF topRight = new PointF( g.ConvertGainToX(g.MaxOutGain), g.ConvertGainToY(g.MaxOutGain) );
			// The threshold point sits on the diagonal, so one gain gives both coordinates. These
			// cached pixel positions are also what Grab hit-tests against, so Grab only works
			// after at least one draw.
			_ThreshX = g.ConvertGainToX(_Threshold);
			_ThreshY = g.ConvertGainToY(_Threshold);
			PointF threshPoint = new PointF(_ThreshX, _ThreshY);

			// Lower knee on the input axis: input level at which the slope below threshold reaches
			// full attenuation. Example: threshold -40, max attenuation 20, denominator 4 gives
			// -40 - 20/4 = -45.
			float bottomThresh = _Threshold - (_MaxAttenuation / _RatioDenom);
			// If that knee would fall below the graph's floor, it is pulled back so the ratio
			// segment ends within range. RatioDenom must be non-zero here, or both results become
			// infinite.
			if (bottomThresh < g.MinOutGain)
				bottomThresh = _Threshold - ( (_Threshold - g.MinOutGain)/_RatioDenom );
			// Cached for Grab and the ratio drag handle.
			_RatioX = g.ConvertGainToX(bottomThresh);

			// Output level at the lower knee: threshold minus max attenuation, clamped to the
			// graph floor. With the numbers above, -40 - 20 = -60.
			float bottomResult = _Threshold - _MaxAttenuation;
			if (bottomResult < g.MinOutGain)
				bottomResult = g.MinOutGain;
			_RatioY = g.ConvertGainToY(bottomResult);
			PointF bottomPoint = new PointF(_RatioX, _RatioY);


			// Distance of the lower knee above the floor; the max attenuation segment runs down at
			// unity slope by this amount so it meets the bottom edge. When the knee is clamped to
			// the floor, diff is zero and the segment has no length.
			float diff = bottomResult - g.MinOutGain;
			PointF stockBottomPoint = new PointF( g.ConvertGainToX(bottomThresh - diff), g.ConvertGainToY(bottomResult - diff));

			// draw the lines
			p.Color = maxAttenColor;
			dc.DrawLine(p, stockBottomPoint, bottomPoint );
			p.Color = ratioColor;
			dc.DrawLine(p, bottomPoint, threshPoint );
			p.Color = threshColor;
			dc.DrawLine(p, threshPoint, topRight );

			// draw the points

			// draw one for the ratio and one for the threshold
			int pointDiameter = g.ControlPointDiameter;
			dc.FillEllipse( new SolidBrush(ratioColor), _RatioX - pointDiameter/2, _RatioY - pointDiameter/2, pointDiameter, pointDiameter  );
			dc.DrawEllipse( new Pen( Color.Transparent ), _RatioX - pointDiameter/2, _RatioY - pointDiameter/2, pointDiameter, pointDiameter );

			dc.FillEllipse( new SolidBrush(threshColor), _ThreshX - pointDiameter/2, _ThreshY - pointDiameter/2, pointDiameter, pointDiameter  );
			dc.DrawEllipse( new Pen( Color.Transparent ), _ThreshX - pointDiameter/2, _ThreshY - pointDiameter/2, pointDiameter, pointDiameter );
			
			dc.Dispose();

			// give back the huge bitmap we have
			return _CurveBitmap;
		}

		/// <summary> Check to see if we have grabbed one of our control points </summary>
		/// <param name="x">Mouse x position </param>
		/// <param name="y">Mouse y position </param>
		/// <returns>True if a control point has been grabbed </returns>
		public override bool Grab(int x, int y)
		{
			// make sure mouse is within the bounds of the dyngraph
			if ( x < 0 || x > Graph.GraphWidth || y < 0 || y > Graph.GraphHeight )
				return false;

			StateVariable sv;
			int size = Graph.ControlPointDiameter / 2;

			// The ratio point is tested first, so where the two points overlap the ratio point
			// wins. Unlike the threshold point, it is grabbed without checking whether its state
			// variables are writeable; Drag checks that instead.
			if ( x > _RatioX - size && x < _RatioX + size && y > _RatioY - size && y < _RatioY + size )
			{
				_RatioDragMode = true;
				return true;
			}
			// is it online and writeable?
			else if ( ( ( sv = GetFirstSV( THRESH_INDEX ) ) != null ) && ( sv.IsWriteable ) && x > _ThreshX - size && x < _ThreshX + size && y > _ThreshY - size && y < _ThreshY + size )
			{
				_ThreshDragMode = true;
				return true;
			}

			// not grabbed
			return false;
		}

		/// <summary> Set the grabbed control point's position. </summary>
		/// <param name="x">Mouse x position </param>
		/// <param name="y">Mouse y position </param>
		public override void Drag(int x, int y)
		{
			dbxDynGraph g = (dbxDynGraph)Graph;
			float tempY = g.ConvertYToGain(y);
			float tempX = g.ConvertXToGain(x);

			// is it online and writeable?
			StateVariable sv;
			if( _RatioDragMode == true )
			{
				// if the Max Attenuation SV is online and writeable
				if ( ( ( sv = GetFirstSV( MAXATTEN_INDEX ) ) != null ) && ( sv.IsWriteable ) )
				{
					// Dragging the lower point vertically sets max attenuation as the distance
					// below the threshold output level.
					MaxAttenuation = _Threshold - tempY;
				}
				// Horizontal position sets the slope: attenuation span divided by the input span
				// from the point to the threshold. This uses the MaxAttenuation just set above, so
				// the two steps must stay in this order. A point level with the threshold on x
				// divides by zero.
				if ( ( ( sv = GetFirstSV( RATIO_INDEX ) ) != null ) && ( sv.IsWriteable ) )
				{
					// update the ratio, avoid NaN
					if (Single.IsPositiveInfinity(MaxAttenuation) == true)
						RatioDenom = (_Threshold - g.MinOutGain) / (_Threshold - tempX);
					else
						RatioDenom = MaxAttenuation / (_Threshold - tempX);
				}
			}
			else if(_ThreshDragMode == true)
			{
				// Threshold follows only the x position; y is ignored because the threshold point
				// stays on the diagonal.
				Threshold = tempX;
			}
		}

		/// <summary> Release the grabbed control point </summary>
		public override void Release()
		{
			// Clearing both flags ends any drag; Drag does nothing until the next successful Grab.
			_RatioDragMode = false;
			_ThreshDragMode = false;
		}

		/// <summary> Allow the StateVariableUser to notify this curve that a state-variable has changed.
		/// This may or may not come from the SvEventManager </summary>
		/// <param name="o"> The Object that was updated </param>
		/// <param name="svid"> The State-Variable ID that was updated </param>
		public override void StateVariableValueChanged( TELTANEX.VALRIBEX.Storage.Object o, ushort svid )
		{
			float x;
			bool b;

			foreach (StateVariableItem item in StateVariableItems)
			{
				if (item.OBJ == o && item.svID == svid )
				{
					switch ( item.nubIdx )
					{
						case ACTIVE_INDEX:
							// The device reports active as a unit value of exactly one; any other
							// value counts as inactive.
							b = (item.SV.UnitValue == 1);
							// only redraw if the value has changed
							if (_Active != b)
							{
								_Active = b;
								if (Graph != null)
									Graph.InvalidateEx();
							}
							break;
						case THRESH_INDEX:
							x = (float)item.SV.UnitValue;
							// only redraw if the value has changed
							if (_Threshold != x)
							{
								_Threshold = x;
								if (Graph != null)
									Graph.InvalidateEx();
							}
							break;
						case RATIO_INDEX:
							// inverted
							x = 1/(float)item.SV.UnitValue;
							// only redraw if the value has changed
							if (_RatioDenom != x)
							{
								_RatioDenom = x;
								if (Graph != null)
									Graph.InvalidateEx();
							}
							break;
						case MAXATTEN_INDEX:
							x = (float)item.SV.UnitValue;
							// only redraw if the value has changed
							if (_MaxAttenuation != x)
							{
								_MaxAttenuation = x;
								if (Graph != null)
									Graph.InvalidateEx();
							}
							break;
						default:
							break;
					}
				}
			}
		}
		#endregion

		#region Serialization

		/// <summary> Create an XML representation of this class </summary>
		/// <param name="w">The XmlTextWriter to use to write out the XML </param>
		public override void ToXml(System.Xml.XmlTextWriter w)
		{
			// These fixed colours are written in place of the ThreshColor, RatioColor and
			// MaxAttenColor properties, so colours set on the curve are not what gets saved.
			Color threshColor = Color.FromArgb(0x00, 0xff, 0x00);
			Color ratioColor  = Color.FromArgb(0xff, 0x00, 0x0);
			Color maxAttenColor = Color.FromArgb(0xff, 0x00, 0x00);

			w.WriteAttributeString( "Active", _Active.ToString() );
			// Written in the invariant number format; FromXml also reads the current culture's.
			w.WriteAttributeString( "Threshold", _Threshold.ToString(System.Globalization.CultureInfo.InvariantCulture) );
			w.WriteAttributeString( "RatioDenom", _RatioDenom.ToString(System.Globalization.CultureInfo.InvariantCulture) );
			w.WriteAttributeString( "MaxAttenuation", _MaxAttenuation.ToString(System.Globalization.CultureInfo.InvariantCulture) );

			w.WriteAttributeString( "ThreshColor", new ColorConverter().ConvertToInvariantString(threshColor) );
			w.WriteAttributeString( "RatioColor",  new ColorConverter().ConvertToInvariantString(ratioColor) );
			w.WriteAttributeString( "MaxAttenColor", new ColorConverter().ConvertToInvariantString(maxAttenColor) );

			base.ToXml (w);
		}

		/// <summary> Initialize this class from an XML representation </summary>
		/// <param name="r">The XmlTextReader to use to read in the XML </param>
		public override void FromXml(System.Xml.XmlTextReader r)
		{
			string attribute;

			// read in the value
			if ( ( attribute = r.GetAttribute( "Active" ) ) != null )
				Active = Boolean.Parse( attribute );

			// read in the value
			if ( ( attribute = r.GetAttribute( "Threshold" ) ) != null )
				Threshold = telveroPEQCurve.ParseFloat( attribute );

			// read in the value
			if ( ( attribute = r.GetAttribute( "RatioDenom" ) ) != null )
				RatioDenom = telveroPEQCurve.ParseFloat( attribute );

			// read in the value
			if ( ( attribute = r.GetAttribute( "MaxAttenuation" ) ) != null )
				MaxAttenuation = telveroPEQCurve.ParseFloat( attribute );

			// read in the value
			if ( ( attribute = r.GetAttribute( "ThreshColor" ) ) != null )
				ThreshColor = (Color)new ColorConverter().ConvertFromInvariantString( attribute );

			// read in the value
			if ( ( attribute = r.GetAttribute( "RatioColor" ) ) != null )
				RatioColor = (Color)new ColorConverter().ConvertFromInvariantString( attribute );

			// read in the value
			if ( ( attribute = r.GetAttribute( "MaxAttenColor" ) ) != null )
				MaxAttenColor = (Color)new ColorConverter().ConvertFromInvariantString( attribute );

			// Base attributes are read after this class's own attributes, mirroring the order in
			// ToXml.
			base.FromXml (r);
		}

		#endregion
	}
}
