using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using Utilities;
using CurveFillStyle = EQGraphControl.CurveFillStyle;
using NubDrawWhen = EQGraphControl.NubDrawWhen;
using NubDrawWhich = EQGraphControl.NubDrawWhich;

namespace CyriTix
{
    public class BraveRiaGraphs
    {
        /// <summary>
        /// Use this method to SetUp an TeltaNex EQ Filter control to support Band Pass filter curves.
        /// VERY IMPORTANT:  This method only sets up the graph constrols.  It will need to be called in conjunction with
        /// InitFiltersGraph_Bandpass() after the control is associated with StateVariable controls.
        /// </summary>
        /// <param name="graph">The graph control to be setup</param>
        /// <param name="numChans">The number of EQ channels for the Graph control</param>
        /// <param name="numEQCurves">The number of EQ curves for the graph's channels</param>
        /// <param name="numBPCurves">The number of Band Pass curves for the graph's channels</param>
        public static void SetupTeltaNexFilterGraph(TeltaNexEQGraph graph, byte numChans, byte numEQCurves)
        {
            SetupTeltaNexFilterGraph(graph, numChans, numEQCurves, 0);
        }

        public static void SetupTeltaNexFilterGraph(TeltaNexEQGraph graph, byte numChans, byte numEQCurves, byte numBPCurves)
        {
            // Replaces any existing channels on the graph; curves are also added to
            // graph.Controls, so calling this twice leaves the earlier curve controls on the
            // graph.
            graph.Channels = CreateEQChannels_BP(graph, numChans, numEQCurves, numBPCurves);
        }

        /// <summary>
        /// Support method to create all the required EQ Channels for a graph setup to support Band Pass
        /// </summary>
        /// <param name="graph">The graph control that is to contain the EQ Channels</param>
        /// <param name="numChans">The number of EQ channels to create.  Normal operation is 1</param>
        /// <param name="numEQCurves">The number of EQ curves (Notching) to create</param>
        /// <param name="numBPCurves">The number of BandPass curves to create for the graph's Channel</param>
        /// <returns>An array of Channels to be added to the graph</returns>
        private static EQChannel[] CreateEQChannels_BP(TeltaNexEQGraph graph, byte numChans, byte numEQCurves, byte numBPCurves)
        {
            var channels = new EQChannel[numChans];
            for (var i = 0; i < numChans; i++)
            {
                var eqChan = CreateEQChannel(graph, i);
                eqChan.Curves = CreateEQCurves_BP(graph, eqChan, numEQCurves, numBPCurves);
                channels[i] = eqChan;
            }
            return channels;
        }

        /// <summary>
        /// Support method to create the EQ Channel for a type BP graph control
        /// </summary>
        /// <param name="graph">The Parent graph that is to host the EQ Channel</param>
        /// <param name="channelNumber">The channel number of the EQ Channel</param>
        /// <returns>A fully configured EQ Channel object</returns>
        private static EQChannel CreateEQChannel(TeltaNexEQGraph graph, int channelNumber)
        {
            var eqChan = new EQChannel
            {
                Active = true,
                BandpassGain = 0.0,
                ChannelColor = WelteNex.GetCurveColor((byte) channelNumber),
                ChannelLabel = "Ch. " + (channelNumber + 1),
                ChannelNumber = channelNumber,
                ConvertToCustomAction = ControlConvertCustom.NO_ACTION,
                ConvertToCustomDelegate = null,
                GroupID = Guid.Empty,
                Grouping = "Un-grouped",
                LiveControl = true,
                Location = new Point(0, 0),
                Name = "eqChannel" + (channelNumber + 1),
                ParentGraph = graph,
                Size = new Size(graph.Width - 2 * graph.MarginWidth, graph.Height - 2 * graph.MarginHeight),
                StateVariableItems = new StateVariableItem[0],
                SumCurveColor = Color.LightGray,
                SumCurveStale = true,
                SumCurveThickness = 1.0f,
                TabIndex = 0,
                ToolTipText = null
            };
            return eqChan;
        }

        /// <summary>
        /// Support method to create an array of EQCurves (one parametric array and one band pass array one)
        /// Note that where we create our EQ Channel the numEQCurves * numChans >1, we should be adding
        /// both the parametric and band pass into the same array.  This is actually quite different from
        /// the way we will handle the FIR or BLX graph (since they will not have a master EQ band.
        /// </summary>
        /// <param name="graph">The paraent graph that is to contain the created eq curves</param>
        /// <param name="eqChan">The parent eq channel the curve is to be added to</param>
        /// <param name="numEQCurves">The numer fo EQ curves to be created</param>
        /// <param name="numBPCurves">The number of BP curved to be created</param>
        /// <returns>The parametric curves followed by the band pass curves</returns>
        public static TeltaNexEQCurve[] CreateEQCurves_BP(TeltaNexEQGraph graph, EQChannel eqChan, byte numEQCurves, byte numBPCurves)
        {
            // The array holds parametric curves first, then band-pass curves; BandNumber and
            // CurveIndex run through both, while labels and names restart at zero for the
            // band-pass group. Example: 3 EQ and 2 BP give indices 0..4 and labels "1".."3",
            // "BP1", "BP2".
            var curves = new TeltaNexEQCurve[numEQCurves + numBPCurves];
            for (var i = 0; i < numEQCurves; i++)
            {
                var newCurve = CreateParametricEQCurve(graph, eqChan, i);
                curves[i] = newCurve;
                // Each curve becomes a child control of the graph as well as an entry in the
                // channel's array.
                graph.Controls.Add(newCurve);
            }
            var curveIndex = 0;
            for (var i = numEQCurves; i < numEQCurves + numBPCurves; i++)
            {
                var newCurve = new TeltaNexCrossoverCurve
                {
                    // TeltaNexEQCurve Data
                    Active = true,
                    BandNumber = i,
                    BandpassGain = 0.0d,
                    ChannelNumber = eqChan.ChannelNumber,
                    Color = WelteNex.GetCurveColor((byte) eqChan.ChannelNumber),
                    // TeltaNexControl Data
                    ConvertToCustomAction = ControlConvertCustom.NO_ACTION,
                    ConvertToCustomDelegate = null,
                    CurveIndex = i,
                    CurveLabel = "BP" + (curveIndex + 1),
                    GroupID = Guid.Empty,
                    Grouping = "Un-grouped",
                    InSelector = false,
                    IsSelected = false,
                    LiveControl = true,
                    Location = new Point(15, 15),
                    Name = "teltaNexCrossoverCurve" + curveIndex,
                    ParentChannel = eqChan,
                    ParentGraph = graph,
                    Size = eqChan.Size,
                    Stale = false,
                    TabIndex = 0,
                    ToolTipText = null
                };
                curves[i] = newCurve;
                graph.Controls.Add(newCurve);
                curveIndex++;
            }
            return curves;
        }

