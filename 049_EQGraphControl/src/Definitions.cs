using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace EQGraphControl
{
    #region Delegates

    #region Drag/Drop destinations

    public delegate void VoidFunctionDelegate();

    public delegate void FormWalkerCallback(Control ctrl, object args);

    #endregion


    #endregion


    #region Enum declarations

    // retrieves or sends a particular type of parameter
    // of the primary curve
    public enum ParameterIndex
    {
        /// <summary>
        /// Members take implicit values 0, 1, 2 and so on, so a default-initialized ParameterIndex
        /// is NONE. Inserting a member shifts every later value, which matters wherever these are
        /// stored or sent as integers.
        /// </summary>
        [Description("<none>")]
        NONE,

        [Description("Active")]
        ACTIVE,

        [Description("Frequency")]
        FREQUENCY,

        [Description("Gain")]
        GAIN,

        [Description("Q/Bandwidth")]
        Q,

        [Description("Slope")]
        SLOPE,

        [Description("Filter Type")]
        FILTER_TYPE,

        [Description("Q/Bandwidth/Slope Shared")]
        Q_SLOPE_SHARED,

        [Description("Q/Bandwidth/Slope Label")]
        Q_SLOPE_LABEL
    };


    public enum GraphDragType
    {
        NONE,
        CURVE,
        BLOCK
    }

    // filter genus
    // it would be nice to call this FilterType,
    // but that name already "belongs" to the
    // set of types of filters (e.g. 2nd order
    // highpass, 6th order lowpass)
    public enum FilterGenus
    {
        ALL_PASS,

        PARAMETRIC,

        NOTCH,

        SHELF,

        VARIABLE_Q,

        BESSEL,

        BUTTERWORTH,

        LINKWITZ_RILEY,

        DEESSER,

        [Description("LP BW")]
        LINEAR_PHASE_BRICKWALL,

        [Description("LP 24dB")]
        LINEAR_PHASE_24dB,

        [Description("LP 48dB ")]
        LINEAR_PHASE_48dB
    }


    /// <summary>
    /// Members are grouped by filter order, and the trailing digit in each name is that order. The
    /// FIR members carry no order digit. Values are implicit, so reordering or inserting members
    /// renumbers everything after the change.
    /// </summary>
    public enum FilterType
    {
        /// <summary>
        /// First-order group: all pass, shelves, and Butterworth/Bessel low and high pass.
        /// </summary>
        ALL_PASS_1,

        LOW_SHELF_1,

        HIGH_SHELF_1,


        LOWPASS_BUTTERWORTH_1,

        LOWPASS_BESSEL_1,

        HIGHPASS_BUTTERWORTH_1,

        HIGHPASS_BESSEL_1,


        /// <summary>
        /// Second-order group, the only one with parametric, notch and variable-Q types.
        /// </summary>
        ALL_PASS_2,

        PARAMETRIC_2,

        NOTCH_2,

        LOW_SHELF_2,

        HIGH_SHELF_2,

        LOWPASS_VARQ_2,

        HIGHPASS_VARQ_2,


        LOWPASS_BUTTERWORTH_2,

        LOWPASS_BESSEL_2,

        LOWPASS_LINKWITZ_RILEY_2,

        HIGHPASS_BUTTERWORTH_2,

        HIGHPASS_BESSEL_2,

        HIGHPASS_LINKWITZ_RILEY_2,


        /// <summary>
        /// Odd orders have no Linkwitz-Riley entries; those appear only at orders 2, 4, 6 and 8.
        /// </summary>
        LOWPASS_BUTTERWORTH_3,

        LOWPASS_BESSEL_3,

        HIGHPASS_BUTTERWORTH_3,

        HIGHPASS_BESSEL_3,


        LOWPASS_BUTTERWORTH_4,

        LOWPASS_BESSEL_4,

        LOWPASS_LINKWITZ_RILEY_4,

        HIGHPASS_BUTTERWORTH_4,

        HIGHPASS_BESSEL_4,

        HIGHPASS_LINKWITZ_RILEY_4,


        LOWPASS_BUTTERWORTH_5,

        LOWPASS_BESSEL_5,

        HIGHPASS_BUTTERWORTH_5,

        HIGHPASS_BESSEL_5,


        LOWPASS_BUTTERWORTH_6,

        LOWPASS_BESSEL_6,

        LOWPASS_LINKWITZ_RILEY_6,

        HIGHPASS_BUTTERWORTH_6,

        HIGHPASS_BESSEL_6,

        HIGHPASS_LINKWITZ_RILEY_6,


        LOWPASS_BUTTERWORTH_7,

        LOWPASS_BESSEL_7,

        HIGHPASS_BUTTERWORTH_7,

        HIGHPASS_BESSEL_7,


        LOWPASS_BUTTERWORTH_8,

        LOWPASS_BESSEL_8,

        LOWPASS_LINKWITZ_RILEY_8,

        HIGHPASS_BUTTERWORTH_8,

        HIGHPASS_BESSEL_8,

        HIGHPASS_LINKWITZ_RILEY_8,


        LOWPASS_FIR,

        HIGHPASS_FIR,

        BANDPASS_FIR
    }


    // the type of curve
    public enum CurveType
    {
        /// <summary>
        /// NONE is 0, so a CurveType field left uninitialized means no curve type.
        /// </summary>
        NONE,

        GRAPHIC_EQ,

        PARAMETRIC_EQ,

        CROSSOVER,

        NOTCH,

        DEESSER,

        FIR
    }

    // the style to use when filling the curve
    // between its top edge and a horizontal line
    // at zero dB
    public enum CurveFillStyle
    {
        /// <summary>
        /// ZERO_FILL is 0 and therefore the default fill style.
        /// </summary>
        ZERO_FILL,

        BANDPASS_FILL,

        BASE_FILL,

        // The spellings the panels use: filled down to the base line, and the plain (dotted) curve.
        FILL_CURVE_AND_BASE = BASE_FILL,
        Dot = ZERO_FILL,
        FillArea = ZERO_FILL
    }

    // determines whether a filter is a lowpass or highpass filter
    // or (0) none (other than 2 all pass filters)
    public enum FilterHiLow
    {
        NONE,

        LOWPASS,

        HIGHPASS
    }

    // determines when to show a nub
    public enum NubDrawWhen
    {
        // draw it whenever the mouse is not over it
        NEVER,

        // draw it only when the associated curve is selected
        SELECTED,

        // draw it only while the mouse button is pressed on the
        // nub or the mouse is over the curve and over the nub.
        ACTIVE,

        // always draw it
        ALWAYS,

        // same as SELECTED for primary nubs, ALWAYS for
        // secondary nubs.  Useful for drawing nub asociated
        // with secondary q/band/slope knob
        SECONDARYWHENSELECTED,

        // The spellings the panels use.
        WhenSelected = SELECTED,
        Always = ALWAYS,
        NubDrawAlways = ALWAYS,
        NovCCP = SELECTED
    }

    // determines which type of nub should be drawn (a primary or
    // secondary nub or both)
    public enum NubDrawWhich
    {
        NONE,

        PRIMARY,

        SECONDARY,

        ALL,

        // The spellings the panels use: both kinds, and the selected (else the first) one.
        Both = ALL,
        SELECTEDORHIEST = PRIMARY
    }

    // determines the shape of the nub that is drawn
    public enum NubDrawStyle
    {
        CIRCLE,

        SQUARE,

        DIAMOND,

        POINTER,

        CIRCLEDNUMBER
    }


    /// <summary>
    /// Names mirror the Control On* mouse handlers so a parent can tell which handler the event
    /// came from. Mouse moves also have their own RouteMouseMove path.
    /// </summary>
    public enum RoutedMouseEvent
    {
        OnMouseDown,

        OnMouseUp,

        OnMouseClick,

        OnMouseDoubleClick,

        OnMouseMove
    }

    public enum VertexOperation
    {
        NONE,

        ADD,

        DELETE
    }

    #endregion

    #region Structs

    /// <summary>
    /// As a struct this is copied on assignment, so changing a copy leaves the original unchanged.
    /// A default instance has ALL_PASS_1, ALL_PASS, FilterHiLow.NONE, order 0 and null labels.
    /// </summary>
    public struct FilterSpec
    {
        public FilterType _type;

        public FilterGenus _genus;

        public FilterHiLow _hiLow;

        /// <summary>
        /// Expected to agree with the digit in _type's name; nothing here enforces that.
        /// </summary>
        public int _order;

        public bool _useQSlope;

        // added to be able to manage filter specs
        // from something other than a curve bank,
        // which will make it easier to reuse this code
        public string _label;

        public string _shortLabel;
    }



    #endregion


    #region IDrawControl declaration

    public interface IDrawControl
    {
        // the left x position of the control
        int Left { get; set; }

        // the top y position of the control
        int Top { get; set; }

        // the width of the control
        int Width { get; set; }

        // the height of the control
        int Height { get; set; }

        // draw the control a pen of a desired color
        // (draw it, don't fill it)
        // where (0,0) is topleft corner of control (not topleft of entire form!)
        void Draw(Graphics g);
    }

    #endregion



    #region Nub-related Enums & Classes

    public interface IHProRegionButton
    {
        bool HitTest(int xx, int yy);
        Control DesignerControl { get; }
        Point[] Vertices { get; set; }

        // used to add make it simple to create a nice undo object when vertices are added/deleted
        // caller can then call DoVertexOperation() at a later point to actually add or delete
        // the vertex
        VertexOperation GetVertexOperation(Point pnt);
        /// <summary>
        /// Takes no point, so it acts on the operation last found by GetVertexOperation; call that
        /// first.
        /// </summary>
        void DoVertexOperation();
        /// <summary>
        /// Takes both vertex arrays so an undo entry can restore the old set or reapply the new
        /// one.
        /// </summary>
        void MakeVertexChangeUndo(Point[] origVerts, Point[] newVerts);
    }

    public interface IHProRegionButtonParent
    {
        /// <summary>
        /// The sender lets one parent tell apart several region buttons that share it.
        /// </summary>
        void RouteMouseEvent(IHProRegionButton sender, MouseEventArgs e, RoutedMouseEvent eventType);
        void RouteMouseMove(IHProRegionButton sender, MouseEventArgs e);
        /// <summary>
        /// Carries no sender, so the parent cannot tell which button the mouse left.
        /// </summary>
        void RouteMouseLeave(EventArgs e);
    }

    #endregion

    /// <summary>
    /// Callback that receives a PropertyAttributes object to fill in or adjust.
    /// </summary>
    public delegate void PropertyAttributesProvider(PropertyAttributes propertyAttributes);
    /// <summary>
    /// Only the sender is passed; the handler must read whatever it converts from that object.
    /// </summary>
    public delegate void QBandwidthConvertHandler(object sender);
}

// The image and fast-drawing types keep the namespace the device panels name them by.
namespace TELTANEX.VALRIBEX.Controls
{
    public enum ResType
    {
        THIS_DLL,
        FILE,
        UNKNOWN,
        SPECIAL,
        // An image handed in directly (from a stream or bitmap); img and BITMAP are other spellings.
        Normal,
        img = Normal,
        BITMAP = Normal,
        // An image from a form's Windows (.resx) resources.
        kWinRes
    }

    #region IDrawFastControl declaration

    // an interface used to draw things quickly
    public interface IDrawFastControl
    {
        // this method actually draws/redraws; use invalidate/refresh/update to cause it to be called
        void DrawFast(Graphics gr);

        // required to determine which portion of the form to set when calling invalidate
        Rectangle ControlRectangle { get; }

        void InvalidateEx();
    }

    #endregion
}
