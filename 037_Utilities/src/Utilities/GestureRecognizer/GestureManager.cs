using Foundation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Utilities.GestureRecognizer
{
    /// <summary>
    /// Converts raw touch input into a simplied two finger, drag / resize / tap / turn (gestures).
    /// </summary>
    public class GestureManager : IGestureManager, IDisposable
    {
        /// <summary>
        /// A two-finger tap is reported only if the last finger lifts within this interval of the
        /// second finger touching down.
        /// </summary>
        private readonly TimeSpan ALLOWED_TOUCH_INTERVAL = TimeSpan.FromMilliseconds(300);
        private UIElement _element;
        private Dictionary<int, Point> _touchPointOrigins = new Dictionary<int, Point>();
        private List<KeyValuePair<int, TouchPointCollection>> _intermediateTouchPoints = new List<KeyValuePair<int, TouchPointCollection>>();
        private const int MOVEMENT_THRESHOLD = 10; // pixels
        private DateTime _originTouchTime;
        private bool _isTwoFingerGesture;
        private const int MINIMUM_POINTS_NEEDED = 7;

        /// <summary>
        /// True when at least one handler is attached to either event.
        /// </summary>
        public bool HasGestureSubscribers => TwoTapGesture != null || GestureDelta != null;

        /// <summary>
        /// Fires when two tap gesture has been detected.
        /// </summary>
        public event GestureEventHandler<TwoFingerTapEventArgs> TwoTapGesture;

        /// <summary>
        /// Fires when the two finger gesture has been detected. The entire sum of the Delta events should total 
        /// EXACTLY the same change in location as the totality of the two finger gesture on a single element.
        /// </summary>
        public event GestureEventHandler<GestureDeltaArgs> GestureDelta;


        /// <summary>
        /// Initializes a new instance of the <see cref="GestureManager"/> class.
        /// </summary>
        /// <param name="touchableElement">The touchable element.</param>
        public GestureManager(UIElement touchableElement)
        {
            GuardClause.Confirm("Gesture manager", touchableElement);

            _element = touchableElement;

            _element.PreviewTouchDown += OnPreviewTouchDown;
            _element.PreviewTouchMove += OnPreviewTouchMove;
            _element.PreviewTouchUp += OnPreviewTouchUp;
        }

        /// <summary>
        /// Dispose's this instance.
        /// </summary>
        public void Dispose()
        {
            _element.PreviewTouchDown -= OnPreviewTouchDown;
            _element.PreviewTouchMove -= OnPreviewTouchMove;
            _element.PreviewTouchUp -= OnPreviewTouchUp;
        }

        /// <summary>
        /// Bubbles the touch down through the element.
        /// </summary>
        private void OnPreviewTouchDown(object sender, TouchEventArgs e)
        {
            // Capturing keeps move and up events for this device coming to the element even after
            // the finger leaves its bounds.
            e.TouchDevice.Capture(_element);

            IntitializeTouchPoints(e);

            _isTwoFingerGesture = false;
            // Only the touch that makes the captured count exactly two starts a tap candidate; a
            // third finger clears it because the flag is reset above.
            if (_element.TouchesCaptured.Count() == 2)
            {
                _isTwoFingerGesture = true;
                _originTouchTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Bubbles the touch move through the element.  Occurs any time ANY touch moves.
        /// </summary>
        private void OnPreviewTouchMove(object sender, TouchEventArgs e)
        {
            if (_element.TouchesCaptured.Count() < 2)
                return;
            // Both the first and second entries are indexed below, so two tracked devices must
            // exist.
            if (_intermediateTouchPoints.Count() < 2)
                return;
            // Only react to one of the first two touch points registered on the element.
            if (!_intermediateTouchPoints.Take(2).Any(kvp => kvp.Key == e.TouchDevice.Id))
                return;

            if (_isTwoFingerGesture)
            {
                // Any movement beyond the threshold from the origin of the touch point means it's not a two-finger tap.
                var distance = GestureHelper.GetDistanceBetweenTwoPoints(e.GetTouchPoint(_element).Position, _touchPointOrigins[e.TouchDevice.Id]);
                // Once false, the flag stays false for this gesture, because only a new touch down
                // sets it true again.
                _isTwoFingerGesture = distance <= MOVEMENT_THRESHOLD;
            }

            // Gathers all the intermediate touch points for the moving touch device.
            foreach (var intermediateTouchPoint in e.GetIntermediateTouchPoints(_element))
            {
                // Find returns a default pair with a null collection if the device is not tracked,
                // but the check above guarantees the device is one of the first two entries.
                _intermediateTouchPoints.Find(kpv => kpv.Key == e.TouchDevice.Id).Value.Add(intermediateTouchPoint);
            }

            var pointsCollection1 = _intermediateTouchPoints.First().Value;
            var pointsCollection2 = _intermediateTouchPoints.ElementAt(1).Value;

            // Make sure we have a reasonable amount of delta before constituting a gesture.
            if (pointsCollection1.Count() < MINIMUM_POINTS_NEEDED || pointsCollection2.Count() < MINIMUM_POINTS_NEEDED)
                return;

            var originalMiddleX = (pointsCollection1[0].Position.X + pointsCollection2[0].Position.X) / 2;
            var originalMiddleY = (pointsCollection1[0].Position.Y + pointsCollection2[0].Position.Y) / 2;
            var currentMiddleX = (pointsCollection1.Last().Position.X + pointsCollection2.Last().Position.X) / 2;
            var currentMiddleY = (pointsCollection1.Last().Position.Y + pointsCollection2.Last().Position.Y) / 2;

            // Delta is origin minus current, so moving both fingers right by 10 gives deltaX =
            // -10.
            var deltaX = originalMiddleX - currentMiddleX;
            var deltaY = originalMiddleY - currentMiddleY;

            // Finger spacing before and after; the receiver can take scaleDest / scaleOrigin as
            // the zoom factor, for example 100 to 150 giving 1.5.
            var scaleOrigin = GestureHelper.GetDistanceBetweenTwoPoints(pointsCollection2[0].Position, pointsCollection1[0].Position);
            var scaleDest = GestureHelper.GetDistanceBetweenTwoPoints(pointsCollection2.Last().Position, pointsCollection1.Last().Position);

            GestureDelta?.Invoke(new GestureDeltaArgs(deltaX, deltaY, scaleOrigin, scaleDest, pointsCollection1[0].Position, pointsCollection2[0].Position));

            e.Handled = true;

            // Now that we got the delta for that bit we clear the intermediate points, keeping the last one as the start of the next bit.
            _intermediateTouchPoints.ForEach(kvp => { var lastPoint = kvp.Value.LastOrDefault(); kvp.Value.Clear(); if (lastPoint != null) kvp.Value.Add(lastPoint); });
        }

        /// <summary>
        /// Bubbles the touch up through the element.  Occurs for each touch point removed.
        /// This is useful for telling when no more touch points are active.
        /// </summary>
        private void OnPreviewTouchUp(object sender, TouchEventArgs e)
        {
            _touchPointOrigins.Remove(e.TouchDevice.Id);

            // A tap fires only when every tracked touch has lifted, no finger moved past the
            // threshold, and the time limit holds.
            if (_touchPointOrigins.Count == 0 && _isTwoFingerGesture && (DateTime.Now - _originTouchTime <= ALLOWED_TOUCH_INTERVAL))
            {
                TwoTapGesture?.Invoke(new TwoFingerTapEventArgs());
            }

            _intermediateTouchPoints.RemoveAll(kvp => kvp.Key == e.TouchDevice.Id);
            _element.ReleaseTouchCapture(e.TouchDevice);

            // With at most two touch points still captured, reset the gathered intermediate points.
            if (_element.TouchesCaptured.Count() <= 2 && _intermediateTouchPoints.Any())
                _intermediateTouchPoints.ForEach(kvp => kvp.Value.Clear());
        }

        /// <summary>
        /// Initializes the touch points as well as adds them to the TouchPointOrigin.
        /// </summary>
        private void IntitializeTouchPoints(TouchEventArgs e)
        {
            // A device id seen again replaces its origin and restarts its point list instead of
            // adding a duplicate entry.
            if (_touchPointOrigins.ContainsKey(e.TouchDevice.Id))
                _touchPointOrigins[e.TouchDevice.Id] = e.GetTouchPoint(_element).Position;
            else
                _touchPointOrigins.Add(e.TouchDevice.Id, e.GetTouchPoint(_element).Position);

            if (_intermediateTouchPoints.Any(kvp => kvp.Key == e.TouchDevice.Id))
                _intermediateTouchPoints.Find(kvp => kvp.Key == e.TouchDevice.Id).Value.Clear();
            else
                _intermediateTouchPoints.Add(new KeyValuePair<int, TouchPointCollection>(e.TouchDevice.Id, new TouchPointCollection()));
        }

    }
}
