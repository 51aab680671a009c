using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using Utilities;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Rules about speaker arrays shared by the array models and their views.
    /// </summary>
    public static class SpeakerArrayHelpers
    {
        /// <summary>The products the line array calculator (LAC) has boxes for.</summary>
        private static readonly string[] LACProducts =
        {
            "VTX_V25_II", "VTX_V25_II_CS", "VTX_A12", "VTX_A12W", "VTX_G28", "VTX_S28", "VTX_V20",
            "VTX_S25", "VTX_A8", "VTX_B18", "VTX_A6", "VTX_B15", "VTX_B28"
        };

        /// <summary>Every speaker of the array is a product the line array calculator knows.</summary>
        public static bool AllLACCompatible(CircuitableGriddedNodeCollection array)
        {
            return array.AllNodes.All(n => LACProducts.Contains(n.ProductName));
        }

        /// <summary>
        /// The array repeats a template and its repeating options have the named option on (for
        /// example "AliaseArrayCircuiting": a change to one array is made to its aliases too).
        /// </summary>
        public static bool VerifyRepeatingArrayProperty(CircuitableGriddedNodeCollection array, string propertyName)
        {
            if (array == null || !array.IsRepeatingTemplate || array.RepeatingArrayOptions == null) return false;
            System.Reflection.PropertyInfo property = array.RepeatingArrayOptions.GetType().GetProperty(propertyName);
            return property != null && property.PropertyType == typeof(bool) && (bool)property.GetValue(array.RepeatingArrayOptions, null);
        }

        /// <summary>Gives the array its new rack template and tells its listeners.</summary>
        public static void AssignRackTemplate(ref IRackTemplate template, IRackTemplate newTemplate, CircuitableGriddedNodeCollection array)
        {
            template = newTemplate;
            array.NotifyOfPropertyChange("RackTemplate");
        }

        /// <summary>A product of the table that is a generic (user-made) speaker.</summary>
        public static bool IsGenericSpeaker(string productName)
        {
            return PassiveDeviceLoader.IsGenericSpeaker(productName);
        }

        /// <summary>The generic speaker the array is made of; null when its product is not one.</summary>
        public static IGenericSpeaker GetGenericSpeaker(CircuitableGriddedNodeCollection array)
        {
            return GenericSpeakerOf(ProductOf(array));
        }

        /// <summary>The speaker models of the container's circuits, each once.</summary>
        public static List<SpeakerModel> GetAllModels(IHaveICircuits container)
        {
            return container.GetCircuits().OfType<ISpeakerCircuit>().Select(c => c.SpeakerModel).Where(m => m != null).Distinct().ToList();
        }

        /// <summary>Links a speaker channel and an amplifier channel both ways (a null rack channel unlinks the speaker channel).</summary>
        public static void AssociateBandpasses(SpeakerBandpass speakerBandpass, IBandpass rackBandpass)
        {
            if (speakerBandpass == null) return;
            if (rackBandpass == null)
            {
                BandpassHelper.ClearBandpassAssociation(speakerBandpass);
                return;
            }
            speakerBandpass.AssociatedBandpass = rackBandpass;
            rackBandpass.AssociatedBandpass = speakerBandpass;
        }

        /// <summary>Tells the venue the devices were amplified (one event for all of them); nothing when there are none.</summary>
        public static void PublishAmplifyEvent(IEnumerable<IVenueElementKey> deviceKeys)
        {
            PublishAmplifyEvent(ServiceLocator.Instance.GetService<IEventAggregator>(), deviceKeys);
        }

        private static void PublishAmplifyEvent(IEventAggregator events, IEnumerable<IVenueElementKey> deviceKeys)
        {
            Dictionary<IVenueElementKey, bool> status = deviceKeys.Where(k => k != null).Distinct().ToDictionary(k => k, k => true);
            if (status.Count == 0 || events == null) return;
            events.Publish(new PMAmplifyEvent { State = AmplificationState.Completed, DeviceStatus = status }, null);
        }

        /// <summary>
        /// An amplifier may drive a speaker container when the speaker is not a generic one, or
        /// when each band of the generic speaker has a preset for the amplifier's model.
        /// </summary>
        public static bool GenericSpeakerConditionsSatisfied(IVenueItem speakerContainer, IVenueElementKey deviceKey)
        {
            return GenericSpeakerConditionsSatisfied(speakerContainer, NodeCollectionManager.Instance.GetNodeByKey(deviceKey));
        }

        public static bool GenericSpeakerConditionsSatisfied(IVenueItem speakerContainer, Node device)
        {
            IGenericSpeaker speaker = GenericSpeakerOf(ProductOf(speakerContainer));
            if (speaker == null) return true;
            return device != null && speaker.Bands.All(b => b.PresetDataDictionary.ContainsKey(device.ProductName));
        }

        /// <summary>
        /// A speaker channel and an amplifier channel (either way round) may be linked when the
        /// speaker is not a generic one, or when the generic speaker's band of that channel type
        /// has a preset for the amplifier's model.
        /// </summary>
        public static bool GenericSpeakerConditionsSatisfied(IBandpass first, IBandpass second)
        {
            IChannelData amp = first as RackBandpass ?? second as RackBandpass;
            IBandpass speakerBandpass = first is RackBandpass ? second : first;
            if (amp == null || speakerBandpass == null) return true;
            IGenericSpeaker speaker = GenericSpeakerOf(ProductOf(speakerBandpass.ParentContainer));
            if (speaker == null) return true;
            Node device = NodeCollectionManager.Instance.GetNodeByKey(amp.DeviceKey);
            IGenericSpeakerBand band = speaker.Bands.FirstOrDefault(b => b.Type == speakerBandpass.OrigType());
            return device != null && band != null && band.PresetDataDictionary.ContainsKey(device.ProductName);
        }

        /// <summary>A rack none of whose channels drives a speaker yet may be turned to another side of the house.</summary>
        public static bool SafeToChangeOrientation(global::Storage.Models.PMRackModel rack)
        {
            return !rack.HasAssociatedBandpass;
        }

        /// <summary>The rack stands on the side of the house the array's racks are on.</summary>
        public static bool StageOrientationMatches(CircuitableGriddedNodeCollection array, global::Storage.Models.PMRackModel rack)
        {
            return rack.AssociationOrientation == array.AssociatedRackOrientation;
        }

        /// <summary>The rack stands on the side of the house the array takes spare channels from.</summary>
        public static bool SpareChannelOrientationMatchesRackOrientation(CircuitableGriddedNodeCollection array, global::Storage.Models.PMRackModel rack)
        {
            return rack.AssociationOrientation == array.SpareChannelRackOrientation;
        }

        /// <summary>
        /// The racks (copies of the array's rack template) to add so that every channel of the array
        /// that is to be amplified gets an amplifier channel: all of them when the amplifiers are
        /// made again, else the unlinked ones less the free channels of the venue's racks on the
        /// array's side (or on its spare channel side when it uses spare channels). Those racks
        /// are added to existingRacks, when given, to be used first.
        /// </summary>
        public static List<IRackTemplate> GetNewRackTemplates(CircuitableGriddedNodeCollection array, List<global::Storage.Models.PMRackModel> existingRacks, bool reinitializeAmps)
        {
            List<IRackTemplate> templates = new List<IRackTemplate>();
            int needed = array.AllBandpasses.Count(b => reinitializeAmps || !b.IsAssociated);
            if (!reinitializeAmps && NodeCollectionManager.Instance != null)
            {
                foreach (global::Storage.Models.PMRackModel rack in NodeCollectionManager.Instance.GetNodeCollectionList().OfType<global::Storage.Models.PMRackModel>())
                {
                    if (!rack.HasUnassociatedBandpass || !(StageOrientationMatches(array, rack)
                        || (array.UseSpareChannels && SpareChannelOrientationMatchesRackOrientation(array, rack)))) continue;
                    if (existingRacks != null) existingRacks.Add(rack);
                    needed -= rack.GetCircuits().SelectMany(c => c.Bandpasses).Count(b => !b.IsAssociated);
                }
            }
            int channelsPerRack = array.RackTemplate == null ? 0 : array.RackTemplate.BandpassLabels.Count;
            for (; channelsPerRack > 0 && needed > 0; needed -= channelsPerRack)
                templates.Add(array.RackTemplate);
            return templates;
        }

        /// <summary>
        /// Makes the links a drop asked for (speaker channel to amplifier channel): the amplifier
        /// channel first takes the speaker channel's type, the racks whose channel types changed
        /// get a custom wiring, and the venue is told the amplifiers were used.
        /// </summary>
        public static void DoAssociateBandpass(List<IChangeWiringModeToCustom> changedRacks, Dictionary<IBandpass, BandpassChannelTypes> oldRackChannelTypes,
            Dictionary<IBandpass, IBandpass> associations, List<ICircuit> circuits, IEventAggregator events)
        {
            foreach (KeyValuePair<IBandpass, IBandpass> link in associations)
            {
                link.Value.AssociatedBandpass = link.Key;
                link.Key.AssociatedBandpass = link.Value;
            }
            foreach (IChangeWiringModeToCustom rack in changedRacks.Distinct())
                rack.ChangeOutputWiringModeToCustom();
            PublishAmplifyEvent(events, associations.Values.OfType<IChannelData>().Select(c => c.DeviceKey));
        }

        private static IEnumerable<SpeakerModel> Boxes(CircuitableGriddedNodeCollection array)
        {
            return array.AllNodes.Select(n => new SpeakerModel(n.ProductName));
        }

        /// <summary>The array has VRX line array boxes (its small format boxes; the VRX subs are not).</summary>
        public static bool HasVRXSmallboxes(CircuitableGriddedNodeCollection array)
        {
            return Boxes(array).Any(m => m.IsVRXSeries && !m.IsSub);
        }

        /// <summary>The array has VTX M20 boxes (small format).</summary>
        public static bool HasVTX_M20Smallboxes(CircuitableGriddedNodeCollection array)
        {
            return Boxes(array).Any(m => m.Model == Model.VTX_M20);
        }

        /// <summary>The array has VTX V20 boxes (of any version).</summary>
        public static bool HasVTX_V20(CircuitableGriddedNodeCollection array)
        {
            return Boxes(array).Any(m => m.Model == Model.VTX_V20 || m.Model == Model.VTX_V20_II || m.Model == Model.VTX_V20_II_CS);
        }

        /// <summary>
        /// The rack a new array starts with: a VRack whose amplifiers match the speakers
        /// (auto-match wiring), of four-channel 3500 amplifiers for small format boxes (VRX,
        /// VTX M20) and two-channel 12000 ones otherwise (placeholder: the tree names no default).
        /// </summary>
        public static IRackTemplate GetDefaultRackForSpeakerArray(CircuitableGriddedNodeCollection array)
        {
            if (HasVRXSmallboxes(array) || HasVTX_M20Smallboxes(array)) return new global::Storage.RackBuilder.VRack4ChannelTemplate();
            return new global::Storage.RackBuilder.VRack2ChannelTemplate();
        }

        /// <summary>The array takes spare channels and a rack on its spare channel side still has a free channel.</summary>
        public static bool CanUseSpareAmplifierChannels(CircuitableGriddedNodeCollection array, bool reinitializeAmps)
        {
            return array.UseSpareChannels && NodeCollectionManager.Instance != null
                && NodeCollectionManager.Instance.GetNodeCollectionList().OfType<global::Storage.Models.PMRackModel>()
                    .Any(r => r.HasUnassociatedBandpass && SpareChannelOrientationMatchesRackOrientation(array, r));
        }

        /// <summary>
        /// The circuits can be amplified: nothing is to change and every channel already has an
        /// amplifier channel, or each circuit's channels find their types among the labels of the
        /// template that drives it (the sub template for sub circuits when there is one).
        /// </summary>
        public static bool CanBeAmplified(this List<ICircuit> circuits, IRackTemplate rack, IRackTemplate sub, CircuitableGriddedNodeCollection model, bool reinitializeAmpsNeeded)
        {
            if (!reinitializeAmpsNeeded && circuits.All(c => !c.HasUnassociatedBandpass)) return true;
            IEnumDescConverterCache types = ServiceLocator.Instance.GetService<IEnumDescConverterCache>();
            foreach (ICircuit circuit in circuits)
            {
                ISpeakerCircuit speakerCircuit = circuit as ISpeakerCircuit;
                IRackTemplate template = sub != null && speakerCircuit != null && speakerCircuit.SpeakerModel != null && speakerCircuit.SpeakerModel.IsSub ? sub : rack;
                if (template == null) return false;
                List<BandpassChannelTypes> labels = template.BandpassLabels.Select(l => types.StringToEnum<BandpassChannelTypes>(l)).ToList();
                if (!circuit.Bandpasses.All(b => labels.Any(l => BandpassTypesTests.IsCompatible(b.OrigType(), l)))) return false;
            }
            return true;
        }

        /// <summary>
        /// The most boxes one circuit may wire together: three, the most a circuit mode names
        /// (ThreeBox); one for powered speakers, which drive themselves (placeholder limit).
        /// </summary>
        public static int GetMaximumNumberOfBoxesAllowed(ICircuit circuit)
        {
            ISpeakerCircuit speakerCircuit = circuit as ISpeakerCircuit;
            return speakerCircuit != null && speakerCircuit.SpeakerModel != null && speakerCircuit.SpeakerModel.IsPowered ? 1 : 3;
        }

        private static BandpassChannelTypes OrigType(this IBandpass bandpass)
        {
            Bandpass b = bandpass as Bandpass;
            return b != null ? b.OrigType : bandpass.Type;
        }

        private static string ProductOf(IVenueItem container)
        {
            CircuitableGriddedNodeCollection array = container as CircuitableGriddedNodeCollection;
            if (array != null) return array.ProductName;
            Node node = container as Node;
            return node != null ? node.ProductName : null;
        }

        private static IGenericSpeaker GenericSpeakerOf(string productName)
        {
            if (!IsGenericSpeaker(productName)) return null;
            IDeviceInfo info = NodeCollectionManager.ProductSet[productName].DeviceInfo;
            return info != null ? info.GenericSpeaker : null;
        }
    }
}
