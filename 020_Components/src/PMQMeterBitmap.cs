namespace Components
{
    using GraphicsPlayground;
    using TELTANEX.VALRIBEX.Storage;
    using RalreRex.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Threading;
    using Utilities;

    /// <summary>
    /// Display a Q histogram
    /// </summary>
    public class PMQMeterBitmap : PMSeparatelyThreadedBitmapMeters
    {
        private DispatcherTimerSharingService _dispatcherSharingService;
        private int _pixelWidth;
        private int _pixelHeight;
        private int _bytesPerPixel;

        private List<QMeterMapViewModel.MeterMapItem> _meters = new List<QMeterMapViewModel.MeterMapItem>();

        /// <summary>
        /// Stores the sharing service and the bitmap size and turns the auto refresh off
        /// </summary>
        /// <param name="dispatcherSharingService">Service used to share the dispatcher and timer</param>
        /// <param name="pixelWidth">Bitmap width in pixels</param>
        /// <param name="pixelHeight">Bitmap height in pixels</param>
        public PMQMeterBitmap(DispatcherTimerSharingService dispatcherSharingService, int pixelWidth, int pixelHeight)
        {
            _dispatcherSharingService = dispatcherSharingService;

            _pixelHeight = pixelHeight;
            _pixelWidth = pixelWidth;

            // No timer exists yet at construction, so this call has no effect.
            TurnAutoRefreshOff();

        }

        /// <summary>
        /// Creates a meter and adds it to the meters to draw
        /// </summary>
        public QMeterMapViewModel.MeterMapItem AddMeter(CircuitableGriddedNodeCollection model, Point location, Size size, Color foreground, Color background, int bandpassIndex)
        {
            var normalizedModelStateVariableValuesSubrange = new QSubrangedModel();
            // The meter is stored both here and in the base list; Dispose in each class disposes
            // it, so each meter is disposed twice.
            var meter = new QMeterMapViewModel.MeterMapItem(model, location, size, 4, foreground, background, bandpassIndex, normalizedModelStateVariableValuesSubrange);
            
            meter.VisibilityChanged += meter_VisibilityChanged;

            _meters.Add(meter);

            AddMeters(meter);

            return meter;
        }

        private void meter_VisibilityChanged(QMeterMapViewModel.MeterMapItem meter)
        {
            meter.RedrawMeter = true;
        }

        /// <summary>
        /// Expose whether we provided a dispatcher or not
        /// </summary>
        /// <param name="choices"></param>
        protected override void DecideHowToGetOurDispatcher(IDispatcherChoices choices)
        {
            // The first panel creates the thread and publishes it to the service through the
            // callback; later panels reuse that dispatcher and timer.
            if (_dispatcherSharingService != null && _dispatcherSharingService.IsDispatcherAlreadyCreated)
            {
                choices.UseExistingDispatcher(_dispatcherSharingService.SharedDispatcher, _dispatcherSharingService.SharedTimer);
                return;
            }

            choices.CreateNewDispatcherWithNotification(NewDispatcherAndTimerAreFinished);
        }

        private void NewDispatcherAndTimerAreFinished(Dispatcher dispatcher, DispatcherTimer timer)
        {
            _dispatcherSharingService?.ProvideDispatcher(dispatcher, timer);
        }

        /// <summary>
        /// Set the size of the bitmap
        /// </summary>
        protected override void SetNewBitmapPositionAndSizeIfNeeded(Action<int, int, double> setBitmapSizeAndResolution)
        {
            setBitmapSizeAndResolution.Invoke(_pixelWidth, _pixelHeight, 1.0d);
        }

        /// <summary>
        /// Draw the meter into the buffer that the user wants it draw in
        /// </summary>
        private List<Int32Rect> DrawMeterIntoBackBuffer(QMeterMapViewModel.MeterMapItem meter, bool redrawWholeMeter, int bytesPerPixel, nint backBufferPointer)
        {
            // The back-buffer stride is recomputed as _pixelWidth * bytesPerPixel instead of using
            // the bitmap's stride; for example 200 px at 4 bytes gives 800. The two differ if the
            // bitmap pads its rows.
            _bytesPerPixel = bytesPerPixel;

            Int32Rect rectangle;
            List<Int32Rect> newDirtyRegionList;
            // Return the altered rectangle because that's what describes the dirty rectangle properly.
            byte[] pixels;
            int pixelWidthInBytes, pixelByteHeight;

            var backBufferPointerZeroed = backBufferPointer;

            int numDirtyRegions = meter.CalcDirtyRegion(out rectangle, out newDirtyRegionList, out pixels, out pixelByteHeight, out pixelWidthInBytes, redrawWholeMeter);
            int backBufferStride = _pixelWidth * _bytesPerPixel;

                if (numDirtyRegions == 0)
                {
                    return newDirtyRegionList;
                }
            
                // backBufferPointer points to the top left corner of the backbuffer.
                // The dirty region is relative to the top-left corner of the meter,
                // so move to the meter's location plus the dirty region's offset, in bytes.
                int offsetInMemoryThing = (int)meter.Location.Y * backBufferStride + (int)meter.Location.X * _bytesPerPixel + rectangle.Y * backBufferStride + rectangle.X * _bytesPerPixel;

                IntPtr ptrToStartDrawingFrom = IntPtr.Add(backBufferPointerZeroed, offsetInMemoryThing);

                int numMemBytesCopied = 0;

                if (meter.IsGainReduction)
                {
                    //Draw the main meter
                    if (meter.pixels1 != null)
                    {
                        try
                        {
                            do
                            {
                                // Copies one row of pixelWidthInBytes per pass and steps one
                                // stride down; numMemBytesCopied counts against pixelByteHeight,
                                // so all three loops fill one continuous run of rows.
                                Marshal.Copy(meter.pixels1,
                                                0,              // (byte[] array) source index
                                                ptrToStartDrawingFrom,
                                              pixelWidthInBytes);
                                                                        // backBufferStride skips memory region the size of 1 line of pixels
                                ptrToStartDrawingFrom = IntPtr.Add(ptrToStartDrawingFrom, backBufferStride);
                                numMemBytesCopied += pixelWidthInBytes;
                            } while (numMemBytesCopied < pixelByteHeight - meter.pixelByteHeight);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    //Draw the outline black meter
                    if (meter.blackpixels1 != null)
                    {
                        try
                        {
                            do
                            {
                                Marshal.Copy(meter.blackpixels1,
                                                0,              // (byte[] array) source index
                                                ptrToStartDrawingFrom,
                                              pixelWidthInBytes);
                                // backBufferStride skips memory region the size of 1 line of pixels
                                ptrToStartDrawingFrom = IntPtr.Add(ptrToStartDrawingFrom, backBufferStride);
                                numMemBytesCopied += pixelWidthInBytes;
                            } while (numMemBytesCopied < pixelByteHeight - meter.blackpixelByteHeight);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // The remaining rows are filled from the shared pixels row, after any
                // gain-reduction segments above them.
                if (numMemBytesCopied < pixelByteHeight)
                {
                    do
                    {


                        Marshal.Copy(pixels,
                                        0,              // (byte[] array) source index
                                        ptrToStartDrawingFrom,
                                        pixelWidthInBytes);
                        // backBufferStride skips memory region the size of 1 line of pixels
                        ptrToStartDrawingFrom = IntPtr.Add(ptrToStartDrawingFrom, backBufferStride);
                        numMemBytesCopied += pixelWidthInBytes;
                    } while (numMemBytesCopied < pixelByteHeight);
                }

                // We need to specify a dirty region INSIDE the coordinate space of the writeable bitmap SOURCE control
                // So we will specify one, using the origin of the bitmap control
                int locationOfControlX = (int)meter.Location.X;
                int locationOfControlY = (int)meter.Location.Y;

                // Dirty rects come back relative to the meter and are moved into bitmap
                // coordinates.
                return newDirtyRegionList.Select(dirtyRect =>
                                    new Int32Rect(dirtyRect.X + locationOfControlX,
                                           dirtyRect.Y + locationOfControlY,
                                             dirtyRect.Width,
                                              dirtyRect.Height)).ToList();
        }

        /// <summary>
        /// Draws the given meter into the back buffer
        /// </summary>
        /// <param name="backBufferPointer"></param>
        /// <param name="backBufferStride"></param>
        /// <param name="bytesPerPixel"></param>
        /// <returns></returns>
        protected override List<Int32Rect> Draw(nint backBufferPointer, int backBufferStride, int bytesPerPixel, QMeterMapViewModel.MeterMapItem meter)
        {
            if (meter == null)
                return new List<Int32Rect>();

            return DrawMeterIntoBackBuffer(meter, false, bytesPerPixel, backBufferPointer);
        }
        
        /// <summary>
        /// Starts the meters' refresh or pauses it.
        /// </summary>
        public void SetMeterState(MeterState state)
        {
            if (state == MeterState.Start)
                TurnAutoRefreshOn();
            else
                TurnAutoRefreshOff();
        }

        /// <summary>
        /// Disposes the base on the worker thread and releases the meters
        /// </summary>
        public override void Dispose()
        {
            if (WorkerDispatcher != null)
            {
                // The base Dispose touches the timer and image owned by the worker thread, so it
                // is queued there; the meter cleanup below runs right away on the calling thread.
                WorkerDispatcher.BeginInvoke(
                    new Action(base.Dispose)
                    );
            }
            

            if (_meters != null)
            {
                    foreach (var meter in _meters)
                    {
                        meter.VisibilityChanged -= meter_VisibilityChanged;
                        meter.Dispose();
                    }
                    _meters.Clear();
            }
        }
    }
}
