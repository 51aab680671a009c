/*
 * Sets up EQ graph controls for parametric display and gathers per-channel band data for amplifier
 * bandpasses. SetupEqGraph fixes the scales and fonts, builds a single channel holding the
 * requested number of parametric curves, and then applies the theme palette. The array-shading and
 * curve-color methods apply that palette again and color each curve for the current daylight or
 * dark theme. The band-data methods fill a caller-owned dictionary keyed by channel, adding each
 * channel at most once. CollectAliasedCircuitBandData feeds the bandpasses of aliased repeating
 * arrays into the same dictionary through a supplied populate method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.ViewModels;
using Storage.Band;
using Utilities;
using Color = System.Drawing.Color;
using CurveColorScheme = EQGraphControl.CurveColorScheme;
using CurveFillStyle = EQGraphControl.CurveFillStyle;

namespace PMComponents
{
    /// <summary>
    /// Dialog initialization helpers
    /// </summary>
    public static class EQGraphSetupHelper
    {
        public delegate void BandpassaDelegate(IBandpass bp);

        /// <summary>
        /// Semi-transparent (alpha 200) curve color used by the dark theme. CreateEQCurves writes
        /// the same ARGB values as a literal, so changing this field does not change the color that
        /// new curves start with.
        /// </summary>
        public static Color DefaultCurveColor = Color.FromArgb(200, 86, 86, 255);

        /// <summary>
        /// Sets a fixed view of 20 Hz to 20 kHz by -24 to +24 dB, with grid lines every 3 dB and
        /// ticks every 6 dB, then replaces Channels with a single channel whose curves are created
        /// here.
        /// </summary>
        public static void SetupEqGraph(TeltaNexEQGraph eqGraph, int numberOfCurves, AmplifierType? amplifierType = null, int? numberOfVariCurves = null)
        {
            eqGraph.IsContainedInFormsHost = true;
            eqGraph.ShowGrid = true;
            eqGraph.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular);
            eqGraph.MarginWidth = 20;
            eqGraph.MarginHeight = 15;
            eqGraph.ColorScheme = CurveColorScheme.Single;
            eqGraph.NubDiameterEx = 12F;
            eqGraph.NubDiameter = 10F;
            eqGraph.MinFreq = 20;
            eqGraph.MaxFreq = 20000;
            eqGraph.MinGain = -24;
            eqGraph.MaxGain = 24;
            eqGraph.VertGridsPerPow = 10;
            eqGraph.VertTicksPerPow = 4;
            eqGraph.HorizGridEachDb = 3;
            eqGraph.HorizTickEachDb = 6;
            eqGraph.PeqFillStyle = CurveFillStyle.FillArea;
            eqGraph.PeqLabelCurves = true;
            eqGraph.BpLabelCurves = false;
            eqGraph.CurveFont = new System.Drawing.Font("Estrangelo Edessa", 9.75F, System.Drawing.FontStyle.Regular);
            eqGraph.ShowBlocks = true;
            eqGraph.BlockWidth = 50;
            eqGraph.BlockHeight = 50;
            eqGraph.BlockFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular);
            eqGraph.ShowCompositeCurve = false;
            eqGraph.ShowSumCurves = true;
            eqGraph.SumCurveThickness = 2F;
            eqGraph.NubThickness = 2F;
            eqGraph.FrequecnyBlockDragRestrictInPixels = 100;

            // Channel number 0 is set in the initializer, before CreateEQCurves runs, because each
            // curve copies ChannelNumber from this object when it is built.
            var eqChannel = new EQChannel
            {
                Active = true,
                BandpassGain = 0,
                ChannelLabel = "Ch. 1",
                ChannelNumber = 0,
                ConvertToCustomAction = ControlConvertCustom.OwnerControl,
            };
            eqChannel.Curves = CreateEQCurves(eqGraph, eqChannel, numberOfCurves);
            eqChannel.ParentGraph = eqGraph;
            eqChannel.SumCurveStale = true;
            eqChannel.SumCurveThickness = 2f;

            eqGraph.Channels = new EQChannel[]
            {
                eqChannel,
            };

            // Runs after Channels is assigned. It sets graph-level colors and calls InvalidateEx,
            // but leaves the individual curve colors from CreateEQCurves as they are.
            SetupThemeSpecificEQGraphColors(eqGraph);
        }

        public static void SetupEqGraphForArrayShading(TeltaNexEQGraph eqGraph, int numberOfCurves, AmplifierType? amplifierType = null)
        {
            // SetupEqGraph already applies the theme palette; the shading call applies it again
            // and then colors the curves of the first channel by their position.
            SetupEqGraph(eqGraph, numberOfCurves, amplifierType);
            SetupThemeSpecificArrayShadingCurveColors(eqGraph);
        }

        /// <summary>
        /// Finds the array behind the model: a SpeakerTemplate uses its own first child key, and
        /// anything else uses parentModel's. When that array is a repeating template with aliased
        /// calibration on, the bandpasses of each other aliased array are passed with bandData to
        /// func. Returns null when no key, view model or gridded collection is found, or when the
        /// aliasing conditions fail. Otherwise it returns the Guid chosen for the last aliased
        /// array visited, which is set even when that array's bandpass list is null.
        /// PopulateEQBandData and PopulateCalibrationEQBandData both fit func's signature.
        /// </summary>
        public static Guid? CollectAliasedCircuitBandData(IGroupingItemModel model
            , SpeakerTemplate parentModel
            , IPMVenueViewModel venueVM
            , Dictionary<BandGroupIndex, BandGroup> bandData
            , Action<IEnumerable<IBandpass>, Dictionary<BandGroupIndex, BandGroup>> func)
        {
            Guid? ret = null;

            IVenueElementKey elemKey;
            if (model is SpeakerTemplate speakerTemplate)
            {
                elemKey = speakerTemplate.ArrayChildrenKeys.FirstOrDefault();
            }
            else
            {
                elemKey = parentModel.ArrayChildrenKeys.FirstOrDefault();
            }

            if (elemKey == null)
            {
                return ret;
            }

            var obj = venueVM.Find(elemKey) as SpeakerCollectionBaseViewModel;
            if (obj == null)
            {
                return ret;
            }

            var cgnc = obj.Model as CircuitableGriddedNodeCollection;

            if (cgnc == null)
            {
                return ret;
            }

            if (cgnc.IsRepeatingTemplate && cgnc.RepeatingArrayOptions != null && cgnc.RepeatingArrayOptions.AliseArrayCalibrationSettings)
            {
                foreach (CircuitableGriddedNodeCollection aliasedCgnc in cgnc.AliasedArrays)
                {
                    // AliasedArrays includes the array itself; this check leaves only the other
                    // copies.
                    if (aliasedCgnc != cgnc)
                    {
                        List<IBandpass> bandpasses = null;
                        if (model is SpeakerTemplate)
                        {
                            // For a template, the template owning the aliased array supplies both
                            // the bandpasses and the returned Guid.
                            var aliasedParentTemplate = GroupingToolboxViewModel.AllTemplates.FirstOrDefault(t => t.ArrayChildrenKeys.Contains(aliasedCgnc.Key));
                            bandpasses = aliasedParentTemplate.Bandpasses;
                            ret = aliasedParentTemplate.GuidId;
                        }
                        else
                        {
                            var aliasedParentTemplate = GroupingToolboxViewModel.AllTemplates.FirstOrDefault(t => t.ArrayChildrenKeys.Contains(aliasedCgnc.Key));
                            // For a grouping item, the match is the grouping-map entry whose model
                            // has the aliased template as its parent and the same Name as model.
                            // Its value is the bandpass list, and its model's GuidId is returned.
                            var kvp = GroupingToolboxViewModel.GroupingMap.Map.FirstOrDefault(kvp => kvp.Key.Model.ParentGuid == aliasedParentTemplate.GuidId && kvp.Key.Model.Name == model.Name);
                            bandpasses = kvp.Value;
                            ret = kvp.Key.Model.GuidId;
                        }

                        if (bandpasses != null)
                        {
                            func(bandpasses, bandData);
                        }
                    }
                }
            }

            return ret;
        }

        public static void PopulateEQBandData(IEnumerable<IBandpass> bandpasses, Dictionary<BandGroupIndex, BandGroup> eqBandData)
        {
            foreach (var bp in bandpasses)
            {
                CollectBandData(bp, eqBandData);
            }
        }

        public static void PopulateCalibrationEQBandData(IEnumerable<IBandpass> bandpasses, Dictionary<BandGroupIndex, BandGroup> eqBandData)
        {
            foreach (var bp in bandpasses)
            {
                CollectCalibrationBandData(bp, eqBandData);
            }
        }

        /// <summary>
        /// Adds the band group of the amplifier channel that a bandpass is associated with.
        /// Bandpasses without an IChannelData association are ignored, and a key already in the
        /// dictionary is not looked up again. An empty band group is not stored, so a later call
        /// for that channel queries again. Example: three bandpasses on the same device channel
        /// with a non-empty group cause one lookup and one entry.
        /// </summary>
        public static void CollectBandData(IBandpass bandpass, Dictionary<BandGroupIndex, BandGroup> eqBandData)
        {
            var cd = bandpass.AssociatedBandpass as IChannelData;
            if (cd == null)
            {
                return;
            }

            var key = new BandGroupIndex(cd);
            if (!eqBandData.ContainsKey(key))
            {
                var node = NodeCollectionManager.Instance.GetNodeByKey(cd.DeviceKey);
                var bandGroup = PMAmplifierSVTable.GetBandsForChannel(node, cd.ChannelNumber);
                if (bandGroup.Count > 0)
                {
                    eqBandData.Add(key, bandGroup);
                }
            }
        }

        /// <summary>
        /// Works like CollectBandData but reads calibration bands, and it also skips subwoofer-type
        /// bandpasses, so their channels never get an entry from here.
        /// </summary>
        public static void CollectCalibrationBandData(IBandpass bandpass, Dictionary<BandGroupIndex, BandGroup> eqBandData)
        {
            var cd = bandpass.AssociatedBandpass as IChannelData;
            if (cd == null)
            {
                return;
            }

            if (bandpass.IsSubwooferType)
            {
                return;
            }

            var key = new BandGroupIndex(cd);
            if (!eqBandData.ContainsKey(key))
            {
                var node = NodeCollectionManager.Instance.GetNodeByKey(cd.DeviceKey);
                var bandGroup = PMAmplifierSVTable.GetCalibratoinBandsForChannel(node, cd.ChannelNumber);
                if (bandGroup.Count > 0)
                {
                    eqBandData.Add(key, bandGroup);
                }
            }
        }

        /// <summary>
        /// Curves 0 to 4 of the first channel get five fixed colors per theme, and every later
        /// curve gets one gray. With seven curves in daylight, curves 5 and 6 both get (200, 85,
        /// 85, 85). Only Channels[0] is colored.
        /// </summary>
        public static void SetupThemeSpecificArrayShadingCurveColors(TeltaNexEQGraph eqGraph)
        {
            SetupThemeSpecificEQGraphColors(eqGraph);

            // Returns early when the graph's channel array is empty.
            if (eqGraph?.Channels?.Length <= 0)
            {
                return;
            }

            if (TeltaNexApplication.AppInDaylight)
            {
                for (var i = 0; i < eqGraph.Channels[0].CurveCount; i++)
                {
                    switch (i)
                    {
                        case 0:
                            eqGraph.Channels[0].Curves[i].Color = Color.FromArgb(200, 192, 192, 84);
                            break;
                        case 1:
                            eqGraph.Channels[0].Curves[i].Color = Color.FromArgb(200, 58, 126, 192);
                            break;
                        case 2:
                            eqGraph.Channels[0].Curves[i].Color = Color.FromArgb(200, 84, 192, 192);
                            break;
                        case 3:
                            eqGraph.Channels[0].Curves[i].Color = Color.FromArgb(200, 192, 78, 192);
                            break;
                        case 4:
                            eqGraph.Channels[0].Curves[i].Color = Color.FromArgb(200, 66, 66, 250);
                            break;
                        default:
                            eqGraph.Channels[0].Curves[i].Color = Color.FromArgb(200, 85, 85, 85);
                            break;
                    }
                }
            }
            else
            {
                for (var i = 0; i < eqGraph.Channels[0].CurveCount; i++)
                {
                    switch (i)
                    {
                        case 0:
                            eqGraph.Channels[0].Curves[i].Color = Color.FromArgb(200, 63, 63, 171);
                            break;
                        case 1:
                            eqGraph.Channels[0].Curves[i].Color = Color.FromArgb(200, 197, 129, 63);
                            break;
                        case 2:
                            eqGraph.Channels[0].Curves[i].Color = Color.FromArgb(200, 171, 63, 63);
                            break;
                        case 3:
                            eqGraph.Channels[0].Curves[i].Color = Color.FromArgb(200, 63, 177, 63);
                            break;
                        case 4:
                            eqGraph.Channels[0].Curves[i].Color = Color.FromArgb(200, 189, 189, 5);
                            break;
                        default:
                            eqGraph.Channels[0].Curves[i].Color = Color.FromArgb(200, 170, 170, 170);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Gives every curve of the first channel the same color, matching the single CurveColors
        /// entry that SetupThemeSpecificEQGraphColors sets for the current theme.
        /// </summary>
        public static void SetupThemeSpecificEQCurveColors(TeltaNexEQGraph eqGraph)
        {
            SetupThemeSpecificEQGraphColors(eqGraph);

            if (eqGraph?.Channels?.Length <= 0)
            {
                return;
            }

            var color = TeltaNexApplication.AppInDaylight ? Color.FromArgb(200, 169, 169, 0) : DefaultCurveColor;

            for (var i = 0; i < eqGraph.Channels[0].CurveCount; i++)
            {
                eqGraph.Channels[0].Curves[i].Color = color;
            }
        }

        /// <summary>
        /// Sets the graph's text, background, grid, tick, centerline and sum-curve colors, plus a
        /// one-entry CurveColors array, for the active theme. It then calls InvalidateEx so the new
        /// colors are drawn. A null graph is ignored.
        /// </summary>
        private static void SetupThemeSpecificEQGraphColors(TeltaNexEQGraph eqGraph)
        {
            if (eqGraph == null)
            {
                return;
            }
            if (TeltaNexApplication.AppInDaylight)
            {
                eqGraph.ForeColor = Color.FromArgb(83, 83, 35);
                eqGraph.BackColor = Color.FromArgb(246, 246, 213);
                eqGraph.GridColor = Color.FromArgb(221, 194, 144);
                eqGraph.TickColor = Color.FromArgb(34, 34, 0);
                eqGraph.CenterlineColor = Color.FromArgb(86, 86, 55);
                eqGraph.SumCurveColor = Color.FromArgb(55, 55, 0);
                eqGraph.CurveColors = new[] { Color.FromArgb(200, 169, 169, 0) };
            }
            else
            {
                eqGraph.ForeColor = Color.FromArgb(172, 172, 220);
                eqGraph.BackColor = Color.FromArgb(9, 9, 42);
                eqGraph.GridColor = Color.FromArgb(34, 61, 111);
                eqGraph.TickColor = Color.FromArgb(221, 221, 255);
                eqGraph.CenterlineColor = Color.FromArgb(169, 169, 200);
                eqGraph.SumCurveColor = Color.FromArgb(200, 200, 255);
                eqGraph.CurveColors = new[] { DefaultCurveColor };
            }

            eqGraph.InvalidateEx();
        }

        /// <summary>
        /// Builds numberOfCurves parametric curves, each added to eqGraph.Controls as well as
        /// returned. For i = 0 the curve gets BandNumber and CurveIndex 0, label "1" and Name
        /// "parametricEQCurve1". A count of zero yields an empty array, and a negative count throws
        /// when the array is allocated.
        /// </summary>
        private static TeltaNexEQCurve[] CreateEQCurves(TeltaNexEQGraph eqGraph, EQChannel eqChan, int numberOfCurves)
        {
            var eqCurves = new TeltaNexEQCurve[numberOfCurves];
            for (int i = 0; i < eqCurves.Length; i++)
            {
                var eqCurve = new TeltaNexParametricEQCurve
                {
                    BandNumber = i,
                    ChannelNumber = eqChan.ChannelNumber,
                    Color = Color.FromArgb(200, 86, 86, 255),
                    ConvertToCustomAction = ControlConvertCustom.OwnerControl,
                    CurveIndex = i,
                    CurveLabel = (i + 1).ToString(),
                    Name = String.Format("parametricEQCurve{0}", (i + 1)),
                    ParentChannel = eqChan,
                    ParentGraph = eqGraph,
                    IsMixedStateOnGraphLabelVisible = false
                };


                eqCurves[i] = eqCurve;
                eqGraph.Controls.Add(eqCurve);
            }
            return eqCurves;
        }
    }
}
