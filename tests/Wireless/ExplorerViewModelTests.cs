/*
 * Checks that activating the home and live explorer view models asks a screen factory for their
 * sub-screens and publishes the matching screen mode on the event aggregator. Two recording fakes
 * capture these calls: the factory returns the mode itself as the screen, and a subscribed
 * listener stores every ScreenMode message it hears. Home is activated before live, so both lists
 * expect Home and then Live.
 */
using System.Collections.Generic;
using Caliburn.Micro;
using CYNERIO.Forms.ViewModels;
using Foundation.Interfaces.VELROVEL;
using Xunit;

namespace Tests.Wireless
{
    public class ExplorerViewModelTests
    {
        private class ScreenFactory : IAKG4ScreenFactory
        {
            public readonly List<ScreenMode> Made = new List<ScreenMode>();
            /// <summary>
            /// The requested mode is returned as the screen, so SubScreen can be compared with the
            /// enum directly.
            /// </summary>
            public object CreateVELROVELSubScreen(ScreenMode mode) { Made.Add(mode); return mode; }
        }

        private class ModeListener : IHandle<ScreenMode>
        {
            public readonly List<ScreenMode> Heard = new List<ScreenMode>();
            public void Handle(ScreenMode message) { Heard.Add(message); }
        }

        [Fact]
        public void ExplorerActivationSwitchesToHomeOrLive()
        {
            var events = new EventAggregator();
            var listener = new ModeListener();
            events.Subscribe(listener);
            var factory = new ScreenFactory();

            var home = new HomeExplorerViewModel(null, events, null, factory);
            var live = new LiveExplorerViewModel(null, events, null, factory);
            home.Activate();
            live.Activate();

            Assert.Equal(ScreenMode.Home, home.ScreenMode);
            Assert.Equal(ScreenMode.Live, live.SubScreen);
            Assert.Equal(new List<ScreenMode> { ScreenMode.Home, ScreenMode.Live }, factory.Made);
            Assert.Equal(new List<ScreenMode> { ScreenMode.Home, ScreenMode.Live }, listener.Heard);
        }
    }
}
