namespace Components
{
    using GraphicsPlayground;
    using RalreRex.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;
    using Utilities;
    using Utilities.Canvases;

    /// <summary>
    /// Base class to do the Q meters bitmaps if they are to be in their own thread
    /// </summary>
    public abstract class PMSeparatelyThreadedBitmapMeters : VisualWrapper, IDisposable
    {
        /// <summary>
        /// Starts true so the first tick after startup marks every meter's full area dirty;
        /// RefreshOnce sets it again when no worker dispatcher exists yet, and the first completed
        /// tick clears it.
        /// </summary>
        private bool _needsRefreshOnStartup = true;
        private Image _image;
        private HostVisual _hostVisual;

        /// <summary>
        /// The worker thread dispatcher if we created a new one
        /// </summary>
        private Dispatcher _workerThreadDispatcher;

        /// <summary>
        /// The Dispatcher Timer
        /// We don't want the bitmaps to refresh constantly,
        /// so the timer ticks every 30 milliseconds
        /// </summary>
        private DispatcherTimer _dispatcherTimer;

        /// <summary>
        /// True when this instance started its own worker thread rather than using an existing dispatcher
        /// </summary>
        private bool _ownsWorkerThread;

        /// <summary>
        /// The front bitmap
        /// </summary>
        protected WriteableBitmap _bitmap;

        /// <summary>
        /// Used instead of locking when we just want to render the most recent tick or two
        /// </summary>
        private bool _stillWorking;
        /// <summary>
        /// Every meter drawn into the one shared bitmap, read by the worker thread under
        /// QMeterMapViewModel.LockObject; Dispose sets it to null.
        /// </summary>
        private List<QMeterMapViewModel.MeterMapItem> _metersST = new List<QMeterMapViewModel.MeterMapItem>();

        /// <summary>
        /// Hooks up the loaded and unloaded events
        /// </summary>
        public PMSeparatelyThreadedBitmapMeters()
        {
            // Loaded removes its own handler in StartMetering, so the host visual and worker
            // thread are set up only once per instance.
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Gets the dispatcher that the operations are running in.
        /// We may not have this available until the control is ready
        /// so wait for it to fire for some user friendliness
        /// Make sure to run the GUI dispatcher and whatnot in
        /// ready-yet callbacks
        /// </summary>
        public Dispatcher WorkerDispatcher { get { 
                return _workerThreadDispatcher; 
            } 
        }

        /// <summary>
        /// Starts the refresh timer, if there is one
        /// </summary>
        public void TurnAutoRefreshOn()
        {
            if (_dispatcherTimer != null)
                _dispatcherTimer.Start();
        }

        /// <summary>
        /// Stops the refresh timer, if there is one
        /// </summary>
        public void TurnAutoRefreshOff()
        {
            if (_dispatcherTimer != null)
                _dispatcherTimer.Stop();
        }

        /// <summary>
        /// Gets the IsRefreshOn
        /// </summary>
        public bool IsAutoRefreshOn { get { return _dispatcherTimer == null ? false : _dispatcherTimer.IsEnabled; } }

        /// <summary>
        /// Clients can use this to refresh the graphic on demand
        /// It does everything the timer does, just one time
        /// </summary>
        public void RefreshOnce()
        {
            // Before the worker dispatcher exists, the request is remembered in
            // _needsRefreshOnStartup and served once the dispatcher is set up.
            if (_workerThreadDispatcher == null)
            {
                _needsRefreshOnStartup = true;
                return;
            }
            _workerThreadDispatcher.BeginInvoke(new Action(WorkerThreadTick));
        }

        /// <summary>
        /// Called by the host visual's dispatcher asynchronously when the control
        /// is loaded and ready for stuff.
        /// </summary>
        /// <param name="sender">The host visual</param>
        /// <param name="e"></param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            StartMetering();
        }

