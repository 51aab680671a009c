/*
 * Resets the tuning of repeating arrays to defaults and reports which DSP settings such a reset
 * touches. ResetRATValues walks each container's circuits and bandpasses. For the amplifier
 * channel linked to each bandpass it resets delay, gain, calibration filters and polarity. It also
 * clears the container's tuning data and gathers the active group EQs that include the container,
 * so they can be deleted once after the loop. GetDSPSettings supplies the names shown in the
 * confirmation message, and AreArraysDifferent decides whether the arrays hold the same device
 * layout.
 */
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Utilities;
using LACUtilities;

namespace PMComponents.RepeatingArrayTemplateHelper
{
    class RATSettingsHelper
    {
        public static IEnumerable<string> GetDSPSettings(bool includeCalibration)
        {
            List<RATPropertySetting> options;

            // The two lists differ only by Calibrations, which is included when calibration
            // applies.
            if (!includeCalibration)
                options = new List<RATPropertySetting>
                {
                    RATPropertySetting.Presets,
                    RATPropertySetting.Gain,
                    RATPropertySetting.Delay,
                    RATPropertySetting.EQ,
                    RATPropertySetting.Polarity,
                    RATPropertySetting.InputSelection
                };
            else
                options = new List<RATPropertySetting>
                {
                    RATPropertySetting.Presets,
                    RATPropertySetting.Gain,
                    RATPropertySetting.Delay,
                    RATPropertySetting.EQ,
                    RATPropertySetting.Calibrations,
                    RATPropertySetting.Polarity,
                    RATPropertySetting.InputSelection
                };

            // Each setting is turned into text by GetDescription; the sequence is lazy and is
            // built when enumerated.
            return options.Select(x => x.GetDescription());
        }

        public static void ResetRATValues(IEnumerable<ICircuitableContainerViewModel> aliasedContainers)
        {
            // If the tapering service is missing or of another type, the null-conditional call
            // below skips clearing that data.
            var groupArrayTaperingViewModel = ServiceLocator.Instance.GetService<IGroupArrayTaperingViewModel>() as GroupArrayTaperingViewModel;
            var affectedEQGroups = new List<IGroupingItemModel>();

            foreach (var device in aliasedContainers)
            {
                //Clear data for point source arrays
                groupArrayTaperingViewModel?.ClearData(device.CircuitGridModel);


                foreach (var circuit in device.CircuitModel.GetCircuits())
                {
                    // Rear-firing is looked up once per circuit because it decides the polarity
                    // written for every bandpass of that circuit.
                    bool isRearFiring = device.CircuitGridModel.IsCircuitRearFiring(circuit.Id);

                    foreach (var bandpass in circuit.Bandpasses)
                    {
                        // Only bandpasses associated with a device channel are reset; that
                        // channel's device key leads to the node whose parameters are changed.
                        if (bandpass.IsAssociated)
                        {
                            var ad = bandpass.AssociatedBandpass as IChannelData;

                            if (ad != null)
                            {
                                var node = NodeCollectionManager.Instance.GetNodeByKey(ad.DeviceKey);

                                UpdateDelay(node.Key, ad.ChannelNumber);
                                UpdateGain(node.Key, ad.ChannelNumber);
                                UpdateCalibrations(node, ad.ChannelNumber);
                                UpdatePolarity(node, ad.ChannelNumber, IsBandpassPolarityInverted(circuit, bandpass, isRearFiring));
                            }
                        }
                    }
                }

                // Groups are only collected here. Their EQ is deleted after all containers are
                // processed, so each group is deleted once.
                EvaluateEQGroups(device, affectedEQGroups);

                //Reset data for NG arrays
                device.CircuitGridModel.ClearCacheData();
                device.CircuitGridModel.TuningData.UpdateSpeakerInfo(device.CircuitGridModel, device.CircuitGridModel);
                device.CircuitGridModel.TuningData.ResetToDefault();
            }

            UpdateEQ(affectedEQGroups);
        }

        private static void UpdateGain(IVenueElementKey deviceKey, int channel)
        {
            // Gain reduction, gain and gain trim are each set back to their preset default, and
            // any of them that the channel lacks is skipped.
            var gainReduction = PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey, channel, PMMonitorParameterType.GainReduction);

            if (gainReduction != null)
                gainReduction.Value = gainReduction.GetPresetDefault();

            var gain = PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey, channel, PMMonitorParameterType.Gain);

            if (gain != null)
                gain.Value = gain.GetPresetDefault();

