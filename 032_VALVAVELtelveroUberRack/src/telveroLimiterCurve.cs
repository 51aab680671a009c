/*
 * Draws and edits a limiter's input/output curve on a dynamics graph, keeping five settings
 * (active, OverEasy knee width, threshold, overshoot and peakstop) in step with state variables.
 * Property setters push new values out to the state variables when the curve is attached, and
 * StateVariableValueChanged pulls outside changes back into the cached fields; both paths
 * invalidate the graph. GetBitmap turns the settings into lines, a quadratic knee from
 * ComputeOverEasy and control points, and it stores the pixel positions that Grab later hit-tests
 * against, so Grab only works after at least one draw. Grab picks one drag mode, Drag turns
 * pointer positions into new settings until Release clears the mode, and ToXml and FromXml save
 * and restore settings and colours as attributes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using Foundation;
using TELTANEX.VALRIBEX;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Controls;

namespace VALVAVEL.telvero.UberRack
{
    /// <summary>
    /// Settings and colours are serialized; the NonSerialized fields hold the bitmap, pixel
    /// positions and drag flags, which GetBitmap and Grab fill in again at run time.
    /// </summary>
    [Serializable]
    public class telveroLimiterCurve: telveroGraphCurve
    {
        private bool                            _Active;
        /// <summary>
        /// Knee width step from 0 to 10. A value of 0 is a hard knee, and 1 to 10 select entry
        /// OverEasy - 1 of every OVEREASY_ table, which is why the setter rejects anything outside
        /// that range.
        /// </summary>
        private int                             _OverEasy;
        private float                           _Threshold;
        /// <summary>
        /// Height in dB above the threshold at which the peakstop line turns flat. It starts at 2,
        /// so a new curve puts the overshoot point 2 dB above the threshold.
        /// </summary>
        private float                           _Overshoot = 2;
        private bool                            _PeakStop;

        /// <summary>
        /// Default colours are green below the knee, yellow for the knee and red for both the
        /// limited and the peakstop segments.
        /// </summary>
        private Color                           _PreColor = Color.FromArgb(0, 255, 0);
        private Color                           _OverEasyColor = Color.FromArgb(255, 255, 0);
        private Color                           _LimitColor = Color.FromArgb(255, 0, 0);
        private Color                           _OvershootColor = Color.FromArgb(255, 0, 0);

        /// <summary>
        /// Slot of each setting in StateVariableItems. GetSVs, GetFirstSV and the nubIdx switch in
        /// StateVariableValueChanged all find a setting by these values, and the constructor builds
        /// its items in this order.
        /// </summary>
        public const ushort                 ACTIVE_INDEX = 0;
        public const ushort                 OVEREASY_INDEX = 1;
        public const ushort                 THRESH_INDEX = 2;
        public const ushort                 OVERSHOOT_INDEX = 3;
        public const ushort                 PEAKSTOP_INDEX = 4;

        /// <summary>
        /// Offset in dB from the threshold where the knee begins, one entry per OverEasy step 1 to
        /// 10. Each entry is the first one times its step (-3.5737 * 2 = -7.1473). The end table
        /// holds the same magnitudes with a positive sign, so the knee is centred on the threshold.
        /// </summary>
        public static float[]               OVEREASY_START_OFFSET =
                                            {
                                                -3.5737f,
                                                -7.1473f,
                                                -10.7210f,
                                                -14.2946f,
                                                -17.8683f,
                                                -21.4420f,
                                                -25.0156f,
                                                -28.5893f,
                                                -32.1629f,
                                                -35.7366f,
                                            };

        public static float[]               OVEREASY_END_OFFSET =
                                            {
                                                3.5737f,
                                                7.1473f,
                                                10.7210f,
                                                14.2946f,
                                                17.8683f,
                                                21.4420f,
                                                25.0156f,
                                                28.5893f,
                                                32.1629f,
                                                35.7366f,
                                            };

        /// <summary>
        /// Quadratic coefficients for the knee, which ComputeOverEasy uses as y = P1*x*x + P2*x +
        /// P3, where x is the input minus the threshold. For step 1 at x = -3.5737 this gives
        /// -0.894 - 1.787 - 0.893 = -3.574, which is back on the unity line. At x = 3.5737 it gives
        /// -0.894 + 1.787 - 0.893 = 0, which is the threshold, so the knee meets both straight
        /// segments.
        /// </summary>
        public static float[]               OVEREASY_P1 =
                                            {
                                               -0.0700f,
                                               -0.0350f,
                                               -0.0233f,
                                               -0.0175f,
                                               -0.0140f,
                                               -0.0117f,
                                               -0.0100f,
                                               -0.0087f,
                                               -0.0078f,
                                               -0.0070f,
                                            };

        /// <summary>
        /// The slope 2*P1*x + P2 is 1 at the start offset and 0 at the end offset; for step 1 that
        /// is 2 * -0.07 * -3.5737 + 0.5 = 1.0. The knee therefore joins the unity line and the flat
        /// line without a corner.
        /// </summary>
        public static float[]               OVEREASY_P2 =
                                            {
                                                0.5000f,
                                                0.5000f,
                                                0.5000f,
                                                0.5000f,
                                                0.5000f,
                                                0.5000f,
                                                0.5000f,
                                                0.5000f,
                                                0.5000f,
                                                0.5000f,
                                            };

        /// <summary>
        /// Each P3 is a quarter of the matching end offset (0.8934 * 4 = 3.5736), so at the
        /// threshold itself the knee output sits that many dB below it. GetBitmap places the
        /// threshold control point there.
        /// </summary>
        public static float[]               OVEREASY_P3 =
                                            {
                                               -0.8934f,
                                               -1.7868f,
                                               -2.6802f,
                                               -3.5737f,
                                               -4.4671f,
                                               -5.3605f,
                                               -6.2539f,
                                               -7.1473f,
                                               -8.0407f,
                                               -8.9342f,
                                            };


        /// <summary>
        /// Starts as a 1x1 bitmap, so GetBitmap has something to return before any graph is
        /// attached; after that it is resized to the graph.
        /// </summary>
        [NonSerialized]
        private Bitmap                      _CurveBitmap = new Bitmap(1,1);
        /// <summary>
        /// Pixel positions written by each GetBitmap call and read by Grab, so hits are tested
        /// against the last drawn curve. They are 0 until the first draw.
        /// </summary>
        [NonSerialized]
        private float                       _ThreshX;
        [NonSerialized]
        private float                       _ThreshY;
        [NonSerialized]
        private float                       _OvershootX;
        [NonSerialized]
        private float                       _OvershootY;
        [NonSerialized]
        private float                       _StartThreshX;
        [NonSerialized]
        private float                       _EndThreshX;
        
        /// <summary>
        /// At most one drag flag is set per Grab call. Drag acts on the first flag that is set, and
        /// Release clears all of them.
        /// </summary>
        [NonSerialized]
        private bool                        _ThreshDragMode;
        [NonSerialized]
        private bool                        _OvershootDragMode;
        [NonSerialized]
        private bool                        _StartThreshDragMode;
        [NonSerialized]
        private bool                        _EndThreshDragMode;


        /// <summary>
        /// Reports the compressor curve type; there is no separate limiter value.
        /// </summary>
        public override CurveType           Type
        {
            get
            {
                return CurveType.Compressor;
            }
        }

        [Category("Data")]
        [Description("Whether or not the limiter is active.")]
        public bool                         Active
        {
            get
            {
                return _Active;
            }
            set
            {
                // When the curve is attached, every state variable bound to ACTIVE_INDEX receives
                // 1.0 or 0.0, and the field is read back from it, so _Active ends up matching what
                // the last state variable stored. A detached curve only keeps the field.
                if ( IsAttached )
                {
                    foreach ( StateVariable sv in GetSVs(ACTIVE_INDEX))
                    {
                        sv.UnitValue = ( value == true ) ? 1.0 : 0.0;
                        _Active = ( sv.UnitValue== 1.0 ); 
                        sv.FireChangeNotification(this, eSvChangeType.UI);
                    }
                }
                else
                {
                    _Active = value;
                }

                // Repaint after either path so the curve is redrawn, greyed out or coloured, to
                // match the new state.
                if ( Graph != null) Graph.InvalidateEx();
            }
        }

        [Category("Data")]
        [Description("The OverEasy value. Zero indicates a hard knee.")]
        public int                          OverEasy
        {
            get
            {
                return _OverEasy;
            }
            set
            {
                // Values outside 0 to 10 are dropped silently, which keeps the OverEasy - 1 table
                // lookups inside the ten-entry arrays. In that case the field, the state variables
                // and the graph are left unchanged.
                if ( value > 10 || value < 0 ) return;
                
                if ( IsAttached )
                {
                    foreach ( StateVariable sv in GetSVs(OVEREASY_INDEX))
                    {
                        sv.UnitValue = (double)value;
                        // Reading the value back through an int cast truncates any fraction the
                        // state variable holds.
                        _OverEasy = (int)sv.UnitValue;
                        sv.FireChangeNotification(this, eSvChangeType.UI);
                    }
                }
                else
                {
                    _OverEasy = value;
                }

                if ( Graph != null ) Graph.InvalidateEx();
            }
        }

        [Category("Data")]
        [Description("The threshold in dB.")]
        public float                        Threshold
        {
            get
            {
                return _Threshold;
            }
            set
            {
                // Follows the same write-then-read-back pattern as the other settings. No range
                // check is made here, so any dB value is passed to the state variables.
                if ( IsAttached )
                {
                    foreach ( StateVariable sv in GetSVs(THRESH_INDEX))
                    {
                        sv.UnitValue = (double)value;
                        _Threshold = (float)sv.UnitValue;
                        sv.FireChangeNotification(this, eSvChangeType.UI);
                    }
                }
                else
                {
                    _Threshold = value;
                }

                if ( Graph != null ) Graph.InvalidateEx();
            }
        }

        [Category("Data")]
        [Description("The amount of overshoot to allow before the 'peakstop' limiter kicks in.")]
        public float                        Overshoot
        {
            get
            {
                return _Overshoot;
            }
            set
            {
                // Overshoot is stored relative to the threshold, so moving the threshold also
                // moves the peakstop point.
                if ( IsAttached )
                {
                    foreach ( StateVariable sv in GetSVs(OVERSHOOT_INDEX))
                    {
                        sv.UnitValue = (double)value;
                        _Overshoot = (float)sv.UnitValue;
                        sv.FireChangeNotification(this, eSvChangeType.UI);
                    }
                }
                else
                {
                    _Overshoot = value;
                }

                if ( Graph != null ) Graph.InvalidateEx();
            }
        }

        [Category("Data")]
        [Description("Whether or not the 'peakstop' limiter is enabled.")]
        public bool                         PeakStop
        {
            get
            {
                return _PeakStop;
            }
            set
            {
                if ( IsAttached )
                {
                    // Booleans travel through the state variable as 1.0 and 0.0, and only an exact
                    // 1.0 reads back as true.
                    foreach ( StateVariable sv in GetSVs(PEAKSTOP_INDEX))
                    {
                        sv.UnitValue = ( value == true ) ? 1.0 : 0.0;
                        _PeakStop = ( sv.UnitValue == 1.0 ); 
                        sv.FireChangeNotification(this, eSvChangeType.UI);
                    }
                }
                else
                {
                    _PeakStop = value;
                }

                if ( Graph != null) Graph.InvalidateEx();
            }
        }


        [Category("Appearance")]
        [Description("This is the color of the curve at the limiter threshold.")]
        public Color                        OverEasyColor
        {
            get
            {
                return _OverEasyColor;
            }
            set
            {
                // A colour affects drawing only, so no state variable is written; the graph is
                // just invalidated.
                _OverEasyColor = value;
                if ( Graph != null ) Graph.InvalidateEx();
            }
        }


        [Category("Appearance")]
        [Description("This is the color of the completely limited area of the curve.")]
        public Color                        LimitColor
        {
            get
            {
                return _LimitColor;
            }
            set
            {
                _LimitColor = value;
                if ( Graph != null ) Graph.InvalidateEx();
            }
        }

        [Category("Appearance")]
        [Description("This is the color of the 'peakstop' limiter curve.")]
        public Color                        OvershootColor
        {
            get
            {
                return _OvershootColor;
            }
            set
            {
                _OvershootColor = value;
                if ( Graph != null ) Graph.InvalidateEx();
            }
        }

        [Category("Appearance")]
        [Description("This is the color of the curve below the threshold.")]
        public Color                        PreColor
        {
            get
            {
                return _PreColor;
            }
            set
            {
                _PreColor = value;
                if ( Graph != null ) Graph.InvalidateEx();
            }
        }


        /// <summary>
        /// Hidden from the designer and the property grid; it supplies a display name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override string              HappyClassName
        {
            get
            {
                return "telvero Limiter Curve";
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override double              Version
        {
            get
            {
                return 1.0;
            }
        }

        public telveroLimiterCurve()
        {
        }

        public telveroLimiterCurve( TELTANEX.VALRIBEX.Storage.Object obj,
                                int activeSVID,
                                int overEasySVID,
                                int threshSVID,
                                int overshootSVID,
                                int peakStopSVID)
        {
            // One item per setting, binding each state variable ID on obj to its slot. The array
            // order matches the *_INDEX constants.
            StateVariableItems = new StateVariableItem[5]
                {
                    new StateVariableItem(obj, (ushort)activeSVID, ACTIVE_INDEX),
                    new StateVariableItem(obj, (ushort)overEasySVID, OVEREASY_INDEX),
                    new StateVariableItem(obj, (ushort)threshSVID, THRESH_INDEX),
                    new StateVariableItem(obj, (ushort)overshootSVID, OVERSHOOT_INDEX),
                    new StateVariableItem(obj, (ushort)peakStopSVID, PEAKSTOP_INDEX)
                };

        }

        public telveroLimiterCurve( TELTANEX.VALRIBEX.Storage.Object obj,
                                int activeSVID,
                                int overEasySVID,
                                int threshSVID,
                                int overshootSVID,
                                int peakStopSVID,
                                int overEasy,
                                float thresh,
                                float overshoot,
                                bool peakStop): this(obj, activeSVID, overEasySVID, threshSVID, overshootSVID, peakStopSVID)
        {
            // The settings go through the property setters after this() has built the items, so an
            // attached curve writes them to its state variables. Active is not a parameter and
            // stays false until it is set.
            OverEasy = overEasy;
            Threshold = thresh;
            Overshoot = overshoot;
            PeakStop = peakStop;
        }

        /// <summary>
        /// Returns the input unchanged; the dB variant below is the one that carries the same
        /// reasoning.
        /// </summary>
        public override float               ComputeGain( float inputGain, bool summation)
        {
            return inputGain;
        }

        public override float               ComputeGainDB( float inputGain, bool summation)
        {
            // it's easy to just treat all gains as dB in this curve since all its y axis units are dB
            // all overeasy calculations are linear in dB anyway
            return inputGain;
        }

        /// <summary>
        /// Output level for one input level across the knee. Below startThreshold the output equals
        /// the input (unity line), and from endThreshold upward it is pinned at the threshold
        /// (limited). In between, the quadratic from the OverEasy tables bends between the two. The
        /// callers pass start and end thresholds that belong to the current _OverEasy.
        /// </summary>
        public float                        ComputeOverEasy( float inputGain, float startThreshold, float endThreshold)
        {
            if ( inputGain < startThreshold ) return inputGain;
            // With a hard knee GetBitmap passes start = end = threshold, so every input at or
            // above the threshold returns the threshold. This check also keeps the OverEasy - 1
            // lookup below from being reached with step 0.
            if ( inputGain >= endThreshold || _OverEasy == 0 ) return _Threshold;

            // The quadratic is centred on the threshold. For step 1 and an input 2 dB above it, y
            // = -0.07*4 + 0.5*2 - 0.8934 = -0.1734, giving threshold - 0.17 dB.
            float x = inputGain - _Threshold;
            float y = (OVEREASY_P1[_OverEasy - 1] * x * x) + (OVEREASY_P2[_OverEasy - 1] * x) + OVEREASY_P3[_OverEasy - 1];

            return _Threshold + y;
        }

        /// <summary>
        /// Redraws the whole curve into a cached bitmap sized to the graph and returns it. It also
        /// records the control point positions that Grab uses.
        /// </summary>
        public override Bitmap              GetBitmap()
        {
            telveroDynGraph graph = (telveroDynGraph)Graph;
            // With no graph there is nothing to scale against, so the last bitmap is returned
            // untouched (1x1 at first).
            if ( graph == null ) return _CurveBitmap;

            // re-calloc bitmap if size changed
            if ( _CurveBitmap == null || graph.GraphWidth != _CurveBitmap.Width || graph.GraphHeight != _CurveBitmap.Height )
            {
                if ( _CurveBitmap != null ) _CurveBitmap.Dispose();
                _CurveBitmap = new Bitmap( graph.GraphWidth, graph.GraphHeight);
                graph.InvalidateEx();
            }

            Graphics g = Graphics.FromImage(_CurveBitmap);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;

            // Clearing first means that the early return below yields an empty transparent bitmap
            // rather than a stale curve.
            g.Clear(Color.Transparent);

            // allow us only to DRAW based on readable sv values 
            foreach ( StateVariableItem item in StateVariableItems)
                if ( item.SV == null || item.SV.IsReadable == false)
                    return _CurveBitmap;


            // examine the data and pick colors
            Color preColor = _PreColor;
            // Working copies, so that a disabled curve can be greyed out without changing the
            // stored colours.
            Color overEasyColor = _OverEasyColor;
            Color limitColor = _LimitColor;
            Color overshootColor = _OvershootColor;

            if ( _Active == false )
            {
                // An inactive curve draws in silver but keeps each colour's own alpha.
                preColor = Color.FromArgb((int)_PreColor.A, Color.Silver);
                overEasyColor = Color.FromArgb((int)_OverEasyColor.A, Color.Silver);
                limitColor = Color.FromArgb((int)_LimitColor.A, Color.Silver);
                overshootColor = Color.FromArgb((int)_OvershootColor.A, Color.Silver);
            }

            // figure out dims/points
            float overEasyStartThresh = _Threshold;
            // The knee start lies on the unity line, so the same gain is used for its x and y. For
            // step 3 and a threshold of -10 dB it sits at -20.721 dB on both axes.
            if ( _OverEasy > 0) overEasyStartThresh += OVEREASY_START_OFFSET[_OverEasy - 1];
            _StartThreshX = graph.ConvertGainToX(overEasyStartThresh);
            PointF overEasyStartPt = new PointF( _StartThreshX, graph.ConvertGainToY(overEasyStartThresh));
                                 
            float overEasyEndThresh = _Threshold;
            if ( _OverEasy > 0 ) overEasyEndThresh += OVEREASY_END_OFFSET[_OverEasy - 1];
            _EndThreshX = graph.ConvertGainToX(overEasyEndThresh);
            // ComputeOverEasy returns the threshold for an input at endThreshold, so the knee end
            // is at the threshold height on the limited line.
            PointF overEasyEndPt = new PointF( _EndThreshX, graph.ConvertGainToY(ComputeOverEasy(overEasyEndThresh, overEasyStartThresh, overEasyEndThresh)));

            _ThreshX = graph.ConvertGainToX(_Threshold);
            // With a knee the threshold dot lands P3 below the threshold (step 1: 0.8934 dB
            // lower); with a hard knee it sits exactly at the threshold.
            _ThreshY = graph.ConvertGainToY(ComputeOverEasy(_Threshold, overEasyStartThresh, overEasyEndThresh));
            PointF thresh = new PointF( _ThreshX, _ThreshY);
                                          
            // Left end of the curve, on the unity line at the graph's minimum output gain.
            PointF minOutGainPoint = new PointF( graph.ConvertGainToX(graph.MinOutGain), graph.ConvertGainToY(graph.MinOutGain));
            // Right end of the limited line: the maximum input gain at the threshold height.
            PointF maxInGainPoint =  new PointF( graph.ConvertGainToX(graph.MaxInGain), graph.ConvertGainToY(_Threshold));
            // The peakstop point sits on the unity line at threshold + overshoot, and its flat
            // line runs from there to the right edge.
            _OvershootX = graph.ConvertGainToX(_Threshold + _Overshoot);
            _OvershootY = graph.ConvertGainToY(_Threshold + _Overshoot);
            PointF peakStopPoint = new PointF( _OvershootX, _OvershootY); 
            PointF peakStopEndPoint = new PointF( graph.ConvertGainToX(graph.MaxInGain), _OvershootY);
 
            // peak stop pen
            Pen pen = new Pen( overshootColor);
            pen.Width = 2;
            // Peakstop is drawn first because its diagonal covers the same unity line as the pre
            // segment; the later strokes are painted over it.
            if ( _PeakStop )
            {
                g.DrawLine(pen, minOutGainPoint, peakStopPoint);
                g.DrawLine(pen, peakStopPoint, peakStopEndPoint);
            }

            // pre pen
            pen.Color = preColor;
            // Unity segment from the left end up to the knee start, or up to the threshold when
            // the knee is hard.
            g.DrawLine(pen, minOutGainPoint, overEasyStartPt);

            if ( _OverEasy > 0 )
            {
                // overeasy pen
                pen.Color = overEasyColor;
                // One point per whole pixel column from the knee start to the knee end. Each
                // column is converted back to a gain and sent through ComputeOverEasy, so the
                // curve follows the quadratic at screen resolution.
                PointF[] points = new PointF[(int)overEasyEndPt.X - (int)overEasyStartPt.X + 1];
                for ( int i = 0; i < points.Length; i++)
                    points[i] = new PointF( overEasyStartPt.X + i, graph.ConvertGainToY(ComputeOverEasy( graph.ConvertXToGain(overEasyStartPt.X + i), overEasyStartThresh, overEasyEndThresh)));

                g.DrawCurve(pen, points);
            }

            // limit pen
            pen.Color = limitColor;
            // Flat limited segment from the knee end to the right edge, at the threshold height.
            g.DrawLine(pen, overEasyEndPt, maxInGainPoint);

            // dash lines for curve shape guidelines
            pen.Color = Color.White;
            // Dashed full-height guides at the knee start and end; with a hard knee both fall on
            // the threshold column.
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            pen.Width = 1;
            // Both x values come from the same start position, so the guide is vertical; rounding
            // keeps it on a whole pixel column.
            g.DrawLine(pen, (float)Math.Round(_StartThreshX), 0, (float)Math.Round(overEasyStartPt.X), _CurveBitmap.Height);
            g.DrawLine(pen, (float)Math.Round(_EndThreshX), 0, (float)Math.Round(overEasyEndPt.X), _CurveBitmap.Height);

            // control points
            float controlPointDiameter = graph.ControlPointDiameter;

            // where to draw control points
            if ( _PeakStop )
            {
                // The overshoot dot is drawn only while peakstop is on, which matches Grab only
                // allowing it to be dragged then.
                g.FillEllipse( new SolidBrush(overshootColor), _OvershootX - controlPointDiameter / 2, _OvershootY - controlPointDiameter / 2, controlPointDiameter, controlPointDiameter);
                g.DrawEllipse(new Pen(Color.Transparent), _OvershootX - controlPointDiameter / 2, _OvershootY - controlPointDiameter / 2, controlPointDiameter, controlPointDiameter);
            }

            // The threshold dot is always drawn, centred on the knee point computed above.
            g.FillEllipse( new SolidBrush( overEasyColor), _ThreshX - controlPointDiameter / 2, _ThreshY - controlPointDiameter / 2, controlPointDiameter, controlPointDiameter);
            g.DrawEllipse(new Pen(Color.Transparent), _ThreshX - controlPointDiameter / 2, _ThreshY - controlPointDiameter / 2, controlPointDiameter, controlPointDiameter);

            g.Dispose();

            return _CurveBitmap;
        }

        /// <summary>
        /// Hit-tests a pointer press and arms one drag mode. The order of the checks sets priority:
        /// threshold dot, then overshoot dot, then the knee start column, then the knee end column.
        /// A control only counts when its first bound state variable exists and is writeable.
        /// </summary>
        public override bool                Grab(int x, int y)
        {
            // Presses outside the plotting area never start a drag.
            if ( x < 0 || x > Graph.GraphWidth || y < 0 || y > Graph.GraphHeight ) return false;
            // Integer division, so an odd diameter gives a hit box one pixel narrower than the
            // dot.
            int margin = Graph.ControlPointDiameter / 2;

            // check for threshold drag
            StateVariable sv = GetFirstSV(THRESH_INDEX);
            if ( sv != null)
            {
                // Square hit box around the dot; the strict comparisons exclude its edges.
                if ( sv.IsWriteable && x > _ThreshX - margin && x < _ThreshX + margin && y > _ThreshY - margin && y < _ThreshY + margin )
                {
                    _ThreshDragMode = true;
                    return true;
                }
            }

            // check for overshoot drag
            sv = GetFirstSV(OVERSHOOT_INDEX);
            if ( sv != null)
            {
                // The overshoot dot is only grabbable while peakstop is on, because it is hidden
                // otherwise.
                if ( sv.IsWriteable && _PeakStop && x > _OvershootX - margin && x < _OvershootX + margin && y > _OvershootY - margin && y < _OvershootY + margin )
                {
                    _OvershootDragMode = true;
                    return true;
                }
            }


            // check for overeasystart drag
            sv = GetFirstSV(OVEREASY_INDEX);
            if ( sv != null)
            {
                // The knee guides match on x alone, so a press anywhere in that column grabs them.
                // With a hard knee both guides share the threshold column, and the start guide
                // wins, except on the threshold dot, which was checked first.
                if ( sv.IsWriteable && x > _StartThreshX - margin && x < _StartThreshX + margin )
                {
                    _StartThreshDragMode = true;
                    return true;
                }

                // Checked only when the press is not on the start column; both guides write the
                // same OverEasy setting.
                if ( sv.IsWriteable && x > _EndThreshX - margin && x < _EndThreshX + margin )
                {
                    _EndThreshDragMode = true;
                    return true;
                }
            }

            return false;
        }

        public override void                Drag(int x, int y)
        {
            telveroDynGraph graph = (telveroDynGraph)Graph;
            // Both axes are converted even though each mode uses only one, or the difference
            // between them.
            float gainX = graph.ConvertXToGain(x);
            float gainY = graph.ConvertYToGain(y);

            if ( _ThreshDragMode )
            {
                // Threshold follows only the horizontal pointer position; the vertical position is
                // ignored.
                Threshold = gainX;
            }
            else if ( _OvershootDragMode )
            {
                // Overshoot is kept relative to the threshold, so the pointer height minus the
                // threshold becomes the new distance.
                Overshoot = gainY - _Threshold;
            }
            else if ( _StartThreshDragMode )
            {
                bool found = false;
                // Snaps the dragged start to the nearest table entry using midpoints between
                // neighbours. For a pointer 8 dB below the threshold: -8 is not above -1.787, not
                // above the midpoint -5.360, but is above -8.934, so OverEasy becomes 2 (offset
                // -7.147).
                if ( gainX - _Threshold > (OVEREASY_START_OFFSET[0] / 2))
                {
                    OverEasy = 0;
                    found = true;
                }
                else
                {
                    for ( int i = 1; i < OVEREASY_START_OFFSET.Length; i++)
                    {
                        // A boundary between entries i - 1 and i selects step i, because step i
                        // reads table entry i - 1.
                        if ( gainX - _Threshold > (OVEREASY_START_OFFSET[i] + OVEREASY_START_OFFSET[i - 1]) / 2)
                        {
                            OverEasy = i;
                            found = true;
                            break;
                        }
                    }
                }

                // Anything beyond the last midpoint clamps to the widest knee, step 10.
                if ( found == false) OverEasy = OVEREASY_START_OFFSET.Length;
            }
            else if ( _EndThreshDragMode )
            {
                bool found = false;
                // Mirror of the start case for the right-hand guide, using positive offsets and
                // less-than tests.
                if ( gainX - _Threshold < (OVEREASY_END_OFFSET[0] / 2))
                {
                    OverEasy = 0;
                    found = true;
                }
                else
                {
                    for ( int i = 1; i < OVEREASY_END_OFFSET.Length; i++)
                    {
                        if ( gainX - _Threshold < (OVEREASY_END_OFFSET[i] + OVEREASY_END_OFFSET[i - 1]) / 2)
                        {
                            OverEasy = i;
                            found = true;
                            break;
                        }
                    }
                }

                if ( found == false ) OverEasy = OVEREASY_END_OFFSET.Length;
            }
        }

        /// <summary>
        /// Ends any drag; Drag does nothing until Grab arms a mode again.
        /// </summary>
        public override void                Release()
        {
            _ThreshDragMode = false;
            _OvershootDragMode = false;
            _StartThreshDragMode = false;
            _EndThreshDragMode = false;
        }

        /// <summary>
        /// Copies a state variable change from outside into the matching cached field. The field is
        /// set directly rather than through the property, so no change notification goes back to
        /// the state variable.
        /// </summary>
        public override void                StateVariableValueChanged(TELTANEX.VALRIBEX.Storage.Object o, ushort svid)
        {
            foreach ( StateVariableItem item in StateVariableItems)
            {
                // A match needs both the owning object and the state variable ID, since IDs can
                // repeat across objects.
                if ( item.OBJ == o && item.svID == svid)
                {
                    switch ( item.nubIdx)
                    {
                        case ACTIVE_INDEX:
                            bool newActive = ( item.SV.UnitValue == 1.0 );
                            // The graph is invalidated only when the value really changed, which
                            // avoids redraws for repeated notifications.
                            if ( _Active != newActive )
                            {
                                _Active = newActive;
                                if ( Graph != null ) Graph.InvalidateEx();
                            }
                            break;

                        case OVEREASY_INDEX:
                            // The cast truncates, and this path applies no 0 to 10 check.
                            int newOverEasy = (int)item.SV.UnitValue;
                            if ( _OverEasy != newOverEasy )
                            {
                                _OverEasy = newOverEasy;
                                if ( Graph != null ) Graph.InvalidateEx();
                            }
                            break;

                        case THRESH_INDEX:
                            float newThreshold = (float)item.SV.UnitValue;
                            if ( _Threshold != newThreshold )
                            {
                                _Threshold = newThreshold;
                                if ( Graph != null ) Graph.InvalidateEx();
                            }
                            break;

                        case OVERSHOOT_INDEX:
                            float newOvershoot = (float)item.SV.UnitValue;
                            if ( _Overshoot != newOvershoot )
                            {
                                _Overshoot = newOvershoot;
                                if ( Graph != null ) Graph.InvalidateEx();
                            }
                            break;

                        case PEAKSTOP_INDEX:
                            bool newPeakStop = ( item.SV.UnitValue == 1.0 );
                            if ( _PeakStop != newPeakStop )
                            {
                                _PeakStop = newPeakStop;
                                if ( Graph != null ) Graph.InvalidateEx();
                            }
                            break;
                    }
                }
            }
        }       

        /// <summary>
        /// Numbers are written in the invariant format, and colours with the invariant converter.
        /// FromXml also reads a number written in the current culture.
        /// </summary>
        public override void                ToXml(XmlTextWriter w)
        {
            // Booleans and OverEasy use default ToString, which bool.Parse and int.Parse in
            // FromXml read back.
            w.WriteAttributeString("Active", _Active.ToString());
            w.WriteAttributeString("OverEasy", _OverEasy.ToString());
            w.WriteAttributeString("Threshold", _Threshold.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteAttributeString("Overshoot", _Overshoot.ToString(System.Globalization.CultureInfo.InvariantCulture));
            w.WriteAttributeString("PeakStop", _PeakStop.ToString());

            w.WriteAttributeString("PreColor", new ColorConverter().ConvertToInvariantString(_PreColor));
            w.WriteAttributeString("OverEasyColor", new ColorConverter().ConvertToInvariantString(_OverEasyColor));
            w.WriteAttributeString("LimitColor", new ColorConverter().ConvertToInvariantString(_LimitColor));
            w.WriteAttributeString("OvershootColor", new ColorConverter().ConvertToInvariantString(_OvershootColor));

            // This curve's attributes are written before the base class's output.
            base.ToXml(w);
        }

        public override void                FromXml(XmlTextReader r)
        {
            string tmp;

            // A missing attribute leaves the current value in place. Values go through the
            // property setters, so an attached curve pushes them to its state variables, and an
            // OverEasy outside 0 to 10 is ignored. Malformed text makes the parse calls throw.
            if ( ( tmp = r.GetAttribute("Active") ) != null ) Active = bool.Parse(tmp);
            if ( ( tmp = r.GetAttribute("OverEasy") ) != null ) OverEasy = int.Parse(tmp);
            if ( ( tmp = r.GetAttribute("Threshold") ) != null ) Threshold = telveroPEQCurve.ParseFloat(tmp);
            if ( ( tmp = r.GetAttribute("Overshoot") ) != null ) Overshoot = telveroPEQCurve.ParseFloat(tmp);
            if ( ( tmp = r.GetAttribute("PeakStop") ) != null )  PeakStop = bool.Parse(tmp);

            // Colours are read with the same invariant converter that ToXml uses, so saved names
            // and components round-trip.
            if ( ( tmp = r.GetAttribute("PreColor") ) != null ) PreColor = (Color)new ColorConverter().ConvertFromInvariantString(tmp);
            if ( ( tmp = r.GetAttribute("OverEasyColor") ) != null ) OverEasyColor = (Color)new ColorConverter().ConvertFromInvariantString(tmp);
            if ( ( tmp = r.GetAttribute("LimitColor") ) != null ) LimitColor = (Color)new ColorConverter().ConvertFromInvariantString(tmp);
            if ( ( tmp = r.GetAttribute("OvershootColor") ) != null ) OvershootColor = (Color)new ColorConverter().ConvertFromInvariantString(tmp);

            // The base class reads its own attributes after these settings have been applied.
            base.FromXml(r);
        }
    }
}