        /// <summary>
        /// Start the metering by
        /// using the calling thread to create the host visual
        /// but delegating the efforts to another thread,
        /// the one in the dispatcher.
        /// </summary>
        private void StartMetering()
        {
            // Unsubscribing first keeps a later Loaded from creating a second host visual and
            // worker thread.
            this.Loaded -= OnLoaded;
            _hostVisual = new HostVisual();
            this.Child = _hostVisual;

            // we're on the GUI thread when control is loaded, fork the other thread
            var decision = new DispatcherChoices();
            DecideHowToGetOurDispatcher(decision);

            // The subclass must call exactly one of the IDispatcherChoices methods; calling none
            // leaves no dispatcher, so this fails fast.
            if (false == decision.WasExactlyOneChoiceMade)
            {
                throw new InvalidOperationException("A choice needs to be made concerning how we will get our dispatcher.");
            }

            // this gets set by InitializeOnNewlyCreatedWorkerThread
            if (decision.ExistingDispatcher == null)
            {
                // The new thread sets _workerThreadDispatcher and creates _dispatcherTimer itself;
                // neither is set yet when this returns.
                StartNewWorkerThread();

                if (decision.DispatcherIsFinishedCallback != null)
                {
                    //pauses this thread until the worker thread reports it is initialized with a timer
                    WaitForDispatcherAndSendNotification(decision.DispatcherIsFinishedCallback);
                }
            }
            else
            {
                // A shared timer is reused, so InitializeOnExistingWorkerThread only adds this
                // panel's Tick handler to it instead of creating a timer.
                Interlocked.Exchange(ref _dispatcherTimer, decision.ExistingTimer);
                Interlocked.Exchange(ref _workerThreadDispatcher, decision.ExistingDispatcher);
                // The presentation source and Image must be created on the worker thread that owns
                // the host visual target, so this is queued there.
                _workerThreadDispatcher.BeginInvoke(new Action(InitializeOnExistingWorkerThread));

                if (_needsRefreshOnStartup)
                {
                    RefreshOnce();
                }
            }
        }

        /// <summary>
        /// Blocks the calling UI thread, polling every 10 ms, until the worker thread has created
        /// the timer, then passes the dispatcher and timer to the callback. If the worker never
        /// creates a timer this loop never ends.
        /// </summary>
        private void WaitForDispatcherAndSendNotification(Action<Dispatcher, DispatcherTimer> callback)
        {

            while (_dispatcherTimer == null)
            {
                Thread.Sleep(new TimeSpan(0,0,0,0,10));
            }

            //send data back up
            callback(_workerThreadDispatcher, _dispatcherTimer);
        }

        /// <summary>
        /// Starts the thread for drawing the meters on
        /// </summary>
        private void StartNewWorkerThread()
        {
            _ownsWorkerThread = true;
            var thread = new Thread(new ParameterizedThreadStart(InitializeOnNewlyCreatedWorkerThread));
            // STA is needed for the WPF objects (Image, presentation source) created on this
            // thread; IsBackground keeps it from holding the process open.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start(null);
        }

        /// <summary>
        /// When the thread is created and ready to be used an we are initializing it
        /// for the first time
        /// </summary>
        /// <param name="args">Arguments from the args obj</param>
        private void InitializeOnNewlyCreatedWorkerThread(object args)
        {
            // Set before RefreshOnce so its BeginInvoke goes to this thread's dispatcher; the
            // queued tick runs once Dispatcher.Run starts.
            Interlocked.Exchange(ref _workerThreadDispatcher, Dispatcher.CurrentDispatcher);

            if (_needsRefreshOnStartup)
            {
                RefreshOnce();
            }

            InitializeOnExistingWorkerThread();
            // Blocks for the thread's lifetime, processing timer ticks and invokes until
            // BeginInvokeShutdown from OnUnloaded.
            Dispatcher.Run(); // Run the dispatcher object
        }

        /// <summary>
        /// Called by the host visual's dispatcher asynchronously when the control
        /// is unloaded
        /// </summary>
        /// <param name="sender">The host visual</param>
        /// <param name="e"></param>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= OnUnloaded;

            if (_workerThreadDispatcher != null && _ownsWorkerThread)
            {
                // Shuts down the worker dispatcher only when this instance started that thread.
                _workerThreadDispatcher.BeginInvokeShutdown(DispatcherPriority.Render);
            }
        }

