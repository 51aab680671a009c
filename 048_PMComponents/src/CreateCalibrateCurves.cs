/*
 * Binds EQ band parameters to parametric EQ curves on a graph and adjusts curve display flags.
 * CreateandAttachCurves handles only the DPDA and Vi12 amplifier types. It prepares the graph,
 * picks band indices by item model type, and attaches the matching band of every band group to the
 * curve at that index. The state variable items of the attached bands are returned to the caller.
 * UpdateCurves and SetMixedStateforSpinners change how existing curves and editors display.
 */
using System.Windows;
using System.Windows.Controls;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using PMComponents.Controls;
using PMComponents.ViewModels;
using Storage;
using Storage.Band;
using System.Collections.Generic;

namespace PMComponents 
{ 
public static class CreateCalibrateCurves
   {
        /// <summary>
        /// For any amplifier type other than DPDA or Vi12 this returns null and attaches no curves,
        /// so callers must allow for null.
        /// </summary>
        public static List<IStateVariableItem> CreateandAttachCurves(IGroupingItemModel itemModel,TeltaNexEQGraph eqGraph, int numberofCurves, AmplifierType amptype, Dictionary<BandGroupIndex,BandGroup> arrayBands, Dictionary<BandGroupIndex,BandGroup> circuitBands)
        {
            
            if (amptype == AmplifierType.DPDA || amptype == AmplifierType.Vi12)
            {
                return CreateCurvesforDPDAorItech(itemModel,eqGraph, numberofCurves, arrayBands,  circuitBands);
            }
            return null;
        }
        private static List<IStateVariableItem> CreateCurvesforDPDAorItech(IGroupingItemModel itemModel, TeltaNexEQGraph eqGraph, int numberofCurves, Dictionary<BandGroupIndex,BandGroup> arrayBands, Dictionary<BandGroupIndex,BandGroup> circuitBands)
        {
            List<IStateVariableItem> sviList = new List<IStateVariableItem>();
            // The graph is set up with numberofCurves curves before any are attached. Attaching
            // reads Channels[0].Curves[bandindex], so numberofCurves must exceed every band index
            // used below.
            EQGraphSetupHelper.SetupEqGraphForArrayShading(eqGraph, numberofCurves, AmplifierType.HD2_HD4);
  
       
            var arrayBandIndicesList = new List<int>();
            var circuitBandIndicesList = new List<int>();
            // A CircuitBandpassGroup attaches array bands to curves 0 and 1 and circuit bands to
            // curves 2 to 4. A SpeakerTemplate attaches circuit bands to all five curves. Any
            // other model leaves both lists empty, so nothing is attached and an empty list is
            // returned.
            if (itemModel is CircuitBandpassGroup circuitBandpassSpeaker)
            {
                arrayBandIndicesList = new List<int> { 0, 1 };
                circuitBandIndicesList = new List<int> { 2,3,4};
            }
            else if (itemModel is SpeakerTemplate)
            {
              
                circuitBandIndicesList = new List<int> { 0,1,2,3,4};
            }

 
            foreach (var arrayBand in arrayBandIndicesList)
            {
                if (arrayBand == 2)
                {
                    sviList.AddRange(
                        AttachCurvesforDPDAorItech(
                            eqGraph,
                            arrayBands,
                            arrayBand,
                            circuitBands                                           
                        )
                    );
                }
                else
                {
                    sviList.AddRange(
                        AttachCurvesforDPDAorItech(
                            eqGraph,
                            arrayBands,
                            arrayBand
                          
                        )
                    );
                }
                
            }
            
         
            foreach (var circuitBand in circuitBandIndicesList)
            {
                sviList.AddRange(
                    AttachCurvesforDPDAorItech(                
                        eqGraph,
                        circuitBands,
                        circuitBand
                    )
                );
            }
            
            return sviList;
        }
        /// <summary>
        /// Gathers the parameters of band index bandindex from every band group. Slots that are not
        /// EqBand are skipped. All the gathered parameters go to one curve, so that curve reflects
        /// that band across all groups. For example, with three groups and bandindex 1, curve 1
        /// receives three parameter sets, and their three active state variable items are returned.
        /// </summary>
        private static List<StateVariableItem> AttachCurvesforDPDAorItech(TeltaNexEQGraph eqGraph, Dictionary<BandGroupIndex,BandGroup> bands, int bandindex, Dictionary<BandGroupIndex,BandGroup> circuitbands = null)
        {
            List<StateVariableItem> sviList = new List<StateVariableItem>();
            List<GraphParamBase> parameters = new List<GraphParamBase>();
            foreach (var item in bands.Values)
            {
                if (item[bandindex] is EqBand band)
                {
                    sviList.Add(band.Parameters._ActiveSVI);
                    parameters.Add(band.Parameters);
                }
            }

            CurveHelperPEQ.AttachCurve(eqGraph.Channels[0].Curves[bandindex] as TeltaNexParametricEQCurve, parameters, bandindex);
            return sviList;
        }
   
        /// <summary>
        /// Each null argument leaves the matching curve flag as it is, so callers set only the
        /// flags they pass.
        /// </summary>
        private static void SetCurveParameters(TeltaNexParametricEQCurve curve, bool? isSelectable = null, bool? canbeDrawn = null, bool? isMixedStateOnGraphLabelVisible = null, bool? isArraySizeComp = null)
        {
       
            if (isSelectable.HasValue)
                curve.IsSelectable = isSelectable.Value;
            if (canbeDrawn.HasValue)
                curve.CanBeDrawn = canbeDrawn.Value;
            if (isArraySizeComp.HasValue)
                curve.IsArraySizeComp = isArraySizeComp.Value;
            if (isMixedStateOnGraphLabelVisible.HasValue)
                curve.IsMixedStateOnGraphLabelVisible = isMixedStateOnGraphLabelVisible.Value;

        }

        /// <summary>
        /// Cases are tested in order, and the first match returns. With Vi12 and array-size
        /// compensation on, all four flags are set and the curve is marked as array-size
        /// compensation. Otherwise, a circuit curve of a speaker template is made unselectable,
        /// undrawn and without a mixed-state label. A curve that is neither a speaker template nor
        /// a circuit curve is only made unselectable and undrawn. The two remaining combinations
        /// are left unchanged.
        /// </summary>
        public static void UpdateCurves(TeltaNexParametricEQCurve curve, bool isSpeakerTemplate, bool isCircuitCurve, AmplifierType ampType, bool? isArraySizeComp=null)
        {
            if (isArraySizeComp != null)
            {
                if (isArraySizeComp.Value == true )
                {
                    if (ampType == AmplifierType.Vi12)
                    {
                        SetCurveParameters(curve, false, false, false, true);
                        return;
                    }
               
                }
                
            }

            if (isSpeakerTemplate)
            {
                if (isCircuitCurve)
                {
                    SetCurveParameters(curve, false, false, false);
                    return;
                }
            }
            if (!isSpeakerTemplate && !isCircuitCurve)
            {
                SetCurveParameters(curve, false, false);
                return;
            }
        }

        /// <summary>
        /// Applies the same mixed-state setting to every editor in the list.
        /// </summary>
        public static void SetMixedStateforSpinners(List<EqFilterEditor> eqEditors,bool isallowed)
        {
            foreach (var eqEditor in eqEditors)
            {
                eqEditor.SetSpinnersShouldShowMixedState(isallowed);
            }
        }
    }
}
