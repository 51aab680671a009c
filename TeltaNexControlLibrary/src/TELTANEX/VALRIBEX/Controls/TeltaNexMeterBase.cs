using System;
using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>
    /// Base of the meters: a state-variable control that is brought up to date at a steady rate
    /// while attached (UpdateControl with the seconds since the last update, for peak hold and
    /// decay), and repainted.
    /// </summary>
    public class TeltaNexMeterBase : TeltaNexSVControl
    {
        private readonly Timer _timer = new Timer { Interval = 50 };
        private DateTime _last;

        public TeltaNexMeterBase()
        {
            _timer.Tick += (s, e) =>
            {
                DateTime now = DateTime.Now;
                UpdateControl((now - _last).TotalSeconds);
                _last = now;
                InvalidateEx();
            };
        }

        /// <summary>The meter moves on by deltaSecs.</summary>
        protected virtual void UpdateControl(double deltaSecs)
        {
        }

        public override void Attach()
        {
            base.Attach();
            _last = DateTime.Now;
            _timer.Start();
        }

        public override void Detach()
        {
            _timer.Stop();
            base.Detach();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