        /// <summary>
        /// Support method to create an array of EQCurves holding the parametric curves followed by the FIR curves.
        /// </summary>
        /// <param name="graph">The parent graph that is to contain the created eq curves</param>
        /// <param name="eqChan">The parent eq channel the curves are to be added to</param>
        /// <param name="numEQCurves">The number of parametric EQ curves to be created</param>
        /// <param name="numFIRCurves">The number of FIR curves to be created</param>
        /// <returns>The parametric curves followed by the FIR curves</returns>
        public static TeltaNexEQCurve[] CreateEQCurves_FIR(TeltaNexEQGraph graph, EQChannel eqChan, byte numEQCurves, byte numFIRCurves)
        {
            // Same layout as the band-pass builder: parametric curves first, then FIR curves
            // labelled "FIR1" upward.
            var curves = new TeltaNexEQCurve[numEQCurves + numFIRCurves];
            for (var i = 0; i < numEQCurves; i++)
            {
                var newCurve = CreateParametricEQCurve(graph, eqChan, i);
                curves[i] = newCurve;
                graph.Controls.Add(newCurve);
            }
            var curveIndex = 0;
            for (var i = numEQCurves; i < numEQCurves + numFIRCurves; i++)
            {
                var newCurve = new TeltaNexFIRCurve
                {
                    // TeltaNexEQCurve Data
                    Active = true,
                    BandNumber = i,
                    BandpassGain = 0.0d,
                    ChannelNumber = eqChan.ChannelNumber,
                    Color = WelteNex.GetCurveColor((byte) eqChan.ChannelNumber),
                    // TeltaNexControl Data
                    ConvertToCustomAction = ControlConvertCustom.NO_ACTION,
                    ConvertToCustomDelegate = null,
                    CurveIndex = i,
                    CurveLabel = "FIR" + (curveIndex + 1),
                    GroupID = Guid.Empty,
                    Grouping = "Un-grouped",
                    InSelector = false,
                    IsSelected = false,
                    LiveControl = true,
                    Location = new Point(15, 15),
                    Name = "teltaNexFirCurve" + curveIndex,
                    ParentChannel = eqChan,
                    ParentGraph = graph,
                    Size = eqChan.Size,
                    Stale = false,
                    TabIndex = 0,
                    ToolTipText = null
                };
                curves[i] = newCurve;
                graph.Controls.Add(newCurve);
                curveIndex++;
            }
            return curves;
        }

        /// <summary>
        /// Support method to create a parametric EQ curve using it default values.
        /// </summary>
        /// <param name="graph">The graph to which the curve is to be attached</param>
        /// <param name="eqChan">The channel the curve is to be attached to</param>
        /// <param name="index">The index of the curve.  (Should correspnod to it's position in the channels curve array)</param>
        /// <returns>A default TeltaNexParmetricEQCurve</returns>
        private static TeltaNexParametricEQCurve CreateParametricEQCurve(TeltaNexEQGraph graph, EQChannel eqChan, int index)
        {
            var crv = new TeltaNexParametricEQCurve
            {
                // TeltaNexEQCurve Data
                BandNumber = index,
                CenterFreq = 40.0,
                ChannelNumber = eqChan.ChannelNumber,
                Color = WelteNex.GetCurveColor((byte) index),
                // TeltaNexControl Data
                ConvertToCustomAction = ControlConvertCustom.NO_ACTION,
                ConvertToCustomDelegate = null,
                CurveIndex = index,
                CurveLabel = Convert.ToString(index + 1),
                GainDB = 10.0,
                GroupID = Guid.Empty,
                Grouping = "Un-grouped",
                IsSelected = false,
                LiveControl = true,
                Location = new Point(15, 15),
                Name = "teltaNexParametricEQCurve" + (index + 1),
                ParentChannel = eqChan,
                ParentGraph = graph,
                Q = 4.0,
                Size = eqChan.Size,
                Slope = 4.0,
                Stale = true,
                TabIndex = 0,
                ToolTipText = null
            };
            return crv;
        }

