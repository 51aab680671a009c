/*
 * Builds an array with an S28 circuit and a V25-II circuit, then checks that updating the tuning
 * takes the top box and sub from those circuits and that the ST1x throw needs blur. With the user
 * override set, an empty sub stays as chosen through the next update. ResetToDefault clears the
 * throw and the override, keeps the top box taken from the circuits and marks the data as changed.
 */
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.Storage
{
    public class SpeakerTuningDataTests
    {
        [Fact]
        public void TuningTakesTheBoxesOfTheCircuitsUnlessTheUserChoseThemAndResetKeepsTheBoxes()
        {
            var array = new CircuitableGriddedNodeCollection("Left", null);
            array.AddCircuit(new SpeakerCircuit(1, new SpeakerModel(Model.VTX_S28)));
            array.AddCircuit(new SpeakerCircuit(2, new SpeakerModel(Model.VTX_V25_II)));
            var tuning = array.TuningData;
            tuning.SetThrow(Throw.ST1x);

            tuning.UpdateSpeakerInfo(array, array);
            Assert.Equal(Model.VTX_V25_II, tuning.TopBox.Model);
            Assert.Equal(Model.VTX_S28, tuning.Sub.Model);
            Assert.True(tuning.NeedsBlur);

            tuning.SetSub(SpeakerModels.Empty);
            tuning.SetSubUserOverride(true);
            tuning.UpdateSpeakerInfo(array, array);
            Assert.Equal(Model.NONE, tuning.Sub.Model);

            tuning.ResetToDefault();
            Assert.Equal(Throw.NA, tuning.Throw);
            Assert.False(tuning.SubUserOverride);
            Assert.Equal(Model.VTX_V25_II, tuning.TopBox.Model);
            Assert.Equal(TuningDataStatus.SettingChanged, tuning.Dirty);
        }
    }
}
