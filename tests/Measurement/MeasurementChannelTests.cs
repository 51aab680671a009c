/*
 * Covers a measurement channel's helpers and messages: coherence blanking, delay tracking
 * announcements and the number format of the generator level command.
 */
using System.Collections.Generic;
using System.Globalization;
using Caliburn.Micro;
using Foundation.Events;
using Measurement;
using Xunit;

namespace Tests.Measurement
{
    public class MeasurementChannelTests
    {
        class Inbox : IHandle<DelayTrackStateChanged>
        {
            public readonly List<DelayTrackStateChanged> Got = new List<DelayTrackStateChanged>();
            public void Handle(DelayTrackStateChanged message) { Got.Add(message); }
        }

        [Fact]
        public void Coherence_is_blanked_below_the_threshold_only_when_enabled()
        {
            // The threshold is a percentage and the coherence a fraction. With 40, a coherence of
            // 0.39 is blanked and 0.41 is not; with 100, a coherence of 1 is still blanked, so the
            // bound itself counts as below.
            Assert.True(MeasurementHelper.IsCoherenceBlankable(true, 40, 0.39f));
            Assert.False(MeasurementHelper.IsCoherenceBlankable(true, 40, 0.41f));
            Assert.False(MeasurementHelper.IsCoherenceBlankable(false, 40, 0.1f));
            Assert.True(MeasurementHelper.IsCoherenceBlankable(true, 100, 1f));
        }

        [Fact]
        public void Delay_tracking_is_published_on_change_only_and_a_blank_group_is_ignored()
        {
            var events = new EventAggregator();
            var inbox = new Inbox();
            events.Subscribe(inbox);
            var channel = new MeasurementParam("Mic 1", events) { GroupName = "Xfer" };
            // The blank group name is ignored, so the announcement still carries Xfer; the second
            // identical DelayTrackState assignment publishes nothing.
            channel.GroupName = " ";
            channel.DelayTrackState = true;
            channel.DelayTrackState = true;
            var published = Assert.Single(inbox.Got);
            Assert.Equal("Xfer", published.GroupName);
            Assert.Equal("Mic 1", published.ChannelName);
        }

        [Fact]
        public void Generator_level_is_sent_with_a_decimal_point_on_a_comma_locale()
        {
            var culture = CultureInfo.CurrentCulture;
            // German uses a comma as decimal separator, so this shows whether the command ignores
            // the current culture; the finally block restores the culture for other tests.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("Gain:-12.5", new SAPICmdGeneratorSetLevel { InputGain = -12.5f }.GetParams.Trim());
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
