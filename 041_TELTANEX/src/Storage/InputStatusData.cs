/*
 * Works out which input gain level of an amplifier channel currently shows signal, and exposes it
 * as CurrentInputStatus. The constructor picks a high, medium and low gain SV from the channel's
 * input source pairs, loads the meter SV pairs for each, and subscribes to all of them. Every
 * change of type AmplifierInputGainPair then reloads the meter lists and recomputes the status.
 * The same meter pairs can be registered with a control link manager so a control refreshes when
 * they change. Dispose drops the subscriptions before the base cleanup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utilities;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;

namespace Storage
{
    public class InputStatusData : BaseInputStatusData
    {
        /// <summary>
        /// Meter SV pairs for each gain SV, as returned by PMAmplifierSVTableBasic.GetGainMeterSVs.
        /// StateVariableChanged replaces these lists on each recompute and reads all three at the
        /// same index.
        /// </summary>
        private List<Tuple<StateVariable, StateVariable>> highGainMeterSVs;
        private List<Tuple<StateVariable, StateVariable>> mediumGainMeterSVs;
        private List<Tuple<StateVariable, StateVariable>> lowGainMeterSVs;
        public List<Tuple<StateVariable, StateVariable>> HighGainMeterSVs { get { return highGainMeterSVs; } }
        public List<Tuple<StateVariable, StateVariable>> MediumGainMeterSVs { get { return mediumGainMeterSVs; } }
        public List<Tuple<StateVariable, StateVariable>> LowGainMeterSVs { get { return lowGainMeterSVs; } }
        /// <summary>
        /// Gain SVs taken from the input source pairs in the constructor. They are kept so
        /// StateVariableChanged can reload the meter lists for the same SVs.
        /// </summary>
        private StateVariable _highSV;
        private StateVariable _lowSV;
        private StateVariable _medSV;

        public InputStatusData(Node device, int ampChannelNumber) : base(device, ampChannelNumber)
        {
            // Starts at None so the status has a value until the first recompute at the end of the
            // constructor.
            CurrentInputStatus = InputStatus.None;

            var inputSourceData = _inputSourceData;

            // Get amp SVs
            _highSV = inputSourceData.Pairs.First().Key; // first is always high gain
            highGainMeterSVs = PMAmplifierSVTableBasic.GetGainMeterSVs(_highSV);
            // Both SVs of each meter pair are subscribed, and so is the gain SV itself, so a
            // change in any of them reaches StateVariableChanged.
            highGainMeterSVs.ForEach(SubscribeForSvPairChangeEvents);
            SubscribeForSvChangeEvents(_highSV);

            _lowSV = inputSourceData.Pairs.Last().Key; // last is always low gain
            lowGainMeterSVs = PMAmplifierSVTableBasic.GetGainMeterSVs(_lowSV);
            lowGainMeterSVs.ForEach(SubscribeForSvPairChangeEvents);
            SubscribeForSvChangeEvents(_lowSV);

            // Index 1 needs at least two pairs. With exactly two pairs, the medium SV is the same
            // as the low SV taken from the last pair.
            _medSV = inputSourceData.Pairs[1].Key;
            mediumGainMeterSVs = PMAmplifierSVTableBasic.GetGainMeterSVs(_medSV);
            mediumGainMeterSVs.ForEach(SubscribeForSvPairChangeEvents);
            SubscribeForSvChangeEvents(_medSV);

            // Runs the recompute once with no changed SV. This makes CurrentInputStatus reflect
            // the meter values present at construction instead of staying None until the first
            // change event.
            StateVariableChanged(this, null, eSvChangeType.AmplifierInputGainPair);
        }

        /// <summary>
        /// Unsubscribes the three gain SVs, looked up again from the input source pairs in the same
        /// first, last and index-1 order. It then unsubscribes every meter pair before the base
        /// disposal runs.
        /// </summary>
        public override void Dispose()
        {
            UnSubscribeForSvChangeEvents(_inputSourceData.Pairs.First().Key);
            UnSubscribeForSvChangeEvents(_inputSourceData.Pairs.Last().Key);
            UnSubscribeForSvChangeEvents(_inputSourceData.Pairs[1].Key);
            highGainMeterSVs.ForEach(UnSubscribeForSvPairChangeEvents);
            mediumGainMeterSVs.ForEach(UnSubscribeForSvPairChangeEvents);
            lowGainMeterSVs.ForEach(UnSubscribeForSvPairChangeEvents);
            base.Dispose();
        }

        // Add all the SVs so that we update when this class changes
        public override void AddToControlLinkManager(IHProControl ctrl)
        {
            // The null-conditional calls skip any list that has not been loaded. Each pair goes
            // through AddSvPairToControlLinkManager, which skips null members.
            highGainMeterSVs?.ForEach(
                                      sv =>
                                      {
                                          AddSvPairToControlLinkManager(ctrl, sv);
                                      });
            mediumGainMeterSVs?.ForEach(
                                        sv =>
                                        {
                                            AddSvPairToControlLinkManager(ctrl, sv);
                                        });
            lowGainMeterSVs?.ForEach(
                                     sv =>
                                     {
                                         AddSvPairToControlLinkManager(ctrl, sv);
                                     });
        }

        // Remove all the SVs from the control link manager
        public override void RemoveFromControlLinkManager(IHProControl ctrl)
        {
            // Mirrors AddToControlLinkManager so that the same addresses are removed for this
            // control.
            highGainMeterSVs?.ForEach(
                                      sv =>
                                      {
                                          RemoveSvPairFromControlLinkManager(ctrl, sv);
                                      });
            mediumGainMeterSVs?.ForEach(
                                        sv =>
                                        {
                                            RemoveSvPairFromControlLinkManager(ctrl, sv);
                                        });
            lowGainMeterSVs?.ForEach(
                                     sv =>
                                     {
                                         RemoveSvPairFromControlLinkManager(ctrl, sv);
                                     });
        }

        protected override InputSourceData GetInputSourceData(Node device, int ampChannelNumber)
        {
            return PMAmplifierSVTableBasic.GetInputSourceData(device, ampChannelNumber, false);
        }

        // Utility wrapper function to subscribe to both SVs of a pair
        private void SubscribeForSvPairChangeEvents(Tuple<StateVariable, StateVariable> sv)
        {
            SubscribeForSvChangeEvents(sv.Item1);
            SubscribeForSvChangeEvents(sv.Item2);
        }

        // Utility wrapper function to unsubscribe from both SVs of a pair
        private void UnSubscribeForSvPairChangeEvents(Tuple<StateVariable, StateVariable> sv)
        {
            UnSubscribeForSvChangeEvents(sv.Item1);
            UnSubscribeForSvChangeEvents(sv.Item2);
        }

        // On Sv changed - determine the current enum based on the SVs
        protected sealed override void StateVariableChanged(object sender, StateVariable sv, eSvChangeType type)
        {
            // Other change types return at once, without running the base handler, so only gain
            // pair changes update the status.
            if (type != eSvChangeType.AmplifierInputGainPair)
            {
                return;
            }

            // Reloads the meter pair lists from the stored gain SVs on each call. The loop below
            // indexes the medium and low lists with the high list's indices, so those lists must
            // hold at least as many pairs.
            highGainMeterSVs = PMAmplifierSVTableBasic.GetGainMeterSVs(_highSV);
            lowGainMeterSVs = PMAmplifierSVTableBasic.GetGainMeterSVs(_lowSV);
            mediumGainMeterSVs = PMAmplifierSVTableBasic.GetGainMeterSVs(_medSV);

            // -1 means no pair is on; 0, 1 and 2 stand for low, medium and high.
            var resultingGain = -1;

            for (int i = 0; i < highGainMeterSVs.Count; i++)
            {
                var high = IsSVPairOn(highGainMeterSVs[i]);
                var med = IsSVPairOn(mediumGainMeterSVs[i]);
                var low = IsSVPairOn(lowGainMeterSVs[i]);
                // Each check can only raise resultingGain, so the highest level that is on at any
                // index wins. Example: index 0 has only low on, giving 0; index 1 has medium on,
                // raising it to 1; the result is Med even though low stays on.
                if (high && 2 > resultingGain)
                {
                    resultingGain = 2;
                }

                if (med && 1 > resultingGain)
                {
                    resultingGain = 1;
                }

                if (low && 0 > resultingGain)
                {
                    resultingGain = 0;
                }
            }

            // Every value the loop can produce has a case here, so CurrentInputStatus is set on
            // each recompute.
            switch (resultingGain)
            {
                case -1:
                    CurrentInputStatus = InputStatus.None;
                    break;
                case 2:
                    CurrentInputStatus = InputStatus.High;
                    break;
                case 1:
                    CurrentInputStatus = InputStatus.Med;
                    break;
                case 0:
                    CurrentInputStatus = InputStatus.Low;
                    break;
            }

            // The base handler runs only after CurrentInputStatus has been updated.
            base.StateVariableChanged(sender, sv, type);
        }

        // Add each SV one-by-one
        private void AddSvPairToControlLinkManager(IHProControl ctrl, Tuple<StateVariable, StateVariable> sv)
        {
            // Null members of a pair are skipped. Each non-null SV is turned into a state variable
            // item, and its iAddr is the key the control is registered under.
            if (sv.Item1 != null)
            {
                _clm.AddControl(_sviService.MakeStateVariableItem(sv.Item1).iAddr, ctrl);
            }

            if (sv.Item2 != null)
            {
                _clm.AddControl(_sviService.MakeStateVariableItem(sv.Item2).iAddr, ctrl);
            }
        }

        // Remove each SV one-by-one
        private void RemoveSvPairFromControlLinkManager(IHProControl ctrl, Tuple<StateVariable, StateVariable> sv)
        {
            if (sv.Item1 != null)
            {
                _clm.RemoveControl(_sviService.MakeStateVariableItem(sv.Item1).iAddr, ctrl);
            }

            if (sv.Item2 != null)
            {
                _clm.RemoveControl(_sviService.MakeStateVariableItem(sv.Item2).iAddr, ctrl);
            }
        }

        /// <summary>
        /// A pair counts as on when either SV's UnitValue is above -80, so a value of exactly -80
        /// or lower is off. A null pair or null members count as off.
        /// </summary>
        private bool IsSVPairOn(Tuple<StateVariable, StateVariable> pair)
        {
            if (pair == null)
                return false;
            if (pair.Item1 != null && pair.Item1.UnitValue > -80d)
                return true;
            if (pair.Item2 != null && pair.Item2.UnitValue > -80d)
                return true;
            return false;
        }
    }
}
