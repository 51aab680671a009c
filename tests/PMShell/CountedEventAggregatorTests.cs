/*
 * Checks that PMCountedEventAggregator counts only between Start- and StopCountingPublishedEvents
 * and keeps the tally after stopping. Two strings published while counting give the single entry
 * (2, "String").
 */
using System;
using System.Linq;
using PMShell;
using Xunit;

namespace Tests.PMShell
{
    public class CountedEventAggregatorTests
    {
        [Fact]
        public void TheTalliesOfACountingSessionAreStillThereAfterItStops()
        {
            // Created by reflection, with non-public constructors allowed.
            var events = (ICountedEventAggregator)Activator.CreateInstance(typeof(ICountedEventAggregator).Assembly.GetType("PMShell.PMCountedEventAggregator"), true);
            events.StartCountingPublishedEvents();
            events.Publish("one", a => a());
            events.Publish("two", a => a());
            events.StopCountingPublishedEvents();
            events.Publish("after", a => a());

            Assert.Equal(Tuple.Create(2, "String"), events.EventsPublished.Single());
        }
    }
}
