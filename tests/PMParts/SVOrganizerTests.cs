using System.Linq;
using Ninject;
using SVOrganizerUtility;
using Xunit;

namespace Tests.PMParts
{
    public class SVOrganizerTests
    {
        [Fact]
        public void TheModuleResolvesAnOrganizerThatMergesALoneBranchIntoOneLine()
        {
            var organizer = new StandardKernel(new NinjectOrganizerModule()).Get<ISVLineOrganizer>();

            // Amp 1 holds only Channel A, which holds only Gain: one line for the three, its
            // state variables beneath.
            var names = organizer.Lines.Select(l => l.LocalName).ToArray();
            Assert.Equal("Amp 1 / Channel A / Gain", names[0]);
            Assert.StartsWith("SV #", names[1]);
            Assert.Equal("Processor", names[3]);
            Assert.Equal(3, organizer.MaxDepth);

            // Collapsed, the merged line shows the first branch's name only and hides its lines.
            organizer.Lines[0].Expanded = false;
            Assert.Equal(new[] { "Amp 1", "Processor" }, organizer.Lines.Take(2).Select(l => l.LocalName));
        }
    }
}