        /// <summary>
        /// Reinitialize GUI includes attaching the event handler
        /// </summary>
        private void InitializeOnExistingWorkerThread()
        {
            VisualTargetPresentationSource source = new VisualTargetPresentationSource(_hostVisual);
            _image = new Image();
            source.RootVisual = _image;

            //see dispatcherTimer declaration
            if (_dispatcherTimer == null)
            {
                // Created only on a newly started worker; the non-null check in
                // WaitForDispatcherAndSendNotification depends on this assignment. 30 ms is about
                // 33 ticks per second.
                _dispatcherTimer = new DispatcherTimer(DispatcherPriority.Render, _workerThreadDispatcher);
                _dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 30);
                _dispatcherTimer.Tick += WorkerThreadTick;
                _dispatcherTimer.Start();
            }
            else
            {
                _dispatcherTimer.Tick += WorkerThreadTick;
            }
        }

        /// <summary>
        /// Set the bitmap size and resolution if the bitmap hasn't been/was made, yet
        /// </summary>
        /// <param name="widthInPixels"></param>
        /// <param name="heightInPixels"></param>
        /// <param name="resolutionMultiplier"></param>
        private void SetBitmapSizeAndResolution(int widthInPixels, int heightInPixels, double resolutionMultiplier)
        {
            if (_bitmap == null)
            {
                // Created once; later size arguments are ignored. The DPI is 96 times the
                // multiplier, for example 1.5 gives 144 dpi.
                _bitmap = new WriteableBitmap(widthInPixels, heightInPixels, 96.0 * resolutionMultiplier, 96.0 * resolutionMultiplier, PixelFormats.Bgra32, null);
            }

            if (_image.Source == null)
            {
                _image.Source = _bitmap;
            }
        }

        public void AddMeters(QMeterMapViewModel.MeterMapItem meter)
        {
            _metersST.Add(meter);
        }

        /// <summary>
        /// Call the main tick method (single-arg)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkerThreadTick(object sender, EventArgs e)
        {
            WorkerThreadTick();
        }

        /// <summary>
        /// Draw one tick
        ///
        /// Used to throttle delay while model is being refreshed
        /// at the start of meters creation
        /// </summary>
        /// <remarks>
        /// See <see cref="https://codereview.stackexchange.com/questions/74520/redrawing-a-wpf-writeablebitmap-at-60-fps"/>
        /// </remarks>
        private void WorkerThreadTick()
        {
            // A plain flag rather than a lock: a tick that arrives while a previous one is still
            // running, or during zoom animation, is dropped rather than queued.
            if (ZoomDragCanvas.IsBusyInZoomingAnimation || _stillWorking)
            {
                return;
            }

            _stillWorking = true;

            // make sure the size of the bitmap is set
            SetNewBitmapPositionAndSizeIfNeeded(SetBitmapSizeAndResolution);

            // This early return comes before the try block, so it clears _stillWorking itself.
            if (_bitmap == null)
            {
                _stillWorking = false;
                return;
            }

            // back buffer used as the target for drawing commands
            nint backBufferPointer = _bitmap.BackBuffer;
            int backBufferStride = _bitmap.BackBufferStride;
            int bytesPerPixel = (_bitmap.Format.BitsPerPixel) / 8;

            try
            {
                // The same lock guards the meter list in Dispose, so meters are not disposed while
                // they are being drawn.
                lock (QMeterMapViewModel.LockObject)
                {
                    _bitmap.Lock();

                    // When any gain-reduction meter is present, only gain-reduction meters are
                    // drawn; otherwise all meters are drawn.
                    var gainReductionMeter = _metersST.FirstOrDefault(x => x.IsGainReduction);

                    foreach (var meter in _metersST)
                    {
                        if (meter == null || meter.IsDisposed || meter.Primary == null)
                        {
                            continue;
                        }
                        if (gainReductionMeter == null || meter.IsGainReduction)
                        {
                            bool shouldDraw = false;
                            bool shouldRedraw = false;

                            if (meter.IsGainReduction)
                            {
                            
                                //check if any value has changed
                                if (meter.StateVariableItems != null && meter.StateVariableItems.Count > 0 && meter.StateVariableItems[0].SV != null)
                                {
                                    meter.GainReductionMeterDisplayPosition = meter.UnitPositionToRelativePosition(meter.Position);
                                    meter.GainReductionValue = meter.GetCalculatedValue();
                                    shouldDraw = meter.GainReductionMeterDisplayPosition.IsEqualTo(meter.PreviousGainReductionMeterDisplayPosition) == false;
                                }

                                var currentIndex = _metersST.FindIndex(x => x == meter);
                                // Assumes the output meter is the entry just before each
                                // gain-reduction meter in the list. At index 0 there is no previous
                                // meter.
                                var previousMeter = currentIndex > 0 ? _metersST.ElementAt(currentIndex - 1) : null;

                                if (previousMeter?.StateVariableItems != null && previousMeter.StateVariableItems.Count > 0 && previousMeter.StateVariableItems[0].SV != null)
                                {
                                    meter.OutputMeterDisplayPosition = previousMeter.UnitPositionToRelativePosition(previousMeter.Position);
                                    meter.OutputMeterValue = previousMeter.GetCalculatedValue();
                                    shouldDraw = (shouldDraw || meter.OutputMeterDisplayPosition.IsEqualTo(meter.PreviousOutputMeterDisplayPosition) == false);
                                }
                            }

                            if (_needsRefreshOnStartup || meter.IsGainReduction == false || shouldDraw)
                            {
                                var dirtyRects = Draw(backBufferPointer, backBufferStride, bytesPerPixel, meter);

                                if (meter.IsGainReduction && meter.PreviousOutputMeterDisplayPosition.IsEqualTo(meter.OutputMeterDisplayPosition) == false)
                                {
                                    // A position going to or from zero redraws the whole meter
                                    // area instead of only the returned dirty rects.
                                    if (meter.PreviousOutputMeterDisplayPosition.IsEqualTo(0) || meter.OutputMeterDisplayPosition.IsEqualTo(0))
                                    {
                                        shouldRedraw = true;
                                    }
                                }

                                try
                                {
                                    if (shouldRedraw || _needsRefreshOnStartup)
                                    {
                                        _bitmap.AddDirtyRect(new Int32Rect((int)meter.Location.X, (int)meter.Location.Y, (int)meter.Size.Width, (int)meter.Size.Height));
                                    }
                                    else if (dirtyRects != null && dirtyRects.Count > 0)
                                    {
                                        // only update the dirty regions
                                        dirtyRects = dirtyRects.Where(x => x.HasArea).Distinct().ToList();
                                        // Each rect is widened by 7 px on both sides along the
                                        // meter's axis (X for IsGsoe, otherwise Y) and clamped to
                                        // the meter's bounds. Example: meter at Y=100, height 200,
                                        // rect Y=103 height 10 gives local Y 0, height 24, back to
                                        // Y=100.
                                        dirtyRects.ForEach(rect =>
                                        {
                                            if (meter.IsGsoe)
                                            {
                                                rect.X -= (int)meter.Location.X;
                                                rect.X -= 7;
                                                rect.X = Math.Max(rect.X, 0);
                                                rect.Width += 14;

                                                if (rect.X + rect.Width > meter.Size.Width)
                                                {
                                                    rect.Width = (int)meter.Size.Width - rect.X;
                                                }

                                                rect.X += (int)meter.Location.X;
                                            }
                                            else
                                            {
                                                rect.Y -= (int)meter.Location.Y;
                                                rect.Y -= 7;
                                                rect.Y = Math.Max(rect.Y, 0);
                                                rect.Height += 14;

                                                if (rect.Y + rect.Height > meter.Size.Height)
                                                {
                                                    rect.Height = (int)meter.Size.Height - rect.Y;
                                                }

                                                rect.Y += (int)meter.Location.Y;
                                            }
                                            _bitmap.AddDirtyRect(rect);
                                        });
                                    }
                                }
                                catch (System.ArgumentException)
                                {
                                    // An out-of-range rect makes AddDirtyRect throw
                                    // ArgumentException; the whole bitmap is then marked dirty
                                    // instead.
                                    _bitmap.AddDirtyRect(new Int32Rect(0, 0, (int)_bitmap.Width, (int)_bitmap.Height));
                                }
                            }
                        }
                    }

                    // Unlock is not in a finally block, so an exception thrown by Draw leaves the
                    // bitmap locked.
                    _bitmap.Unlock();
                    _needsRefreshOnStartup = false;
                }
            }
            finally
            {
                _stillWorking = false;
            }
        }

        /// <summary>
        /// Called when the bitmaps are ready and sized
        ///
        /// Complete drawing tasks and set
        /// the bitmap to
        /// </summary>
        /// <param name="backBufferPointer"></param>
        /// <param name="backBufferStride"></param>
        /// <param name="bytesPerPixel"></param>
        /// <returns>Whatever we drew INTO the back buffer</returns>
        /// <remarks>
        /// <para>Return value is what Draw'ed into to the back buffer or not</para>
        /// <para>If not, then don't waste your time on making the bitmap post its backbuffer to the screen</para>
        /// </remarks>
        protected abstract List<Int32Rect> Draw(nint backBufferPointer, int backBufferStride, int bytesPerPixel, QMeterMapViewModel.MeterMapItem meter);

        /// <summary>
        /// Must call the given action with the bitmap width, height and resolution multiplier
        /// </summary>
        protected abstract void SetNewBitmapPositionAndSizeIfNeeded(Action<int, int, double> setBitmapSizeAndResolution);

        /// <summary>
        /// Method that must assign the workerThreadDispatcher reference to choices
        /// </summary>
        /// <param name="choices"></param>
        protected abstract void DecideHowToGetOurDispatcher(IDispatcherChoices choices);

        /// <summary>
        /// This class that is passed to DecideHowToGetOurDispatcher
        /// gives the inheriting class a chance to use or not use
        /// an existing dispatcher and timer, or to create a new thread
        /// and be notified of its creation
        /// via DispatcherIsFinishedCallback
        /// </summary>
        private class DispatcherChoices : IDispatcherChoices
        {
            /// <summary>
            /// Set by each choice method; a second call to any of them throws.
            /// </summary>
            public bool WasExactlyOneChoiceMade
            {
                get;
                private set;
            }

            public Action<Dispatcher, DispatcherTimer> DispatcherIsFinishedCallback
            {
                get;
                private set;
            }

            public Dispatcher ExistingDispatcher
            {
                get;
                private set;
            }

            public DispatcherTimer ExistingTimer
            {
                get;
                private set;
            }

            public void  CreateNewDispatcher()
            {
                EnforceOneChoice();
                WasExactlyOneChoiceMade = true;
            }

            public void CreateNewDispatcherWithNotification(Action<Dispatcher, DispatcherTimer> dispatcherIsFinishedCallback)
            {
                EnforceOneChoice();
                DispatcherIsFinishedCallback = dispatcherIsFinishedCallback;
                WasExactlyOneChoiceMade = true;
            }

            public void UseExistingDispatcher(Dispatcher existingDispatcher, DispatcherTimer existingTimer)
            {
                EnforceOneChoice();
                ExistingDispatcher = existingDispatcher;
                ExistingTimer = existingTimer;
                WasExactlyOneChoiceMade = true;
            }

            private void EnforceOneChoice()
            {
                if (WasExactlyOneChoiceMade)
                {
                    throw new InvalidOperationException("Can only make one dispatcher choice.");
                }
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Stops the timer if this instance created it, and releases the meters, the image and the bitmap
        /// </summary>
        public virtual void Dispose()
        {
            if (_dispatcherTimer != null)
            {
                if (_ownsWorkerThread)
                {
                    _dispatcherTimer.Stop();
                }
                _dispatcherTimer.Tick -= WorkerThreadTick;
            }

            if (_hostVisual != null)
            {
                _hostVisual = null;
            }

            if (_metersST != null)
            {
                // Takes the same lock as WorkerThreadTick so meters are not disposed mid-draw.
                lock (QMeterMapViewModel.LockObject)
                {
                    foreach (var meter in _metersST)
                    {
                        meter.Dispose();
                    }
                    _metersST.Clear();
                    _metersST = null;
                }
            }

            if (_image != null)
            {
                _image.Source = null;
                _image = null;
            }

            if (_bitmap != null)
            {
                _bitmap = null;
            }
        }

        #endregion
    }
}
