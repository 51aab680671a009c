/*
 * Builds parametric EQ bands whose frequency, gain, Q and enable values live in standalone state
 * variables. It checks that copying one band onto another writes those variables and that
 * array-size compensation bands keep whole dB. It also checks that switching a band raises
 * FiltersCreatedOrDestroyed only when the enable actually changes.
 */
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Controls.Graphs;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.Controls
{
    public class CopyPEQTests
    {
        private static StateVariableItem SVI(float value, int nub)
        {
            // The range -100 to 20000 covers every value used here: enable, frequency, gain and Q.
            var sv = new StateVariable(1, null, null) { DataType = eSvValueTypes.F32, Min = -100f, Max = 20000f };
            sv.Value = value;
            return new StateVariableItem(sv) { NubID = nub };
        }

        private static TeltaNexParametricEQCurve Band(float on, float freq, float gain, float q)
        {
            // Each band has one PEQ_Params set, with nubs 1 to 4 for enable, frequency, gain and
            // Q.
            return new TeltaNexParametricEQCurve
            {
                Parameters = new GraphParamBase[] { new PEQ_Params { _ActiveSVI = SVI(on, 1), _FrequencySVI = SVI(freq, 2), _GainSVI = SVI(gain, 3), _QSVI = SVI(q, 4) } }
            };
        }

        [Fact]
        public void PastedBandTakesTheCopiedBandsSettingsIntoItsStateVariables()
        {
            TeltaNexParametricEQCurve source = Band(1, 2500, 3.7f, 2), target = Band(0, 100, 0, 4);
            Assert.Equal(2500, source.CenterFreq);

            // Captures the source band's settings so they can be pasted onto the target.
            IBaseCurveInfo copied = CurveInfoFactory.GetCurveinformation(source);
            CopyCurveUtility.CopyCurve(target, copied);

            var p = (PEQ_Params)target.Parameters[0];
            Assert.Equal(2500f, p._FrequencySVI.SV.Value);
            Assert.Equal(3.7f, p._GainSVI.SV.Value);
            Assert.Equal(2f, p._QSVI.SV.Value);
            Assert.Equal(1f, p._ActiveSVI.SV.Value);

            target.IsArraySizeComp = true;  // array-size compensation bands take whole dB
            CopyPEQ.Copy(target, (ParametericEQCurveInfo)copied);
            // 3.7 dB arrives as 3, so the fraction is dropped rather than rounded.
            Assert.Equal(3f, p._GainSVI.SV.Value);
        }

        [Fact]
        public void SwitchingABandInOrOutWritesItsEnableAndTellsTheFilterWatchersOncePerChange()
        {
            TeltaNexParametricEQCurve band = Band(0, 1000, 0, 1);
            int changes = 0;
            band.FiltersCreatedOrDestroyed += () => changes++;
            band.Active = true;
            // Setting Active to the value it already has raises no second event.
            band.Active = true;
            Assert.Equal(1, changes);
            Assert.Equal(1f, ((PEQ_Params)band.Parameters[0])._ActiveSVI.SV.Value);
            band.Active = false;
            Assert.Equal(2, changes);
            Assert.Equal(0f, ((PEQ_Params)band.Parameters[0])._ActiveSVI.SV.Value);
        }
    }
}