        /// <summary>
        /// Use this method to support the assignment of Band Pass filter elements to an TeltaNexXOver control.
        /// </summary>
        /// <param name="graph">The graph control to be setup</param>
        /// <param name="obj">The object object containing the filters</param>
        /// <param name="channel">The base channel for the graph</param>
        /// <param name="actualChannel">The slot position (in the store of EnhancedEQChannels) for the defualt EQChannel</param>
        /// <param name="EQStartSVID">The starting ID of the EQ curves (parametric) stored in the EQStore of EnhancedEQChannel</param>
        /// <param name="HPStartSVID">The starting ID of the High Pass filters in the EnhancedEQChennel's HPStore</param>
        /// <param name="LPStartSVID">The statign ID of the Low Pass filters in the EnhancedEQChennel's LPStore</param>
        /// <param name="GainStartSVID">The starting ID of the gain filters in the EnhancedEQChennel's GainStore</param>
        public static void InitFiltersGraph_Bandpass(TeltaNexEQGraph graph, TELTANEX.VALRIBEX.Storage.Object obj, byte channel,
                                                        byte actualChannel, ushort EQStartSVID, ushort HPStartSVID,
                                                        ushort LPStartSVID, ushort GainStartSVID)
        {
            // The curve color comes from the channel argument; actualChannel is not used in this
            // method.
            var clr = WelteNex.GetCurveColor(channel);
            ushort index = 0;
            // Parametric filters are spaced 10 SVIDs apart in this layout.
            const ushort mult = 10;
            // Only channel is indexed; a graph with channels must have more than channel entries
            // or this throws.
            if (graph.Channels != null && graph.Channels.Length > 0)
            {
                foreach (var crv in graph.Channels[channel].Curves)
                {
                    if (crv is TeltaNexParametricEQCurve)
                    {
                        SetupTeltaNexParametricEQCurve_PIP(crv, obj, EQStartSVID, index, mult, clr);
                        index++;
                    }
                    else if (crv is TeltaNexCrossoverCurve)
                    {
                        // A new Bandpass_Params is built for every crossover curve found, so
                        // several crossover curves on one channel all bind to the same HP, LP and
                        // gain SVIDs.
                        Bandpass_Params[] pa_stSParams =
                        {
                            new Bandpass_Params
                            {
                                // Enable is at the start SVID, frequency at +1 and slope type at
                                // +4 for both high and low pass blocks.
                                _HighpassEnabledSVI = new StateVariableItem(obj, HPStartSVID, 22),
                                _HighpassFrequencySVI = new StateVariableItem(obj, (ushort) (HPStartSVID + 1), 23),
                                _HighpassSlopeTypeSVI = new StateVariableItem(obj, (ushort) (HPStartSVID + 4), 24),

                                _LowpassEnabledSVI = new StateVariableItem(obj, LPStartSVID, 25),
                                _LowpassFrequencySVI = new StateVariableItem(obj, (ushort) (LPStartSVID + 1), 26),
                                _LowpassSlopeTypeSVI = new StateVariableItem(obj, (ushort) (LPStartSVID + 4), 27),

                                _BandpassGainSVI = new StateVariableItem(obj, GainStartSVID, 21)
                            }
                        };
                        var bpCrv = (TeltaNexCrossoverCurve) crv;
                        bpCrv.Parameters = pa_stSParams;
                        // Set the curve's color to be that of the channel the filter corresponds to
                        crv.Color = clr;
                        crv.CurveLabel = "BP";
                    }
                }
            }
        }

        public static void InitFiltersGraph_EQ_Only(TeltaNexEQGraph graph,
                                                    TELTANEX.VALRIBEX.Storage.Object obj,
                                                    byte bank,
                                                    byte actualBank,
                                                    byte baseChannel,
                                                    ushort EQStartSVID,
                                                    ushort bypassSV,
                                                    int numChan)
        {
            var clr = WelteNex.GetCurveColor(baseChannel);
            // Only the bank channel is recolored and has its curves bound; baseChannel sets only
            // the color.
            graph.Channels[bank].ChannelColor = clr;
            {
                ushort index = 0;
                const ushort mult = 10;
                // Parametric curves are bound with a stride of 10 SVIDs from EQStartSVID; other
                // curve types only get their parent channel reset.
                foreach (var crv in graph.Channels[bank].Curves)
                {
                    crv.ParentChannel = graph.Channels[bank];
                    if (crv is TeltaNexParametricEQCurve)
                    {
                        SetupTeltaNexParametricEQCurve_PIP(crv, obj, EQStartSVID, index, mult, clr);
                        index++;
                    }
                }
                // For the first bank we need to assing a chnage bypass state to *ALL* the channels, not just the convenience channel for the group
                var svArray = new StateVariableItem[1];
                svArray[0] = new StateVariableItem(obj, bypassSV, 1);
                for (var i = 0; i < numChan; i++)
                {
                    graph.Channels[i].StateVariableItems = svArray;
                }
            }
        }

        #region SetupTeltaNexParametricEQCurve variants
        /// <summary>
        /// Support method to setup an HP pParam curve using SVIDs.
        /// </summary>
        /// <param name="curve">The TeltaNexParamCurve to be setup</param>
        /// <param name="obj">The object that is the source of the SV association</param>
        /// <param name="EQStartSVID">The base SVID of the first PEQ element</param>
        /// <param name="index">The index (position in the array of PEQ structs</param>
        /// <param name="adjust">The amount to be added to the EQStartSVID to determine the SVIDS of the other elements in the struct</param>
        /// <param name="channelColor">The color to be applied to the PEQ curve.</param>
        private static void SetupTeltaNexParametricEQCurve_PIP(TeltaNexEQCurve curve, TELTANEX.VALRIBEX.Storage.Object obj, ushort EQStartSVID,
                                                           ushort index, int adjust, Color channelColor)
        {
            // Each parametric filter occupies adjust SVIDs from EQStartSVID. Example: EQStartSVID
            // 100, index 2, adjust 10 gives svid 120, with frequency at 121 and slope at 126.
            var svid = (ushort) (EQStartSVID + (index * adjust));
            PEQ_Params[] stSParams =
            {
                new PEQ_Params
                {
                    // Offsets here differ from the BLX layout below: gain is at +3, filter type at
                    // +4, slope at +6, and +5 is unused.
                    _ActiveSVI = new StateVariableItem(obj, svid, 1),
                    _FrequencySVI = new StateVariableItem(obj, (ushort) (svid + 1), 2),
                    _QSVI = new StateVariableItem(obj, (ushort) (svid + 2), 4),
                    _GainSVI = new StateVariableItem(obj, (ushort) (svid + 3), 3),
                    _FilterTypeSVI = new StateVariableItem(obj, (ushort) (svid + 4), 6),
                    _SlopeSVI = new StateVariableItem(obj, (ushort) (svid + 6), 5),
                }
            };
            var pCurve = (TeltaNexParametricEQCurve) curve;
            pCurve.Parameters = stSParams;
            // Set the curve's color to be that of the channel the filter corresponds to
            curve.Color = channelColor;
            curve.CurveLabel = (index + 1).ToString();
        }

