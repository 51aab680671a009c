/*
 * Maintains a shared bitmap of level meters and the meter items drawn into it. The outer view
 * model creates the meter bitmap and registers itself in a static list guarded by LockObject. It
 * also keeps every item the bitmap hands back, so Dispose can release them together. Each
 * MeterMapItem keeps one-row pixel templates and, on each CalcDirtyRegion call, fills a single row
 * of pixels, picks the rectangle it covers and reports the byte counts for that rectangle. Meters
 * that are not gain-reduction meters redraw only the change in lit length since the last call.
 * Gain-reduction meters pick a layout from GainReductionValue and OutputMeterValue and can also
 * hand out an extra red or black row. The display-position setters keep the prior value, which the
 * delta-rectangle helpers compare against the new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using TELTANEX.VALRIBEX.Storage;

namespace RalreRex.ViewModels
{
    public class QMeterMapViewModel : IDisposable
    {
        #region Fields
        #region Static
        /// <summary>
        /// Registry of live instances: the constructor adds each new model and Dispose removes it,
        /// both while holding LockObject.
        /// </summary>
        static readonly List<QMeterMapViewModel> Models = new List<QMeterMapViewModel>();
        static readonly Color alphaBlack = Color.FromArgb(0, 0, 0, 0);
        /// <summary>
        /// Public lock shared by all instances; it guards Models and is held for the whole of
        /// Dispose, so other code taking it cannot run at the same time as a teardown.
        /// </summary>
        public static object LockObject = new object();
        #endregion Static
        /// <summary>
        /// Typed as FrameworkElement for the Map property but only ever assigned a PMQMeterBitmap
        /// here; it is cast back when meters are added or disposed, and becomes null after Dispose.
        /// </summary>
        FrameworkElement _map;
        /// <summary>
        /// Items returned by the bitmap in AddMeter, kept so Dispose can dispose each one; the
        /// Meters property exposes this same list, not a copy.
        /// </summary>
        readonly List<MeterMapItem> _meters = new List<MeterMapItem>();
        #endregion Fields

        /// <summary>
        /// Creates the bitmap with a new timer-sharing service and the given pixel size, then
        /// registers the instance in Models under LockObject.
        /// </summary>
        public QMeterMapViewModel(int pixelWidth, int pixelHeight, Uri imageSource)
        {
            _map = new Components.PMQMeterBitmap(new Components.DispatcherTimerSharingService(),
                pixelWidth, pixelHeight);
            lock (LockObject)
            {
                Models.Add(this);
            }
        }

        /// <summary>
        /// A second call finds _map null and the list empty, so nothing is disposed twice.
        /// </summary>
        public void Dispose()
        {
            lock (LockObject)
            {
                Models.Remove(this);
                if (_map != null)
                {
                    (_map as Components.PMQMeterBitmap).Dispose();

                    _map = null;
                }
                foreach (var meter in _meters)
                {
                    meter.Dispose();
                }
                _meters.Clear();
            }
        }

        public FrameworkElement Map
        {
            get
            {
                return _map;
            }
        }

        public List<MeterMapItem> Meters
        {
            get { return _meters; }
        }

        /// <summary>
        /// Keeps the created item in _meters so Dispose releases it; must run before Dispose, while
        /// _map still refers to the bitmap, or the cast yields null.
        /// </summary>
        public Components.QSubrangedViewModel AddMeter(CircuitableGriddedNodeCollection model, Point location, Size size, Color foreground, Color background, int bandpassIndex)
        {
            var meter = (_map as Components.PMQMeterBitmap).AddMeter(model, location, size, foreground, background, bandpassIndex);
            _meters.Add(meter);
            return meter;
        }

        /// <summary>
        /// One meter drawn into the shared bitmap: a single-row scratch buffer, prebuilt foreground
        /// and background rows, and the positions and lit length that CalcDirtyRegion compares to
        /// report only what changed.
        /// </summary>
        public class MeterMapItem : Components.QSubrangedViewModel
        {
            #region Fields


            /// <summary>
            /// Output values at or below -40 count as off in CalcDirtyRegion's gain-reduction
            /// branches; the default OutputMeterValue of -80 starts the meter in that state.
            /// </summary>
            private const int METER_MINIMUM_DISPLAY_VALUE = -40;
            private const int METER_MAXIMUM_DISPLAY_VALUE = 0;
            /// <summary>
            /// Copies the components of Colors.Transparent, whose alpha is zero, so
            /// ShowMeterMap(false) fills both row templates with invisible pixels.
            /// </summary>
            private static readonly Color OfflineColor = Color.FromArgb(Colors.Transparent.A, Colors.Transparent.R, Colors.Transparent.G, Colors.Transparent.B);
            /// <summary>
            /// Scratch row of _pixelRowLength * _bytesPerPixel bytes; CalcDirtyRegion writes one
            /// row into it and hands it out through its pixels parameter.
            /// </summary>
            private byte[] _pixels;
            private readonly int _pixelRowLength;
            private readonly int _bytesPerPixel;
            private Color _foreground;
            private Color _background;
            /// <summary>
            /// Prebuilt rows holding each pixel as B, G, R, A starting every _bytesPerPixel bytes;
            /// CalcDirtyRegion copies from them, and ShowMeterMap rebuilds them.
            /// </summary>
            private byte[] _rowForeground;
            private byte[] _rowBackground;
            /// <summary>
            /// Copied from the model: IsGsoe makes the meter run along its width instead of its
            /// height, and IsLeftOrientation mirrors the x position of horizontal fills and delta
            /// rectangles.
            /// </summary>
            public readonly bool IsGsoe;
            public readonly bool IsLeftOrientation;
            #endregion Fields

            public double OutputMeterValue { get; set; } = -80;

            /// <summary>
            /// Starts at 1, so the first gain-reduction delta is measured from position 1.
            /// </summary>
            public double PreviousGainReductionMeterDisplayPosition { get; set; } = 1;
            #region Constructors

            /// <summary>
            /// Builds both templates once, one pixel per column of the truncated width, and sets
            /// RedrawMeter so the first CalcDirtyRegion call rebuilds the whole meter. Example:
            /// width 10 and bytesPerPixel 4 give 40-byte rows, with bytes 0 to 3 holding the first
            /// pixel's B, G, R, A.
            /// </summary>
            public MeterMapItem(CircuitableGriddedNodeCollection model, Point location, Size size, int bytesPerPixel, Color foreground, Color background, int bandpassIndex, Foundation.Interfaces.IQSubrangedModel submodel)
                : base(submodel)
            {
                _location = location;
                IsGsoe = model.IsStackedOnEnd;
                IsLeftOrientation = model.IsLeftSide;
                _size = size;
                BandpassIndex = bandpassIndex;
                _foreground = foreground;
                _background = background;
                OnlineForeground = foreground;
                OnlineBackground = background;
                _bytesPerPixel = bytesPerPixel;
                _pixelRowLength = (int)_size.Width;
                // The buffers hold one row only; the meter's height plays no part in their size.
                int totalCount = _pixelRowLength * _bytesPerPixel;
                _pixels = new byte[totalCount];
                _rowForeground = new byte[totalCount];
                _rowBackground = new byte[totalCount];
                for (int i = 0; i < _pixelRowLength; i++)
                {
                    var ii = i * _bytesPerPixel;
                    _rowForeground[ii++] = _foreground.B;
                    _rowForeground[ii++] = _foreground.G;
                    _rowForeground[ii++] = _foreground.R;
                    _rowForeground[ii] = _foreground.A;
                    ii = i * _bytesPerPixel;
                    _rowBackground[ii++] = _background.B;
                    _rowBackground[ii++] = _background.G;
                    _rowBackground[ii++] = _background.R;
                    _rowBackground[ii] = _background.A;
                }
                RedrawMeter = true;
            }
            /// <summary>
            /// Drops the pixel buffers before base disposal; ShowMeterMap and CalcDirtyRegion index
            /// these buffers, so neither may run afterwards.
            /// </summary>
            public override void Dispose()
            {
                _pixels = null;
                _rowForeground = null;
                _rowBackground = null;
                base.Dispose();
            }
            #endregion Constructors

            /// <summary>
            /// Changed only by the OutputMeterDisplayPosition setter, so it holds the value that
            /// property had before its latest assignment.
            /// </summary>
            public double PreviousOutputMeterDisplayPosition { get; private set; }

            private double _outputMeterDisplayPosition;

            public double OutputMeterDisplayPosition
            {
                get
                {
                    return _outputMeterDisplayPosition;
                }

                // Every assignment shifts the old value into PreviousOutputMeterDisplayPosition;
                // assigning the same value twice leaves previous and current equal, so the next
                // output delta rectangle is empty.
                set
                {
                    PreviousOutputMeterDisplayPosition = _outputMeterDisplayPosition;
                    _outputMeterDisplayPosition = value;
                }
            }
            private double _gainReductionMeterDisplayPosition;

            public double GainReductionMeterDisplayPosition
            {
                get
                {
                    return _gainReductionMeterDisplayPosition;
                }

                // Same shift as the output setter, feeding the previous value that
                // CalculateDirtyRegionsForGainReductionMeter compares against.
                set
                {
                    PreviousGainReductionMeterDisplayPosition = _gainReductionMeterDisplayPosition;
                    _gainReductionMeterDisplayPosition = value;
                }
            }
            /// <summary>
            /// Only its sign is tested: negative selects the layouts that paint red, zero or above
            /// the ones that do not.
            /// </summary>
            public double GainReductionValue { get; set; }


            /// <summary>
            /// Set to the constructor's colors; changing it takes effect only at the next
            /// ShowMeterMap(true), which copies it into the row templates.
            /// </summary>
            public Color OnlineForeground { get; set; }

            /// <summary>
            /// While true, CalcDirtyRegion treats the call as a full redraw; every branch except
            /// the final gain-reduction else clears it.
            /// </summary>
            public bool RedrawMeter { get; set; }

            public Color OnlineBackground { get; set; }

            /// <summary>
            /// Rebuilds both row templates from the online or offline colors, then raises
            /// VisibilityChanged; it does not set RedrawMeter, so the new colors appear only in
            /// rows CalcDirtyRegion writes afterwards.
            /// </summary>
            public void ShowMeterMap(bool showMeter)
            {
                if (showMeter)
                {
                    _foreground = OnlineForeground;
                    _background = OnlineBackground;
                }
                else
                {
                    _foreground = OfflineColor;
                    _background = OfflineColor;
                }
                for (int i = 0; i < _pixelRowLength; i++)
                {
                    int indx = i * _bytesPerPixel;
                    _rowForeground[indx] = _foreground.B;
                    _rowBackground[indx++] = _background.B;
                    _rowForeground[indx] = _foreground.G;
                    _rowBackground[indx++] = _background.G;
                    _rowForeground[indx] = _foreground.R;
                    _rowBackground[indx++] = _background.R;
                    _rowForeground[indx] = _foreground.A;
                    _rowBackground[indx] = _background.A;
                }
                if(VisibilityChanged!=null)
                    VisibilityChanged(this);
            }

            public int BandpassIndex { get; private set; }

            /// <summary>
            /// Lit length in pixels for the non-gain-reduction path; -1 means nothing has been
            /// drawn and forces a full redraw, and the gain-reduction layouts set it to the full
            /// length.
            /// </summary>
            private int _height = -1;

            public event MeterVisibilityChangedHandler VisibilityChanged;
            public delegate void MeterVisibilityChangedHandler(MeterMapItem meter);

            /// <summary>
            /// Empty overrides: these base-class hooks do nothing for a meter item.
            /// </summary>
            protected override void AssessMixedState()
            {
            }

            protected override void AssessControlAttachMode()
            {
            }

            /// <summary>
            /// Passes the unit value of each state variable item to the base CalculateValue and
            /// returns its result.
            /// </summary>
            public double GetCalculatedValue()
            {
                return CalculateValue(StateVariableItems.Select(svi => svi.SV.UnitValue));
            }

            /// <summary>
            /// This method calculates the dirty region for this bitmap and also returns any pixels that make up the overall bitmap
            /// that need to be rewritten based on this region.  To deal with the somewhat complex containment that is required to deal with
            /// wrap around resources for both side-by-side and stacked-on-end meter, an additional pixels1 array is reuqired to harbor the backup information.
            /// </summary>
            public int CalcDirtyRegion(out Int32Rect rect, out List<Int32Rect> dirtyRegions, out byte[] pixels, out int pixelByteCount, out int stride, bool redrawWholeMeter)
            {
                // A pending RedrawMeter overrides the caller's flag, so the first call after
                // construction always rebuilds the meter.
                if (this.RedrawMeter)
                    redrawWholeMeter = true;

                int currentValue;
                // Meter length in pixels along its direction of travel: the width for horizontal
                // meters, the height otherwise. Example: a 10 by 100 vertical meter gives 100.
                int dipShadow = IsGsoe ? (int)Size.Width : (int)Size.Height;
                // The extra rows are cleared on each call; pixelByteHeight and
                // blackpixelByteHeight are not, so read them only while their arrays are non-null.
                pixels1 = null;
                blackpixels1 = null;
                // Every gain-reduction layout rebuilds the full meter rectangle, while
                // dirtyRegions separately carries the delta rectangles from the display positions.
                if (IsGainReduction)
                {
                    dirtyRegions = CalculateDirtyRegionsForGainReductionMeter();
                    // Both off: the whole meter gets the foreground row. For a vertical meter of
                    // length 100 and row width 10 at 4 bytes per pixel, stride is 40,
                    // pixelByteCount 4000, rect is (0, 0, 10, 100), and the method returns 100.
                    if (GainReductionValue >= 0 && OutputMeterValue <= METER_MINIMUM_DISPLAY_VALUE)
                    { 
                        //All off
                        pixels1 = null;
                        _height = dipShadow;
                        currentValue = _height;
                        RedrawMeter = false;

                        stride = _bytesPerPixel * (IsGsoe ? dipShadow : _pixelRowLength);
                        pixelByteCount = stride * (IsGsoe ? (int)Size.Height : Math.Abs(currentValue));
                        pixels = _pixels;
                        byte[] pushValues = currentValue > 0 ? _rowForeground : _rowBackground;
                        int x = 0;
                        int width = Math.Abs(currentValue);
                        if (IsGsoe)
                        {
                            // Width equals the full length here, so x stays 0 in both
                            // orientations.
                            if (!IsLeftOrientation)
                                x = dipShadow - width;
                            rect = new Int32Rect(x, 0, width, (int)Size.Height);
                        }
                        else
                            rect = new Int32Rect(0, x, _pixelRowLength, width);
                        // Only one row of stride bytes is written, while pixelByteCount spans the
                        // whole rectangle.
                        Buffer.BlockCopy(pushValues, 0, pixels, 0, stride);
                    }
                    else if (GainReductionValue < 0 && OutputMeterValue <= METER_MINIMUM_DISPLAY_VALUE)
                    {
                        //Output & GR
                        _height = dipShadow;
                        RedrawMeter = false;
                        // Signed offset from full scale: relative position times length, minus the
                        // length. Example: a relative position of 0.25 with length 100 gives 25 -
                        // 100 = -75.
                        currentValue = (int)Math.Round(UnitPositionToRelativePosition(Position) * (double)dipShadow) - _height;

                        stride = _bytesPerPixel * (IsGsoe ? Math.Abs(dipShadow) : _pixelRowLength);
                        pixelByteCount = stride * (IsGsoe ? (int)this.Size.Height : dipShadow);
                        pixels = _pixels;

                        // Working copy of the foreground row, so red can be painted over it
                        // without altering the template.
                        var psuhtoallValues = new byte[stride];
                        Buffer.BlockCopy(_rowForeground, 0, psuhtoallValues, 0, stride);

                        int x = 0;
                        int width = dipShadow;
                        if (!IsGsoe)
                        {
                            rect = new Int32Rect(0, x, _pixelRowLength, width);
                            // Adding the negative offset back gives the rounded relative length,
                            // turning -75 into 25, unless Position is exactly 0.5, which takes the
                            // full length.
                            var currentVal = Position.Equals(0.5) ? dipShadow : dipShadow - (int)-currentValue;
                            Buffer.BlockCopy(psuhtoallValues, 0, pixels, 0, stride);
                            if (currentVal != 0)
                            {
                                byte[] redcolors = new byte[stride];
                                for (int i = 0; i < stride; i++)
                                {
                                    redcolors[i++] = Colors.Red.B;
                                    redcolors[i++] = Colors.Red.G;
                                    redcolors[i++] = Colors.Red.R;
                                    redcolors[i] = Colors.Red.A;
                                }
                                // The red row leaves through pixels1, with pixelByteHeight bytes
                                // to cover; at Position 0.5 that count is zero. Example: stride 40
                                // and 25 rows give 1000.
                                pixelByteHeight = Position.Equals(0.5) ? 0: stride * Math.Abs(currentVal);
                                pixels1 = new byte[stride];
                                Buffer.BlockCopy(redcolors, 0, pixels1, 0, stride);
                            }
                        }
                        else
                        {
                            rect = new Int32Rect(x, 0, width, (int)Size.Height);
                            int currentVal = (int)Math.Round(UnitPositionToRelativePosition(Position) * (double)dipShadow) - _height;
                            int currentValue2 = _bytesPerPixel * Math.Abs(currentVal);
                            // Horizontal meters paint red into the row itself: |offset| pixels at
                            // the row's end without left orientation, at its start with it.
                            // Example: an offset of -75 at 4 bytes per pixel paints 300 bytes.
                            if (currentVal != 0)
                            {
                                if (!IsLeftOrientation)
                                {
                                    // Walks backward writing A, R, G, B, so each pixel still lies
                                    // in memory as B, G, R, A.
                                    for (int i = stride - 1; i > stride - currentValue2; i--)
                                    {
                                        psuhtoallValues[i--] = Colors.Red.A;
                                        psuhtoallValues[i--] = Colors.Red.R;
                                        psuhtoallValues[i--] = Colors.Red.G;
                                        psuhtoallValues[i] = Colors.Red.B;
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < currentValue2; i++)
                                    {
                                        psuhtoallValues[i++] = Colors.Red.B;
                                        psuhtoallValues[i++] = Colors.Red.G;
                                        psuhtoallValues[i++] = Colors.Red.R;
                                        psuhtoallValues[i] = Colors.Red.A;
                                    }
                                }
                            }
                            Buffer.BlockCopy(psuhtoallValues, 0, pixels, 0, stride);
                        }
                    }
                    else if (GainReductionValue < 0 && OutputMeterValue > METER_MINIMUM_DISPLAY_VALUE)
                    {
                        //Output
                        _height = dipShadow;
                        // Output visible with negative gain reduction: a blue row, red marking as
                        // in the previous layout, and a black run sized from
                        // OutputMeterDisplayPosition.
                        RedrawMeter = false;
                        currentValue = (int)Math.Round(UnitPositionToRelativePosition(Position) * (double)dipShadow) - _height;

                        stride = _bytesPerPixel * (IsGsoe ? Math.Abs(dipShadow) : _pixelRowLength);
                        pixelByteCount = stride * (IsGsoe ? (int)this.Size.Height : dipShadow);
                        pixels = _pixels;

                        // Blue working row built pixel by pixel, since neither template holds
                        // blue.
                        byte[] pushoFoutputvalues = new byte[stride];
                        for (int i = 0; i < stride; i++)
                        {
                            pushoFoutputvalues[i++] = Colors.Blue.B;
                            pushoFoutputvalues[i++] = Colors.Blue.G;
                            pushoFoutputvalues[i++] = Colors.Blue.R;
                            pushoFoutputvalues[i] = Colors.Blue.A;
                        }
                        int x = 0;
                        int width = dipShadow;
                        if (!IsGsoe)
                        {
                            rect = new Int32Rect(0, x, _pixelRowLength, width);
                            var currentVal = Position.Equals(0.5) ? dipShadow : dipShadow - (int)-currentValue;
                            Buffer.BlockCopy(pushoFoutputvalues, 0, pixels, 0, stride);
                            if (currentVal != 0)
                            {
                                byte[] redcolors = new byte[stride];
                                for (int i = 0; i < stride; i++)
                                {
                                    redcolors[i++] = Colors.Red.B;
                                    redcolors[i++] = Colors.Red.G;
                                    redcolors[i++] = Colors.Red.R;
                                    redcolors[i] = Colors.Red.A;
                                }
                                pixelByteHeight = Position.Equals(0.5) ? 0 : stride * Math.Abs(currentVal);
                                pixels1 = new byte[stride];
                                Buffer.BlockCopy(redcolors, 0, pixels1, 0, stride);
                            }
                            if (!Position.Equals(0.5))
                                //Black body
                            {
                                // The two subtractions cancel, so currentVal2 equals pixelsToDraw.
                                // Example: output position 0.6 with length 100 gives 60 and a
                                // blackpixelByteHeight of 60 * stride.
                                var pixelsToDraw = (int)Math.Round(OutputMeterDisplayPosition * (double)dipShadow);

                                int currentVal2 = dipShadow - pixelsToDraw;
                                currentVal2 = dipShadow - currentVal2;
                                if (currentVal2 != 0)
                                {
                                    byte[] blackcolors = new byte[stride];
                                    for (int i = 0; i < stride; i++)
                                    {
                                        blackcolors[i++] = Colors.Black.B;
                                        blackcolors[i++] = Colors.Black.G;
                                        blackcolors[i++] = Colors.Black.R;
                                        blackcolors[i] = Colors.Black.A;
                                    }
                                    blackpixelByteHeight = stride * Math.Abs(currentVal2);
                                    blackpixels1 = new byte[stride];
                                    Buffer.BlockCopy(blackcolors, 0, blackpixels1, 0, stride);
                                }
                            }

                        }
                        else
                        {
                            rect = new Int32Rect(x, 0, width, (int)Size.Height);
                            // currentVal is the rounded relative length, currentValue2 its offset
                            // from full, and currentValue3 that offset in bytes.
                            int currentVal = (int)Math.Round(UnitPositionToRelativePosition(Position) * (double)dipShadow);
                            int currentValue2 = currentVal - _height;
                            int currentValue3 = _bytesPerPixel * Math.Abs(currentValue2);
                            // Kept after the red fill so the black fill continues from where red
                            // stopped. Example: a 400-byte row and a 75-pixel offset leave it at
                            // 300 with left orientation and at 99 without; with no red it stays 0.
                            int counterVar = 0;
                            if (currentValue2 != 0)
                            {
                                if (!IsLeftOrientation)
                                {
                                    counterVar = stride - 1;
                                    for (; counterVar >= stride - currentValue3; counterVar--)
                                    {
                                        pushoFoutputvalues[counterVar--] = Colors.Red.A;
                                        pushoFoutputvalues[counterVar--] = Colors.Red.R;
                                        pushoFoutputvalues[counterVar--] = Colors.Red.G;
                                        pushoFoutputvalues[counterVar] = Colors.Red.B;
                                    }
                                }
                                else
                                {
                                    counterVar = 0;
                                    for (; counterVar < currentValue3; counterVar++)
                                    {
                                        pushoFoutputvalues[counterVar++] = Colors.Red.B;
                                        pushoFoutputvalues[counterVar++] = Colors.Red.G;
                                        pushoFoutputvalues[counterVar++] = Colors.Red.R;
                                        pushoFoutputvalues[counterVar] = Colors.Red.A;
                                    }
                                }
                            }
                            {
                                // The black run reaches byte _bytesPerPixel * (length -
                                // round(outputPosition * length)). Example: output 0.1 with length
                                // 100 gives 90 pixels, so after 300 red bytes black fills bytes
                                // 300 to 359 with left orientation.
                                var pixelsToDraw = (int)Math.Round(OutputMeterDisplayPosition * (double)dipShadow);
                                currentVal = dipShadow - pixelsToDraw;
                                int currentValue5 = _bytesPerPixel * Math.Abs(currentVal);
                                if (currentVal != 0)
                                {
                                    if (IsLeftOrientation)
                                        for (; counterVar < currentValue5; counterVar++)
                                    {
                                        pushoFoutputvalues[counterVar++] = Colors.Black.B;
                                        pushoFoutputvalues[counterVar++] = Colors.Black.G;
                                        pushoFoutputvalues[counterVar++] = Colors.Black.R;
                                        pushoFoutputvalues[counterVar] = Colors.Black.A;
                                    }
                                    else
                                    {
                                        // Moves downward from counterVar while above byte stride -
                                        // currentValue5, writing A, R, G, B.
                                        for(;counterVar > stride - currentValue5; counterVar--)
                                    {
                                        pushoFoutputvalues[counterVar--] = Colors.Black.A;
                                        pushoFoutputvalues[counterVar--] = Colors.Black.R;
                                        pushoFoutputvalues[counterVar--] = Colors.Black.G;
                                        pushoFoutputvalues[counterVar] = Colors.Black.B;
                                    }
                                    }
                                }
                            }
                            Buffer.BlockCopy(pushoFoutputvalues, 0, pixels, 0, stride);
                        }

                    }
                    else if (GainReductionValue >= 0 && OutputMeterValue > METER_MINIMUM_DISPLAY_VALUE)
                    {
                        //nothing
                        _height = dipShadow;
                        RedrawMeter = false;
                        // Output only: a blue row plus black sized from
                        // OutputMeterDisplayPosition; currentValue is the offset from full.
                        // Example: position 0.6 with length 100 gives 60 - 100 = -40.
                        currentValue = (int)Math.Round(OutputMeterDisplayPosition * (double)dipShadow) - _height;

                        stride = _bytesPerPixel * (IsGsoe ? Math.Abs(dipShadow) : _pixelRowLength);
                        pixelByteCount = stride * (IsGsoe ? (int)this.Size.Height : dipShadow);
                        pixels = _pixels;

                        var psuhtoallValues = new byte[stride];
                        for (int i = 0; i < stride; i++)
                        {
                            psuhtoallValues[i++] = Colors.Blue.B;
                            psuhtoallValues[i++] = Colors.Blue.G;
                            psuhtoallValues[i++] = Colors.Blue.R;
                            psuhtoallValues[i] = Colors.Blue.A;
                        }

                        int x = 0;
                        int width = dipShadow;
                        if (!IsGsoe)
                        {
                            rect = new Int32Rect(0, x, _pixelRowLength, width);
                            // Both are reset here, so no value from an earlier call survives into
                            // this layout.
                            pixels1 = null;
                            pixelByteHeight = 0;

                            // Converts back to the rounded lit length, -40 giving 60, which
                            // becomes the black row's height. At position exactly 1 it is forced
                            // to 0, so no black row is made and the return becomes the full
                            // length.
                            var currentVal = OutputMeterDisplayPosition.Equals(1d) ? 0 : dipShadow - Math.Abs(currentValue);
                            Buffer.BlockCopy(psuhtoallValues, 0, pixels, 0, stride);
                            if (currentVal != 0)
                            {
                                byte[] blackcolors = new byte[stride];
                                for (int i = 0; i < stride; i++)
                                {
                                    blackcolors[i++] = Colors.Black.B;
                                    blackcolors[i++] = Colors.Black.G;
                                    blackcolors[i++] = Colors.Black.R;
                                    blackcolors[i] = Colors.Black.A;
                                }
                                pixelByteHeight = stride * Math.Abs(currentVal);
                                pixels1 = new byte[stride];
                                Buffer.BlockCopy(blackcolors, 0, pixels1, 0, stride);
                            }
                            else
                                currentValue = dipShadow;
                        }
                        else
                        {
                            rect = new Int32Rect(x, 0, width, (int)Size.Height);
                            // Horizontal meters blacken |offset| pixels of the row: at its end
                            // without left orientation, at its start with it. A zero offset draws
                            // no black and returns the full length.
                            int currentVal2 = _bytesPerPixel * Math.Abs(currentValue);
                            if (currentValue != 0)
                            {
                                if (!IsLeftOrientation)
                                {
                                    for (int i = stride - 1; i > stride - currentVal2; i--)
                                    {
                                        psuhtoallValues[i--] = Colors.Black.A;
                                        psuhtoallValues[i--] = Colors.Black.R;
                                        psuhtoallValues[i--] = Colors.Black.G;
                                        psuhtoallValues[i] = Colors.Black.B;
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < currentVal2; i++)
                                    {
                                        psuhtoallValues[i++] = Colors.Black.B;
                                        psuhtoallValues[i++] = Colors.Black.G;
                                        psuhtoallValues[i++] = Colors.Black.R;
                                        psuhtoallValues[i] = Colors.Black.A;
                                    }
                                }
                            }
                            else
                                currentValue = dipShadow;
                            Buffer.BlockCopy(psuhtoallValues, 0, pixels, 0, stride);
                        }
                    }
                    else
                    {
                        // Reached only when one of the two values is NaN, since every other pair
                        // satisfies one of the four tests; nothing is drawn and RedrawMeter is
                        // left as it was.
                        pixels = null;
                        stride = 0;
                        rect = Int32Rect.Empty;
                        pixelByteCount = 0;
                        currentValue = 0;
                    }
                }
                else
                {
                    // Draws only the pixels between the lit length stored in _height and the new
                    // one.
                    dirtyRegions = new List<Int32Rect>();
                    // On the first call or a forced redraw, the whole length is treated as lit and
                    // then removed, which paints the full meter in the background color and leaves
                    // _height at 0.
                    if (_height == -1 || redrawWholeMeter)
                    {
                        _height = dipShadow;
                        currentValue = -_height;
                        RedrawMeter = false;
                    }
                    else
                    {
                        // Change in lit pixels since the last call. Example: relative position
                        // 0.3, length 100 and _height 0 give 30.
                        currentValue = (int)Math.Round(UnitPositionToRelativePosition(Position) * (double)dipShadow) - _height;
                    }
                    // No change: empty outputs, one empty rectangle in dirtyRegions, and a return
                    // of 0.
                    if (currentValue == 0)
                    {
                        pixels = null;
                        stride = 0;
                        rect = Int32Rect.Empty;
                        pixelByteCount = 0;
                        dirtyRegions.Add(rect);
                        return 0;
                    }
                    // For horizontal meters the row spans only the changed width and
                    // pixelByteCount covers the meter's height; for vertical ones the row is full
                    // width and the count covers |currentValue| rows.
                    stride = _bytesPerPixel * (IsGsoe ? Math.Abs(currentValue) : _pixelRowLength);
                    pixelByteCount = stride * (IsGsoe ? (int)this.Size.Height : Math.Abs(currentValue));
                    pixels = _pixels;
                    // Growth is drawn in the foreground color, shrinkage in the background color.
                    byte[] pushgrayValuesBody = currentValue > 0 ? _rowForeground : _rowBackground;
                    // x is measured from the far end of the axis, so the lit part sits at the
                    // bottom of a vertical meter. Example: length 100 growing from 0 by 30 gives
                    // rows 70 to 99; then shrinking by 10 from 30 gives rows 70 to 79.
                    int x = currentValue > 0 ? dipShadow - (_height + currentValue) : dipShadow - _height;
                    int width = Math.Abs(currentValue);
                    if (IsGsoe)
                    {
                        // Without left orientation x is mirrored so the lit part grows from x = 0;
                        // with it the lit part stays at the right end.
                        if (!IsLeftOrientation)
                            x = dipShadow - x - width;
                        rect = new Int32Rect(x, 0, width, (int)Size.Height);
                    }
                    else
                        rect = new Int32Rect(0, x, _pixelRowLength, width);
                    Buffer.BlockCopy(pushgrayValuesBody, 0, pixels, 0, stride);
                    // Stores the new lit length for the next call's difference.
                    _height += currentValue;
                    dirtyRegions.Add(rect);
                }
                // Signed pixel change, or the full-length values set by the gain-reduction
                // layouts.
                return currentValue;
            }


            /// <summary>
            /// Pairs the gain-reduction delta between its previous and current positions with the
            /// output delta between its own, then merges them.
            /// </summary>
            List<Int32Rect> CalculateDirtyRegionsForGainReductionMeter()
            {
                var deltaGainReductionRectangle = CalculateDeltaRegionForUpsideDownMeter(PreviousGainReductionMeterDisplayPosition, GainReductionMeterDisplayPosition);
                var deltaOutputRectangle = CalculateDeltaRegionForMeter(PreviousOutputMeterDisplayPosition, OutputMeterDisplayPosition);
                return CalculateCumulativeDirtyRegions(deltaGainReductionRectangle, deltaOutputRectangle);
            }

            /// <summary>
            /// Rectangles without area are dropped first; with none left the result is an empty
            /// list.
            /// </summary>
            private List<Int32Rect> CalculateCumulativeDirtyRegions(Int32Rect deltaGainReductionRectangle, Int32Rect deltaOutputRectangle)
            {
                var rectsIgnoreEmpty = new[] { deltaGainReductionRectangle, deltaOutputRectangle }.Where(x=>x.HasArea).ToArray();
                if (rectsIgnoreEmpty.Length == 0) return new List<Int32Rect>();

                if (rectsIgnoreEmpty.Length == 1)
                {
                    // An output change lying wholly above the gain-reduction position yields
                    // nothing; any other output change yields the output rectangle, as the two
                    // remaining returns are identical.
                    if (deltaOutputRectangle.HasArea)
                    {
                        if (Math.Min(PreviousOutputMeterDisplayPosition, OutputMeterDisplayPosition) > GainReductionMeterDisplayPosition)
                            return new List<Int32Rect>();
                        if (Math.Max(PreviousOutputMeterDisplayPosition, OutputMeterDisplayPosition) < GainReductionMeterDisplayPosition)
                            return new List<Int32Rect>() { deltaOutputRectangle };
                        return new List<Int32Rect>() { deltaOutputRectangle };
                    }
                    // Only the gain-reduction rectangle has area.
                    return new List<Int32Rect>() { rectsIgnoreEmpty[0] };
                }

                // Disjoint rectangles stay separate, except that only the gain-reduction one is
                // kept when its whole change lies below the whole output change; overlapping ones
                // merge into their bounding box.
                if (!deltaGainReductionRectangle.IntersectsWith(deltaOutputRectangle))
                {
                    if (Math.Max(PreviousGainReductionMeterDisplayPosition, GainReductionMeterDisplayPosition) < Math.Min(PreviousOutputMeterDisplayPosition, OutputMeterDisplayPosition))
                        return new List<Int32Rect>() { deltaGainReductionRectangle };
                    return new List<Int32Rect>() { deltaGainReductionRectangle, deltaOutputRectangle };
                }

                return new List<Int32Rect>() { GetCumulativeRectangleBounds(rectsIgnoreEmpty) };
            }

            /// <summary>
            /// Bounding box of the given rectangles; the array must be non-empty, since Min and Max
            /// throw on an empty sequence. Example: (0, 10, 20, 5) and (0, 12, 20, 10) give (0, 10,
            /// 20, 12).
            /// </summary>
            private Int32Rect GetCumulativeRectangleBounds(Int32Rect[] rectangles)
            {
                int minX = rectangles.Min(s => s.X), minY = rectangles.Min(s => s.Y), maxX = rectangles.Max(s => s.X + s.Width), maxY = rectangles.Max(s => s.Y + s.Height);
                return new Int32Rect(minX, minY, maxX - minX, maxY - minY);
            }

            /// <summary>
            /// Returns the region of the meter to update between the old and the new position.
            /// </summary>
            private Int32Rect CalculateDeltaRegionForMeter(double oldPosition, double newPosition)
            {

                // Positions are fractions of the meter length; equal ones give an empty rectangle
                // that CalculateCumulativeDirtyRegions ignores.
                if (oldPosition.IsEqualTo(newPosition)) return new Int32Rect(0, 0, 0, 0);

                if (IsGsoe)
                {
                    // Horizontal: the span between the two positions over the full height,
                    // mirrored with left orientation. Example: width 100 moving from 0.2 to 0.5
                    // gives x 20 and width 30, or x 50 when mirrored.
                    var meterWidthBeginning = oldPosition * Size.Width;
                    var meterWidthEnding = newPosition * Size.Width;
                    var startPositionX = Size.Width * Math.Min(oldPosition, newPosition);
                    var deltaWidth = Math.Abs(meterWidthBeginning - meterWidthEnding);
                    var resultInt32RectGsoe = new Int32Rect((int)startPositionX, 0, (int)deltaWidth, (int)Size.Height);
                    if (IsLeftOrientation)
                        resultInt32RectGsoe.X = (int)(Size.Width - resultInt32RectGsoe.X - deltaWidth);
                    return resultInt32RectGsoe;
                }


                // Vertical: positions count up from the bottom, so the band starts at (1 - higher
                // position) * height. Example: height 100 from 0.3 to 0.5 gives y 50 and height
                // 20. The int casts truncate toward zero.
                var deltaHeight = Math.Abs(oldPosition - newPosition) * Size.Height;
                var deltaStartPositionY = (1 - Math.Max(oldPosition, newPosition)) * Size.Height;
                return new Int32Rect(0, (int)deltaStartPositionY, (int)Size.Width, (int)deltaHeight);
            }

            /// <summary>
            /// Returns the region of the upside-down meter to update between the old and the new position.
            /// </summary>
            private Int32Rect CalculateDeltaRegionForUpsideDownMeter(double oldPosition, double newPosition)
            {
                // Produces the same rectangle as CalculateDeltaRegionForMeter for the same inputs;
                // it is applied to the gain-reduction positions.
                if (oldPosition.IsEqualTo(newPosition)) return new Int32Rect(0, 0, 0, 0);

                if (IsGsoe)
                {
                    var meterWidthBeginning = oldPosition * Size.Width;
                    var meterWidthEnding = newPosition * Size.Width;
                    var deltaWidth = Math.Abs(meterWidthBeginning - meterWidthEnding);
                    var startPositionX = Size.Width * Math.Min(oldPosition, newPosition);
                    var resultInt32RectGsoe = new Int32Rect((int)startPositionX, 0, (int)deltaWidth, (int)Size.Height);
                    if (IsLeftOrientation)
                        resultInt32RectGsoe.X = (int)(Size.Width - resultInt32RectGsoe.X - deltaWidth);
                    return resultInt32RectGsoe;
                }

                var deltaHeight = Math.Abs(oldPosition - newPosition) * Size.Height;
                var deltaStartPositionY = (1 - Math.Max(oldPosition, newPosition)) * Size.Height;
                return new Int32Rect(0, (int)deltaStartPositionY, (int)Size.Width, (int)deltaHeight);
            }

            /// <summary>
            /// Byte count to cover with the row in pixels1, set by the gain-reduction layouts.
            /// </summary>
            public int pixelByteHeight { get; set; }

            /// <summary>
            /// Extra red or black row from the latest CalcDirtyRegion call, null when that call
            /// produced none.
            /// </summary>
            public byte[] pixels1 { get; set; }

            public int blackpixelByteHeight { get; set; }

            /// <summary>
            /// Black row made only by the vertical output layout with negative gain reduction, with
            /// its byte count in blackpixelByteHeight; null otherwise.
            /// </summary>
            public byte[] blackpixels1 { get; set; }

        }

    }
}
