/*
 * Models a speaker template that groups speaker arrays in the venue by keeping their element keys
 * and looking each one up among the containers of a mediator taken from the service locator.
 * Templates form a tree through ParentGuid, and the circuit queries search downward through
 * GroupingToolboxViewModel.AllTemplates by matching ParentGuid to GuidId. Creating or renaming a
 * template raises the static SpeakerTemplatesChanged event, unless SendTemplateChangedEvents is
 * suspended. Circuits are gathered from the resolved arrays, then merged by circuit Id or grouped
 * by bandpass super type for display.
 */
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using LACModel;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Utilities;

namespace PMComponents
{
    public class SpeakerTemplate : IGroupingItemModel, INotifyPropertyChanged
    {
        #region Constants and Fields
        /// <summary>
        /// Static, so all instances share one mediator, and it is fetched again each time a
        /// template is constructed.
        /// </summary>
        static IPMVenueItemMediator _pmVenueMediator;
        /// <summary>
        /// Each key is resolved against the mediator's CircuitableContainers whenever it is needed,
        /// and keys with no matching container are skipped.
        /// </summary>
        readonly List<IVenueElementKey> _arrayChildrenKeys;
        string _color;
        string _name;
        /// <summary>
        /// When true, the Name setter asks the linked array to approve the new name before storing
        /// it.
        /// </summary>
        bool _flagVenueNameUpdate = true;
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Constructors and Finalizers
        public SpeakerTemplate(string name, Guid parent, string color = null)
        {
            _name = name;
            _pmVenueMediator = ServiceLocator.Instance.GetService<IPMVenueItemMediator>();
            ParentGuid = parent;
            GuidId = Guid.NewGuid();
            // A null color is stored as an empty string, so Color is never null after
            // construction.
            Color = color ?? string.Empty;
            _arrayChildrenKeys = new List<IVenueElementKey>();

            // While SendTemplateChangedEvents is suspended, listeners are not told about the new
            // template.
            if (SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.SendTemplateChangedEvents))
                return;
            SpeakerTemplatesChanged?.Invoke();
        }
        #endregion

        #region Properties

        public string Color
        {
            get
            {
                return _color;
            }
            // Raises PropertyChanged on every set, even when the value is unchanged.
            set
            {
                _color = value;
                OnPropertyChanged(new PropertyChangedEventArgs("Color"));
            }
        }