        /// <summary>
        /// Support method to Setup a TeltaNexParametricCurve using the IQNetAddress of the TeltaNexParamCurve's parent's object
        /// </summary>
        /// <param name="obj">The object that corresponds to the </param>
        /// <param name="curve">The curve to be setup</param>
        /// <param name="curveIndex">The index of the curve in the array</param>
        /// <param name="theColor">The color to be associated with the curve</param>
        public static void SetupTeltaNexParametricEQCurve_BLX(TELTANEX.VALRIBEX.Storage.Object obj, TeltaNexParametricEQCurve curve, int curveIndex,
                                                          Color theColor)
        {
            SetupTeltaNexParametricEQCurve_BLX(obj, curve, curveIndex, (curveIndex + 1), theColor);
        }

        /// <summary>
        /// Support method to Setup a TeltaNexParametricCurve using the IQNetAddress of the TeltaNexParamCurve's parent's object
        /// </summary>
        /// <param name="obj">The object that corresponds to the </param>
        /// <param name="curve">The curve to be setup</param>
        /// <param name="curveIndex">The index of the curve in the array</param>
        /// <param name="curveLabel">The number to be shown as the curve's label</param>
        /// <param name="theColor">The color to be associated with the curve (based on the convience channel group)</param>
        public static void SetupTeltaNexParametricEQCurve_BLX(TELTANEX.VALRIBEX.Storage.Object obj, TeltaNexParametricEQCurve curve,
                                                          int curveIndex, int curveLabel, Color theColor)
        {
            //SvId is zero based point in list of filters for the object, not passed in
            var svid = (ushort) (curveIndex*6);
            // The first SV of a six-wide block should be named "Enable N" (N = curveIndex + 1); if
            // it is not, the block is taken to start one SV later. Example: curveIndex 2 gives
            // svid 12, or 13 when SV 12 is not "Enable 3".
            if (obj.StateVariables[svid].Name != "Enable " + (curveIndex + 1))
            {
                ++svid;
            }
            PEQ_Params[] pa_PEQParams =
            {
                new PEQ_Params
                {
                    // Six contiguous SVs per filter in this layout: enable, frequency, Q, slope,
                    // gain, filter type; the trailing numbers are the parameter slots the curve
                    // expects.
                    _ActiveSVI = new StateVariableItem(obj, svid, 1),
                    _FrequencySVI = new StateVariableItem(obj, (ushort) (svid + 1), 2),
                    _QSVI = new StateVariableItem(obj, (ushort) (svid + 2), 4),
                    _SlopeSVI = new StateVariableItem(obj, (ushort) (svid + 3), 5),
                    _GainSVI = new StateVariableItem(obj, (ushort) (svid + 4), 3),
                    _FilterTypeSVI = new StateVariableItem(obj, (ushort) (svid + 5), 6),
                }
            };
            curve.Parameters = pa_PEQParams;
            curve.Color = theColor;
            curve.CurveLabel = curveLabel.ToString();
        }
        #endregion SetupTeltaNexParametricEQCurve variants

        #region Master EQ Curve Setups
        /// <summary>
        /// Use this method to SetUp an TeltaNex EQ Filter control to support MEQ filter curves.
        /// </summary>
        /// <param name="graph">The graph control to be setup</param>
        /// <param name="numChans">The number of EQ channels for the Graph control</param>
        /// <param name="numEQCurves">The number of EQ curves for the graph's channels</param>
        public static void SetupTeltaNexMEQFilterGraph(TeltaNexEQGraph graph, byte numChans, byte numEQCurves)
        {
            graph.Channels = CreateMEQChannels(graph, numChans, numEQCurves);
        }

        /// <summary>
        /// Support method to create all the required EQ Channels for a graph setup to support MEQ
        /// </summary>
        /// <param name="graph">The graph control that is to contain the EQ Channels</param>
        /// <param name="numChans">The number of EQ channels to create.  Normal operation is 1</param>
        /// <param name="numEQCurves">The number of EQ curves (Notching) to create</param>
        /// <returns>An array of Channels to be added to the graph</returns>
        private static EQChannel[] CreateMEQChannels(TeltaNexEQGraph graph, byte numChans, byte numEQCurves)
        {
            var channels = new EQChannel[numChans];
            for (var i = 0; i < numChans; i++)
            {
                var eqChan = CreateEQChannel(graph, i);
                eqChan.Curves = CreateMEQCurves(graph, eqChan, numEQCurves);
                channels[i] = eqChan;
            }
            return channels;
        }

        /// <summary>
        /// Support method to create an array of MEQ EQCurves
        /// </summary>
        /// <param name="graph">The paraent graph that is to contain the created eq curves</param>
        /// <param name="eqChan">The parent eq channel the curve is to be added to</param>
        /// <param name="numMEQCurves">The numer fo EQ curves to be created</param>
        /// <returns>An array of MEQ cuves</returns>
        public static TeltaNexEQCurve[] CreateMEQCurves(TeltaNexEQGraph graph, EQChannel eqChan, byte numMEQCurves)
        {
            var curves = new TeltaNexEQCurve[numMEQCurves];
            for (var i = 0; i < numMEQCurves; i++)
            {
                var newCurve = CreateMEQCurve(graph, eqChan, i);
                curves[i] = newCurve;
                graph.Controls.Add(newCurve);
            }
            return curves;
        }


