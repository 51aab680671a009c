/*
 * Captures a recipe from tuning data whose top box, sub, throw, crossover and DPDA version are
 * set. The recipe must match that data, including after an XML round trip, and must stop matching
 * when the DPDA version or the throw changes, or when given null.
 */
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.Storage
{
    public class TuningRecipeSnapshotTests
    {
        [Fact]
        public void CapturedRecipeMatchesUntilASettingChangesAndSurvivesXml()
        {
            var td = new SpeakerTuningData();
            td.SetTopBox(SpeakerModels.VT4889ADP_DA);
            td.SetSub(SpeakerModels.VT4880);
            td.SetThrow(Throw.LT);
            td.Crossover = Crossover.C3WX;
            td.DPDAVersion = 3;

            var snapshot = TuningRecipeSnapshot.Capture(td);

            Assert.True(snapshot.Matches(td));
            Assert.True(TuningRecipeSnapshot.CreateFromXml(snapshot.ToXml()).Matches(td));
            td.DPDAVersion = 4;
            Assert.False(snapshot.Matches(td));
            // The DPDA version is set back to 3 first, so that only the throw differs in the next
            // check.
            td.DPDAVersion = 3;
            td.SetThrow(Throw.ST);
            Assert.False(snapshot.Matches(td));
            Assert.False(snapshot.Matches(null));
        }
    }
}