            var gainTrim = PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey, channel, PMMonitorParameterType.GainTrim);

            if (gainTrim != null)
                gainTrim.Value = gainTrim.GetPresetDefault();
        }

        private static void UpdateDelay(IVenueElementKey deviceKey, int channel)
        {
            var delayLevel = PMAmplifierSVTableBasic.GetMonitorParameter(deviceKey, channel, PMMonitorParameterType.Delay);

            if (delayLevel != null)
                delayLevel.Value = delayLevel.GetPresetDefault();
        }

        private static void UpdateCalibrations(Node device, int chNum)
        {
            var numCalibrations = PMAmplifierSVTableBasic.GetCalibrationFilterParamsCount(device, chNum);

            // Each index is read as a CalibrateArrayCurves value. For every filter found, enable,
            // type, Q, slope, frequency and gain return to their preset defaults.
            for (int i = 0; i < numCalibrations; i++)
            {
                var parameters = PMAmplifierSVTableBasic.GetCalibrationFilterParams(device, chNum, (CalibrateArrayCurves)i);

                if (parameters != null)
                {
                    parameters.Enable.Value = parameters.Enable.GetPresetDefault();
                    parameters.Type.Value = parameters.Type.GetPresetDefault();
                    parameters.Q.Value = parameters.Q.GetPresetDefault();
                    parameters.Slope.Value = parameters.Slope.GetPresetDefault();
                    parameters.Frequency.Value = parameters.Frequency.GetPresetDefault();
                    parameters.Gain.Value = parameters.Gain.GetPresetDefault();
                }
            }
        }

        private static bool IsBandpassPolarityInverted(ICircuit circuit, IBandpass bandpass, bool isRearFiring)
        {
            // Rear-firing circuits are normally inverted. For a subwoofer bandpass of a cardioid
            // fixed sub with forward polarity coupling the rule flips, so a rear-firing channel
            // gets false and a front-firing one gets true.
            if (circuit is ISpeakerCircuit speakerCircuit && speakerCircuit.SpeakerModel != null && speakerCircuit.SpeakerModel.IsCardioidFixedSub && bandpass.Type == BandpassChannelTypes.Subwoofer && speakerCircuit.SpeakerModel.PolarityCoupling == SpeakerModel.SubPolarityCoupling.Forward)
                return !isRearFiring;

            return isRearFiring;
        }

        private static void UpdatePolarity(Node node, int channelNumber, bool isInverted)
        {
            if (node is IDoSignalGeneration signalGeneration)
            {
                var polarity = signalGeneration.GetPolarity(channelNumber);

                if (polarity != null)
                    polarity.SetValue(null, (byte)(isInverted ? 1 : 0));
            }
        }

        private static void EvaluateEQGroups(ICircuitableContainerViewModel aliasedContainer, List<IGroupingItemModel> affectedEQGroups)
        {
            var container = aliasedContainer.Model as CircuitableGriddedNodeCollection;
            List<IGroupingItemModel> groupings = GroupingToolboxViewModel.FindAllEQRelatedGroupsOfArrayKey(container);
            // affectedEQGroups is shared across all containers, and the set copies it so a group
            // already gathered for an earlier container is not added again. A group qualifies when
            // its template lists this container's key and its group EQ map is active.
            HashSet<IGroupingItemModel> previousAffectedEQGroups = new HashSet<IGroupingItemModel>(affectedEQGroups);

            foreach (IGroupingItemModel groupModel in groupings)
            {
                SpeakerTemplate template = GroupingToolboxViewModel.GetTemplate(groupModel.GuidId);

                if (template != null && template.ArrayChildrenKeys.Contains(container.Key) && !previousAffectedEQGroups.Contains(groupModel))
                    if (!previousAffectedEQGroups.Contains(groupModel) && EQTuningPanelViewModel.GroupEQMapIsActive(groupModel.GuidId))
                    {
                        previousAffectedEQGroups.Add(groupModel);
                        affectedEQGroups.Add(groupModel);
                    }
            }
        }

        private static void UpdateEQ(List<IGroupingItemModel> affectedEQGroups)
        {
            EQTuningPanelViewModel EQTuningPanelVM = ServiceLocator.Instance.GetService<IEQTuningPanelViewModel>() as EQTuningPanelViewModel;

            // Without the EQ tuning panel service, no group EQ is deleted.
            if (EQTuningPanelVM is null)
                return;

            foreach (var groupModel in affectedEQGroups)
                EQTuningPanelVM.DeleteGroupEQ(groupModel.GuidId);
        }

        /// <summary>
        /// Returns true when at least two containers hold differently laid out devices. One
        /// container, no containers, or only empty device lists give false.
        /// </summary>
        public static bool AreArraysDifferent(IEnumerable<ICircuitableContainerViewModel> arrays)
        {
            bool result = false;

            var aliasedContainers = arrays.ToList();

            if (aliasedContainers.Count > 1)
            {
                // Each container must be a SpeakerCollectionBaseViewModel; its non-null devices
                // form the list compared below.
                var deviceNames = aliasedContainers.Cast<SpeakerCollectionBaseViewModel>().Select(a => a.ContainedDeviceVMs.Where(d => d != null).Cast<IPMDeviceBaseViewModel>().ToList()).ToList();

                if (deviceNames.Any(d => d.Count > 0))
                {
                    var firstItem = deviceNames.First();

                    foreach (var item in deviceNames.Skip(1))
                    {
                        // Every list is compared with the first one, first by length and then
                        // position by position on Name and IsRearFiring. For example, [A, B]
                        // against [A, B rear-firing] differs at index 1, so the result is true.
                        if (item.Count != firstItem.Count)
                        {
                            result = true;
                            break;
                        }

                        for (int i = 0; i < firstItem.Count; i++)
                        {
                            if (item[i].Name != firstItem[i].Name || item[i].IsRearFiring != firstItem[i].IsRearFiring)
                            {
                                result = true;
                                break;
                            }
                        }

                        if (result)
                            break;
                    }
                }
            }

            return result;
        }
    }
}