        /// <summary>
        /// Support methode to create an TeltaNexMEQCurve using default parameters
        /// </summary>
        /// <param name="graph">The Parent control of the MEQ curve</param>
        /// <param name="eqChan">The paren EQ channel (not the graph channel)</param>
        /// <param name="index">The postiion in the Curve[] array of the EQChannel</param>
        /// <returns>The default MEQ Curve.</returns>
        private static TeltaNexMEQCurve CreateMEQCurve(TeltaNexEQGraph graph, EQChannel eqChan, int index)
        {
            var crv = new TeltaNexMEQCurve
            {
                // TeltaNexEQCurve Data
                Active = false,
                GainDB = 4.0,
                FreqLo = 200.0,
                BandwidthLo = 2.0,
                FreqHi = 2000.0,
                BandwidthHi = 2.0,

                BandNumber = index,
                ChannelNumber = eqChan.ChannelNumber,
                Color = WelteNex.GetCurveColor((byte) (eqChan.ChannelNumber - 1)),
                // TeltaNexControl Data
                ConvertToCustomAction = ControlConvertCustom.NO_ACTION,
                ConvertToCustomDelegate = null,
                CurveIndex = index,
                CurveLabel = Convert.ToString(index + 1),
                GroupID = Guid.Empty,
                Grouping = "Un-grouped",
                IsSelected = false,
                LiveControl = true,
                Location = new Point(15, 15),
                Name = "teltaNexMEQCurve" + (index + 1),
                ParentChannel = eqChan,
                ParentGraph = graph,
                Size = eqChan.Size,
                Stale = true,
                TabIndex = 0,
                ToolTipText = null
            };
            return crv;
        }

        /// <summary>
        /// Support method to Setup a TeltaNexMEQ curve using the IQNetAddress of the TeltaNexMEQCurve's parent's object
        /// </summary>
        /// <param name="obj">The object that corresponds to the </param>
        /// <param name="curve">The curve to be setup</param>
        /// <param name="curveIndex">The index of the curve in the array</param>
        /// <param name="theColor">The color to be applied to the curve</param>
        public static void SetupTeltaNexMEQCurve(TELTANEX.VALRIBEX.Storage.Object obj, TeltaNexMEQCurve curve, int curveIndex, Color theColor)
        {
            SetupTeltaNexMEQCurve(obj, curve, curveIndex, curveIndex + 1, theColor);
        }

        /// <summary>
        /// Support method to Setup a TeltaNexMEQ curve using the IQNetAddress of the TeltaNexMEQCurve's parent's object
        /// </summary>
        /// <param name="obj">The object that corresponds to the containing the SVs</param>
        /// <param name="curve">The curve to be setup</param>
        /// <param name="curveIndex">The index of the curve in the array</param>
        /// <param name="curveLabel">The number to be shown as the curve's label</param>
        /// <param name="theColor">The color to be applied to the curve</param>
        public static void SetupTeltaNexMEQCurve(TELTANEX.VALRIBEX.Storage.Object obj, TeltaNexMEQCurve curve, int curveIndex, int curveLabel, Color theColor)
        {
            //SvId is zero based point in list of filters for the object, not passed in
            var svid = (ushort)(curveIndex * 6);
            // Same one-SV shift check as the parametric variant, but this name test is lowercase
            // "enable N" and is case-sensitive, so an object that names it "Enable N" always
            // shifts by one.
            if (obj.StateVariables[svid].Name != "enable " + (curveIndex + 1))
            {
                ++svid;
            }
            MEQ_Params[] pa_MEQParams =
            {
                new MEQ_Params
                {
                    _ActiveSVI = new StateVariableItem(obj, svid, 1),
                    _GainSVI = new StateVariableItem(obj, (ushort) (svid + 1), 2),
                    _FrequencyLoSVI = new StateVariableItem(obj, (ushort) (svid + 2), 3),
                    _BwLoSVI = new StateVariableItem(obj, (ushort) (svid + 3), 4),
                    _FrequencyHiSVI = new StateVariableItem(obj, (ushort) (svid + 4), 5),
                    _BwHiSVI = new StateVariableItem(obj, (ushort) (svid + 5), 6),
                }
            };
            curve.Parameters = pa_MEQParams;
            curve.Color = theColor;
            curve.CurveLabel = curveLabel.ToString();
        }
        #endregion Master EQ Curve Setups

