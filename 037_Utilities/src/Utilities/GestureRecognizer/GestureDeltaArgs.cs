using System;
using System.Windows;

namespace Utilities.GestureRecognizer
{
    /// <summary>
    /// One step of a two-finger drag or pinch: how far the midpoint between the fingers moved
    /// (origin minus current), the finger spacing before and after, and where the two fingers
    /// started. ScaleDest / ScaleOrigin is the zoom factor of the step.
    /// </summary>
    public class GestureDeltaArgs : EventArgs
    {
        public GestureDeltaArgs(double deltaX, double deltaY, double scaleOrigin, double scaleDest, Point origin1, Point origin2)
        {
            DeltaX = deltaX;
            DeltaY = deltaY;
            ScaleOrigin = scaleOrigin;
            ScaleDest = scaleDest;
            Origin1 = origin1;
            Origin2 = origin2;
        }

        public double DeltaX { get; }
        public double DeltaY { get; }
        public double ScaleOrigin { get; }
        public double ScaleDest { get; }
        public Point Origin1 { get; }
        public Point Origin2 { get; }
    }
}
