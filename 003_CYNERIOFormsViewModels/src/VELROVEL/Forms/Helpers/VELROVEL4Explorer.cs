using Caliburn.Micro;
using Foundation.Interfaces;
using Foundation.Interfaces.VELROVEL;

namespace VELROVEL.Forms.Helpers
{
    /// <summary>
    /// Base of the wireless explorer panels. A panel is fixed to one screen mode; when it is
    /// activated it builds the sub screen of that mode and announces the mode on the event
    /// aggregator, so the other panels follow.
    /// </summary>
    public class VELROVEL4Explorer : Screen
    {
        protected readonly ICommonRemoteFactory _commonRemoteFactory;
        protected readonly IEventAggregator _events;
        protected readonly IAKGDeviceModel _deviceModel;
        protected readonly IAKG4ScreenFactory _velrovelScreenFactory;
        protected ScreenMode _velrovelScreenMode;

        public VELROVEL4Explorer(ICommonRemoteFactory commonRemoteFactory, IEventAggregator events, IAKGDeviceModel deviceModel, IAKG4ScreenFactory velrovelScreenFactory)
        {
            _commonRemoteFactory = commonRemoteFactory;
            _events = events;
            _deviceModel = deviceModel;
            _velrovelScreenFactory = velrovelScreenFactory;
        }

        /// <summary>The screen mode this panel is fixed to.</summary>
        public ScreenMode ScreenMode
        {
            get { return _velrovelScreenMode; }
        }

        /// <summary>The sub screen of the mode, built on activation.</summary>
        public object SubScreen { get; private set; }

        protected override void OnActivate()
        {
            base.OnActivate();
            SubScreen = _velrovelScreenFactory.CreateVELROVELSubScreen(_velrovelScreenMode);
            _events.Publish(_velrovelScreenMode);
        }
    }
}