        public string Name
        {
            get
            {
                return _name;
            }
            // Uses the first array that resolves. If that array refuses the rename, the old name
            // stays, and no event is raised.
            set
            {
                var array = GetArrayModel();
                bool renameSuccess = true;
                if (array != null && _flagVenueNameUpdate)      // if name update flag is false, we definitely want to go through with this
                    renameSuccess = array.IsSystemGroupRenameSuccess(value);
                if (renameSuccess)
                {
                    _name = value;
                    if (!SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.SendTemplateChangedEvents) && SpeakerTemplatesChanged != null)
                        SpeakerTemplatesChanged();
                }
            }
        }

        /// <summary>
        /// Copies the name of a repeating-template array into this template.
        /// </summary>
        public void UpdateTemplateName()
        {    
            var array = GetArrayModel();
            if (array != null && array.IsRepeatingTemplate && array.Name != Name)
            {
                _flagVenueNameUpdate = false;                     // temporarily turn off the name lock for this 
                Name = array.Name;                                // becasue the array is already named that to prevent infinite recursion
                _flagVenueNameUpdate = true;                      // restore it
            }
        }
        /// <summary>
        /// Returns the first key whose container view model exists and holds a
        /// CircuitableGriddedNodeCollection. It returns null when there are no keys or no key
        /// resolves.
        /// </summary>
        private CircuitableGriddedNodeCollection GetArrayModel()
        {
            CircuitableGriddedNodeCollection array = null;
            if (ArrayChildrenKeys.Count > 0)
            {
                foreach (var key in ArrayChildrenKeys)
                {
                    var viewmodel = _pmVenueMediator.CircuitableContainers.FirstOrDefault(vm => Equals(vm.Model.Key, key));
                    if (viewmodel != null)
                    {
                        var cnc = viewmodel.Model as CircuitableGriddedNodeCollection;
                        if (cnc != null)
                        {
                            array = cnc;
                            break;
                        }
                    }
                }
            }
            return array;
        }



        public Guid GuidId { get; set; }
        public List<IVenueElementKey> ArrayChildrenKeys
        {
            get
            {
                return _arrayChildrenKeys;
            }
        }
        public Guid ParentGuid { get; set; }

        /// <summary>
        /// Templates are never user groups.
        /// </summary>
        public bool IsUserGroup
        {
            get { return false; }
        }

        public int TemplateIndex { get; set; }
        public void CopyModel(IGroupingItemModel sourceGroupingItemModelmodel)
        {
        }

        public List<IBandpass> Bandpasses { get; set; }

        public static event SpeakerTemplateChanged SpeakerTemplatesChanged;

        #endregion

        #region Search and count array methods
        /// <summary>
        /// With getAll false, only the first key's circuits are collected. With getAll true, every
        /// key's circuits are collected.
        /// </summary>
        List<ICircuit> GetCircuits(bool getAll)
        {
            var circuits = new List<ICircuit>();
            // When the template has array keys, the result comes only from those arrays, and child
            // templates are not visited.
            if (ArrayChildrenKeys.Count > 0)
            {
                // For example, with three keys and getAll false, the bound is 1 and only
                // ArrayChildrenKeys[0] is searched.
                var index = getAll ? ArrayChildrenKeys.Count : 1;

                for (int i = 0; i < index; i++)
                {
                    var viewmodel = _pmVenueMediator.CircuitableContainers.FirstOrDefault(vm => Equals(vm.Model.Key, ArrayChildrenKeys[i]));
                    if (viewmodel != null)
                    {
                        var cnc = viewmodel.Model as CircuitableGriddedNodeCollection;
                        if (cnc != null)
                        {
                            circuits.AddRange(cnc.GetCircuitsSortedInsideToOutside());
                        }
                    }
                }
                return circuits;
            }

            // A template without keys yields nothing when getAll is false, because only the getAll
            // path descends into children.
            if (!getAll)
                return circuits;

            // Recursion follows ParentGuid links downward, so the templates must form a tree.
            // Distinct removes duplicates only within each child's own result.
            var childTemplates = GroupingToolboxViewModel.AllTemplates.Where(t => t.ParentGuid == GuidId).ToList();
            foreach (SpeakerTemplate template in childTemplates)
                circuits.AddRange(template.GetCircuits(true).Distinct());

            return circuits;
        }
        /// <summary>
        /// Returns true as soon as any resolved array holds at least one non-null circuit. Unlike
        /// GetCircuits, it still checks child templates when the template has keys of its own.
        /// </summary>
        public bool HasCircuits()
        {
            if (ArrayChildrenKeys.Count > 0)
            {
                foreach (var key in ArrayChildrenKeys)
                {
                    var viewmodel = _pmVenueMediator.CircuitableContainers.FirstOrDefault(vm => Equals(vm.Model.Key, key));
                    if (viewmodel != null)
                    {
                        var cnc = viewmodel.Model as CircuitableGriddedNodeCollection;
                        if (cnc != null)
                        {
                            var circuits = cnc.Circuits;

                            if (circuits != null)
                            {
                                if (circuits.Any(c => c != null))   // the container can hold multiple circuits when it's a stack, etc., 
                                    return true;                    // so a handful of nulls in the array does not mean there are no circuits.
                            }
                        }
                    }
                }
            }
            var childTemplates = GroupingToolboxViewModel.AllTemplates.Where(t => t.ParentGuid == GuidId).ToList();
            return childTemplates.Any(template => template.HasCircuits());
        }

        public List<ICircuitableContainerViewModel> GetSpeakerArrays()
        {
           // Distinct removes a view model that is reached through more than one key. Unresolved
           // keys are dropped.
           return ArrayChildrenKeys.Select(key => _pmVenueMediator.CircuitableContainers.FirstOrDefault(vm => Equals(vm.Model.Key, key))).Where(arrayVM => arrayVM != null).ToList().Distinct().ToList();
        }

        /// <summary>
        /// Returns direct children only, not grandchildren.
        /// </summary>
        public List<SpeakerTemplate> ChildTemplates()
        {
            return GroupingToolboxViewModel.AllTemplates.Where(tt => tt.ParentGuid == GuidId).ToList();
        }

        /// <summary>
        /// Merges circuits that share an Id into one group holding all their bandpasses. The groups
        /// are numbered by position after merging.
        /// </summary>
        public List<CircuitBandpassGroup> GetCircuitGroups()
        {
            var circuitGroups = new List<CircuitBandpassGroup>();
            var circuits = GetCircuits(true);
            var count = circuits.Count;
            for (var index = 0; index < count; index++)
            {
                var bandpasses = new List<IBandpass>();
                var name = string.Format("Circuit {0}", (index + 1));
                bandpasses.AddRange(circuits[index].Bandpasses);

                // Compares references, so only the other list entries with the same Id are
                // collected. Earlier duplicates were already removed, so every repeat lies after
                // the current index.
                var repeats = circuits.Where(c => c != circuits[index] && c.Id == circuits[index].Id).ToList();
                if (repeats.Count > 0)
                {
                    foreach (var circuit in repeats)
                    {
                        bandpasses.AddRange(circuit.Bandpasses);
                        // Removing the repeat and decrementing count keeps the loop within the
                        // shrunken list. For example, with [A(id 1), B(id 2), A2(id 1)], index 0
                        // merges A and A2 and count becomes 2. Index 1 then names B "Circuit 2".
                        circuits.Remove(circuit);
                        count--;
                    }
                }

                circuitGroups.Add(new CircuitBandpassGroup(name, bandpasses, GuidId));
            }

            return circuitGroups;
        }
        public List<IBandpass> GetBandpasses()
        {
            var bandpasses = new List<IBandpass>();
            var circuits = GetCircuits(true);
            foreach (var circuit in circuits)
            {
                // Keeps only SpeakerBandpass instances, and other bandpass types are dropped.
                bandpasses.AddRange(circuit.Bandpasses.OfType<SpeakerBandpass>().ToList());
            }
            return bandpasses;
        }

        /// <summary>
        /// Buckets every speaker bandpass by its super type and makes one named group per bucket.
        /// Empty buckets produce no group.
        /// </summary>
        public List<CircuitBandpassGroup> GetBandpassGroups()
        {
           var bandpasses = GetBandpasses();
           var dict = new Dictionary<BandpassSuperType, List<IBandpass>>();

           foreach (var bandpass in bandpasses)
           {
               var superType = FindSuperType(bandpass);
               if (dict.ContainsKey(superType))
                   dict[superType].Add(bandpass);
               else
               {
                   dict.Add(superType, new List<IBandpass>{bandpass});
               }
           }

            return dict.Select(pair => new CircuitBandpassGroup(GetDisplayName(pair.Key), pair.Value, GuidId)).ToList();
        }

        enum BandpassSuperType
        {
            Lows,
            Passive,
            Mids,
            /// <summary>
            /// Gives MidHighs the display text "Mid-Highs".
            /// </summary>
            [Description("Mid-Highs")]
            MidHighs, 
            Highs, 
            Subs,
            None
        }
        /// <summary>
        /// The checks run in order, so SubBass, SubBassWoofer and SubwooferVirtual go to Lows
        /// whatever IsSub says of them. Subs gets only the types that IsSub accepts and no earlier
        /// check caught, and everything else becomes None.
        /// </summary>
        static BandpassSuperType FindSuperType(IBandpass b)
        {
            if (b.Type == BandpassChannelTypes.Woofer || b.Type == BandpassChannelTypes.SubBassWoofer || b.Type == BandpassChannelTypes.SubBass || b.Type == BandpassChannelTypes.DiaphragmBass || b.Type == BandpassChannelTypes.SubwooferVirtual)
                return BandpassSuperType.Lows;
            if (b.Type == BandpassChannelTypes.Passive)
                return BandpassSuperType.Passive;
            if (b.Type == BandpassChannelTypes.Midrange)
                return BandpassSuperType.Mids;
            if (b.Type == BandpassChannelTypes.MidHigh)
                return BandpassSuperType.MidHighs;
            if (b.Type == BandpassChannelTypes.HighFrequency)
                return BandpassSuperType.Highs;
            if (BandpassTypesTests.IsSub(b.Type))
                return BandpassSuperType.Subs;
            return BandpassSuperType.None;
        }

        /// <summary>
        /// The display text comes from EnumDescConverter. A null conversion result gives an empty
        /// string.
        /// </summary>
        private string GetDisplayName(Enum value)
        {
            var converter = new EnumDescConverter(value.GetType());
            var desc = converter.ConvertTo(value, value.GetType());
            return desc == null ? string.Empty : desc.ToString();
        }

        

        #endregion

        #region Overrides
        /// <summary>
        /// The name is shown together with GuidId, because two templates can share a name.
        /// </summary>
        public override string ToString()
        {
            return $"{Name} : {GuidId}";
        }

        #endregion

        #region  Protected Methods
        /// <summary>
        /// Only the Color setter raises this event. Name changes go out through the static
        /// SpeakerTemplatesChanged event instead.
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }
        #endregion
    }
}