        #region Utility Methods
        /// <summary>
        /// A support method to setup which filter curve controls are to be visable and invisable
        /// </summary>
        /// <param name="sv">The statevariable concerned (e.g. EQ filter type)</param>
        /// <param name="slopeCover">A reference to the slope cover</param>
        /// <param name="qCover">A reference to the q cover</param>
        public static void SetupFilterControlCovers(StateVariable sv, ref TeltaNexLabel slopeCover, ref TeltaNexLabel qCover)
        {
            if (sv != null)
            {
                // ClassID 641 and 665 use different filter-type names for the same rules; any
                // other class leaves both covers unchanged.
                if (sv.ClassID == 641)
                {
                    // First-order shelf and pass types hide both Q and slope; second-order shelves
                    // hide only Q; everything else hides only slope.
                    if ((sv.ParameterValue == "LowShelf 1") ||
                        (sv.ParameterValue == "HighShelf 1") ||
                        (sv.ParameterValue == "LowPass B1") ||
                        (sv.ParameterValue == "HighPass B1"))
                    {
                        qCover.Visible = true;
                        slopeCover.Visible = true;
                    }
                    else if ((sv.ParameterValue == "LowShelf 2") ||
                                (sv.ParameterValue == "HighShelf 2"))
                    {
                        qCover.Visible = true;
                        slopeCover.Visible = false;
                    }
                    else
                    {
                        qCover.Visible = false;
                        slopeCover.Visible = true;
                    }
                }

                else if (sv.ClassID == 665)
                {
                    if ((sv.ParameterValue == "LP Shelf 6dB/oct") ||
                        (sv.ParameterValue == "HP Shelf 6dB/oct") ||
                        (sv.ParameterValue == "LP Butterworth 6dB/oct") ||
                        (sv.ParameterValue == "HP Butterworth 6dB/oct"))
                    {
                        qCover.Visible = true;
                        slopeCover.Visible = true;
                    }
                    else if ((sv.ParameterValue == "LP Shelf EQ") ||
                                (sv.ParameterValue == "HP Shelf EQ"))
                    {
                        qCover.Visible = true;
                        slopeCover.Visible = false;
                    }
                    else
                    {
                        qCover.Visible = false;
                        slopeCover.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Support method to set a parametric curve to default value (mostly, since passing-band and gain)
        /// are not set.
        /// </summary>
        /// <param name="obj">The object the filter is assigned to</param>
        /// <param name="curveIndex">The index of the PEQ curve</param>
        public static void SetEQFilterCurveToDefault(TELTANEX.VALRIBEX.Storage.Object obj, ushort curveIndex)
        {
            //SvId is zero based point in list of filters for the object, not passed in
            var svid = (ushort)(curveIndex * 6);
            //For snake products, we might have an off-by one...
            if (obj.StateVariables[svid].Name != "Enable " + (curveIndex + 1))
            {
                ++svid;
            }
            //Can only be done for EQ filter channles
            SetOneFilterSVToDefault(obj, svid, 0);
            // When the SV at +3 cannot be written, +5 is set to 3 first, before the +3 reset and
            // the later write of 0 to +5 that is also attempted.
            if (!obj.StateVariables[(ushort)(svid + 3)].IsWriteable)
            {
                SetOneFilterSVToDefault(obj, (ushort)(svid + 5), 3);
            }
            // This overload restores the SV's own DefaultValue instead of a fixed number.
            SetOneFilterSVToDefault(obj, (ushort)(svid + 3));
            SetOneFilterSVToDefault(obj, (ushort)(svid + 5), 0);
            // The +1 SV is set to 1000, +4 to 0, and +2 to 4.0; every write is skipped for SVs
            // that are not writeable.
            SetOneFilterSVToDefault(obj, (ushort)(svid + 1), 1000);
            SetOneFilterSVToDefault(obj, (ushort)(svid + 4), 0);
            //For Q
            SetOneFilterSVToDefault(obj, (ushort)(svid + 2), 4.0);
        }


        /// <summary>
        /// Writes a fixed value and raises a change notification, but only when the SV is
        /// writeable; read-only SVs are left untouched without error.
        /// </summary>
        public static void SetOneFilterSVToDefault(TELTANEX.VALRIBEX.Storage.Object obj, ushort svid, object val)
        {
            if (obj.StateVariables[svid].IsWriteable)
            {
                obj.StateVariables[svid].Value = val;
                obj.StateVariables[svid].FireChangeNotification(null, eSvChangeType.SV_CHANGE_CODE_OBJECT);
            }
        }

        /// <summary>
        /// Support method to set a single SV on an object to its default value
        /// </summary>
        /// <param name="obj">The object containing the SV</param>
        /// <param name="svid">The id of the SV to be reset</param>
        public static void SetOneFilterSVToDefault(TELTANEX.VALRIBEX.Storage.Object obj, ushort svid)
        {
            // Reads the SV once and resets it to its DefaultValue through SetValue, again only
            // when writeable.
            var sv = obj.StateVariables[svid];
            if (sv.IsWriteable)
            {
                sv.SetValue(null, sv.DefaultValue);
            }
        }

        /// <summary>
        /// A support method to set the graph to have a default / active selected filter
        /// </summary>
        /// <param name="graph">The graph to setup</param>
        /// <param name="channelNumber">The channel number of the filter (default being 1)</param>
        public static void SelectDefaultFilter(TeltaNexEQGraph graph, int channelNumber)
        {
            //Sets the selected channel to the one sent.  This sets the 
            //Selected curve array, 
            //SelectedChan var, 
            //and SelectedCurve to curve #0 of Chan #1
            graph.SetSelectedChannel(channelNumber - 1, null);
            graph.SetSelectedCurve(0, channelNumber - 1, null);
        }

        /// <summary>
        /// Support method to locate the TeltaNexWidgetPane and TeltaNexSelectorPanel for an TeltaNexDynProcessor graph 
        /// control in a UserControl or Form.
        /// </summary>
        /// <param name="controls">The controls to search through</param>
        /// <param name="graph">The TeltaNexDynProcessorGraph object to fill in.</param>
        /// <param name="selectorPanel">The TeltaNexSelectorPanel object to fill in </param>
        /// <param name="widgetPanel">The TeltaNexWidgetPanel object to fill in</param>
        public static void SetupGraphControlsForCCPConvert(Control.ControlCollection controls, ref TeltaNexEQGraph graph,
                                                           ref TeltaNexSelectorPanel selectorPanel,
                                                           ref TeltaNexWidgetPanel widgetPanel)
        {
            // Searches only three levels deep; when several matches exist the last one found wins.
            foreach (Control control0 in controls)
            {
                if (control0 is TeltaNexEQGraph)
                {
                    graph = control0 as TeltaNexEQGraph;
                }
                if (control0 is TeltaNexSelectorPanel)
                {
                    selectorPanel = control0 as TeltaNexSelectorPanel;
                }
                if (control0 is TeltaNexWidgetPanel)
                {
                    widgetPanel = control0 as TeltaNexWidgetPanel;
                }
                foreach (Control control1 in control0.Controls)
                {
                    if (control1 is TeltaNexEQGraph)
                    {
                        graph = control1 as TeltaNexEQGraph;
                    }
                    if (control1 is TeltaNexSelectorPanel)
                    {
                        selectorPanel = control1 as TeltaNexSelectorPanel;
                    }
                    if (control1 is TeltaNexWidgetPanel)
                    {
                        widgetPanel = control1 as TeltaNexWidgetPanel;
                    }

                    foreach (Control control2 in control1.Controls)
                    {
                        if (control2 is TeltaNexEQGraph)
                        {
                            graph = control2 as TeltaNexEQGraph;
                        }
                        if (control2 is TeltaNexSelectorPanel)
                        {
                            selectorPanel = control2 as TeltaNexSelectorPanel;
                        }
                        if (control2 is TeltaNexWidgetPanel)
                        {
                            widgetPanel = control2 as TeltaNexWidgetPanel;
                        }
                    }
                }
            }
            // Panel names are linked only when all three controls were found; the ref arguments
            // keep any value passed in if nothing matches.
            if (graph != null && selectorPanel != null && widgetPanel != null)
            {
                graph.SelectorPanelName = "SelectorPanel1";
                graph.WidgetPanelName = "WidgetPanel1";
                selectorPanel.GraphName = "GraphFreqGain1";
                widgetPanel.GraphName = "GraphFreqGain1";
            }
        }

        /// <summary>
        /// Support method to locate the TeltaNexSelectorPanel for a convert control collection that lacks a
        /// TeltaNexWIdgetPanel.
        /// </summary>
        /// <param name="controls">The controls</param>
        /// <param name="graph">the graph contro</param>
        /// <param name="selectorPanel">the selector panel</param>
        public static void SetupGraphControlsForCCPConvert(Control.ControlCollection controls, ref TeltaNexEQGraph graph,
                                                           ref TeltaNexSelectorPanel selectorPanel)
        {
            foreach (Control control0 in controls)
            {
                if (control0 is TeltaNexEQGraph)
                {
                    graph = control0 as TeltaNexEQGraph;
                }
                if (control0 is TeltaNexSelectorPanel)
                {
                    selectorPanel = control0 as TeltaNexSelectorPanel;
                }
                foreach (Control control1 in control0.Controls)
                {
                    if (control1 is TeltaNexEQGraph)
                    {
                        graph = control1 as TeltaNexEQGraph;
                    }
                    if (control1 is TeltaNexSelectorPanel)
                    {
                        selectorPanel = control1 as TeltaNexSelectorPanel;
                    }

                    foreach (Control control2 in control1.Controls)
                    {
                        if (control2 is TeltaNexEQGraph)
                        {
                            graph = control2 as TeltaNexEQGraph;
                        }
                        if (control2 is TeltaNexSelectorPanel)
                        {
                            selectorPanel = control2 as TeltaNexSelectorPanel;
                        }
                    }
                }
            }
            // Linking happens only when both controls were found.
            if (graph != null && selectorPanel != null)
            {
                graph.SelectorPanelName = "SelectorPanel1";
                selectorPanel.GraphName = "GraphFreqGain1";
            }
        }

        /// <summary>
        /// Support method to intialize the colors of the selector panels
        /// </summary>
        /// <param name="panel">The panel for which the defaults are to be initialized</param>
        public static void InitializeSelectorDefaults(TeltaNexSelectorPanel panel)
        {
            foreach (Control selbutton in panel.Controls)
            {
                // Only selector buttons are recolored; other child controls are left alone.
                if (selbutton is TeltaNexSelectorButton)
                {
                    selbutton.ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Support Method to initialize the Graph cotnrol to a known / default settings.
        /// </summary>
        /// <param name="graph">The graph control to initialize</param>
        public static void InitializeGraphDefaults(TeltaNexEQGraph graph)
        {
            // Frequency range is 20 Hz to 20 kHz and gain is -24 to +24 dB.
            graph.MinFreq = 20.0d;
            graph.MaxFreq = 20000.0d;
            graph.MinGain = -24d;
            graph.MaxGain = 24.0d;
            graph.NubDiameter = 10.0f;
            graph.PeqFillStyle = CurveFillStyle.FILL_CURVE_AND_BASE;
            graph.NubDrawPeqWhen = NubDrawWhen.NovCCP;
            graph.NubDrawBpWhen = NubDrawWhen.NovCCP;
            graph.NubDrawBpWhich = NubDrawWhich.SELECTEDORHIEST;
            graph.BpLabelCurves = false;
            graph.PeqLabelCurves = true;
            // New Font objects are created on every call.
            graph.CurveFont = new Font("Arial", 8F);
            graph.Font = new Font("Times New Roman", 7F);
        }
        #endregion Utility Methods

        #region Graph Data / State-Bank Storage and Persistence

        public static void DoFlat(TELTANEX.VALRIBEX.Storage.Object obj, int chan, ref FilterStoreChannel filters)
        {
            // Snapshots each filter's six SVs (stride 6, no one-SV shift check) into the store,
            // then resets that filter; the snapshot must come before the reset or the saved values
            // would be the defaults.
            for (ushort index = 0; index < filters.Filters.Length; index++)
            {
                filters.Filters[index].Active =
                    Convert.ToBoolean(obj.StateVariables[((ushort)(index * 6))].UnitValue);
                filters.Filters[index].Frequency =
                    obj.StateVariables[((ushort)((index * 6) + 1))].UnitValue;
                filters.Filters[index].Q =
                    obj.StateVariables[((ushort)((index * 6) + 2))].UnitValue;
                filters.Filters[index].Slope =
                    obj.StateVariables[((ushort)((index * 6) + 3))].UnitValue;
                filters.Filters[index].Gain =
                    obj.StateVariables[((ushort)((index * 6) + 4))].UnitValue;
                filters.Filters[index].FilterType =
                    Convert.ToByte(obj.StateVariables[((ushort)((index * 6) + 5))].UnitValue);
                // SetEQFilterCurveToDefault may apply the one-SV shift, so the reset can target a
                // different block than the one just read.
                SetEQFilterCurveToDefault(obj, index);
            }
            // Marks the store as holding a snapshot, which enables the restore button in
            // CheckRestoreState.
            filters.FilterStoreIsValid = true;
        }

        public static void DoRestore(TELTANEX.VALRIBEX.Storage.Object obj, int chan, ref FilterStoreChannel filters)
        {
            // Writes every stored value back at stride 6 and fires a change notification after
            // each write so bound controls update.
            for (ushort index = 0; index < filters.Filters.Length; index++)
            {
                // The active flag is stored as a bool but written back as the integer 1 or 0.
                obj.StateVariables[(ushort)(index * 6)].Value =
                 Convert.ToBoolean(filters.Filters[index].Active) ? 1 : 0;
                obj.StateVariables[(ushort)(index * 6)].FireChangeNotification(null, eSvChangeType.SV_CHANGE_CODE_OBJECT);
                obj.StateVariables[(ushort)((index*6) + 1)].Value =
                    filters.Filters[index].Frequency;
                obj.StateVariables[(ushort)((index*6) + 1)].FireChangeNotification(null, eSvChangeType.SV_CHANGE_CODE_OBJECT);

                obj.StateVariables[(ushort)((index * 6) + 2)].Value =
                    filters.Filters[index].Q;
                obj.StateVariables[(ushort)((index * 6) + 2)].FireChangeNotification(null, eSvChangeType.SV_CHANGE_CODE_OBJECT);

                obj.StateVariables[(ushort)((index * 6) + 3)].Value =
                    filters.Filters[index].Slope;
                obj.StateVariables[(ushort)((index * 6) + 3)].FireChangeNotification(null, eSvChangeType.SV_CHANGE_CODE_OBJECT);

                obj.StateVariables[(ushort)((index * 6) + 4)].Value =
                    filters.Filters[index].Gain;
                obj.StateVariables[(ushort)((index * 6) + 4)].FireChangeNotification(null, eSvChangeType.SV_CHANGE_CODE_OBJECT);

                obj.StateVariables[(ushort)((index * 6) + 5)].Value =
                    filters.Filters[index].FilterType;
                obj.StateVariables[(ushort)((index * 6) + 5)].FireChangeNotification(null, eSvChangeType.SV_CHANGE_CODE_OBJECT);
            }
            // The snapshot is treated as used once restored, so the restore button is disabled
            // afterward.
            filters.FilterStoreIsValid = false;
        }

        public static void CheckRestoreState(ref FilterStoreChannel filters,
                                             ref Button btnRestore)
        {
            // The restore button is enabled with white text only while a valid snapshot exists;
            // otherwise it is disabled with black text.
            if (filters.FilterStoreIsValid)
            {
                btnRestore.Enabled = true;
                btnRestore.ForeColor = Color.White;
            }
            else
            {
                btnRestore.Enabled = false;
                btnRestore.ForeColor = Color.Black;
            }

        }
        #endregion Graph Data / State-Bank Storage and Persistence

        /// <summary>
        /// Support method to attach the StateVariables of all the nodes in an 2::1 API platform to the 
        /// graph controls.
        /// </summary>
        /// <param name="graph">The TeltaNexDynProcessorGraph control to attach.</param>
        /// <param name="nodes">The list of nodes.  The order in which nodes are iterated is the order in which
        /// the channels are mapped to the graph's curves array</param>
        /// <param name="EnableSVs">The enable state variables of the compressors, one per channel</param>
        public static void AttachNodeSVsToGraph_SCMaster(ref TeltaNexDynProcessorGraph graph, 
                                                         List<PanelNodeChannel> nodes,
                                                         StateVariableItem[] EnableSVs)
        {
            // The return value is discarded here.
            BraveRia.GetChannelCount(nodes);
            if (graph.Channels != null)
            {
                // All compressor parameters are gathered on the first curve of the first channel;
                // its list is cleared first so repeated calls do not append duplicates.
                var crvC = (TeltaNexCompressorCurve)graph.Channels[0].Curves[0];
                crvC.ParameterList.Clear();
                   var index = 0;
                   // EnableSVs is indexed by a running count over every channel of every node, so
                   // it needs at least as many entries as the total channel count, or it goes out
                   // of range.
                   for (var j = 0; j < nodes.Count; j++)
                    {
                        var node = nodes[j].GetNode();
                    for (var i = 0; i < nodes[j].Channels.Count; i++)
                    {
                        var originalParams = GetCompressorCurveParams(EnableSVs[index], EnableSVs[index].iAddr);
                        var paramsComp = new DynProcessorGraphParams
                        {
                            ActiveSVI = new StateVariableItem(originalParams.ActiveSVI){NodeAddr = node.Address, OBJ = node.FindObjectByAddressLegacy(originalParams.ActiveSVI.iAddr, false)},
                            ThresholdSVI = new StateVariableItem(originalParams.ThresholdSVI){NodeAddr = node.Address, OBJ = node.FindObjectByAddressLegacy(originalParams.ThresholdSVI.iAddr, false)},
                            RatioSVI = new StateVariableItem(originalParams.RatioSVI){NodeAddr = node.Address, OBJ = node.FindObjectByAddressLegacy(originalParams.RatioSVI.iAddr, false)}
                        };
                        crvC.ParameterList.Add(paramsComp);
                        // AssignParameters runs after each Add, so the curve is rebound once per
                        // channel rather than once at the end.
                        crvC.AssignParameters();
                        index++;
                        
                    }
                }
            }
        }

        /// <summary>
        /// Support method to build the compressor curve parameters that follow an enable state variable
        /// </summary>
        /// <param name="enableSV">The enable state variable of the compressor</param>
        /// <param name="addr">The address of the object holding the compressor</param>
        /// <returns>The compressor curve parameters</returns>
        private static DynProcessorGraphParams GetCompressorCurveParams(StateVariableItem enableSV, IQNetAddress addr)
        {
            // The threshold and ratio SVs follow the enable SV at +1 and +2 on the same address.
            // Example: enable svID 40 gives threshold 41 and ratio 42.
            return new DynProcessorGraphParams()
            {
                ActiveSVI = new StateVariableItem(addr, enableSV.svID, 1),
                ThresholdSVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 1), 5),
                RatioSVI = new StateVariableItem(addr, (ushort)(enableSV.svID + 2), 4),
            };
        }

    }
}
