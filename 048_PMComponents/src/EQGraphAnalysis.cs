/*
 * Detects whether the parametric EQ filters on a venue's amplifier channels agree with the saved
 * EQ grouping, and optionally forces them to agree. DoItToIt drives a fixed sequence. WalkCircuits
 * reads in-use filters from each device into AFilter wrappers and groups equal filters per
 * circuit. WalkTemplates folds those groups up the speaker template tree, and WalkUserGroups
 * assigns leftover matches to user groups. DetectCoherence counts how many filters the EQ mapping
 * accounts for, and ApplyAnalasis votes values across mapped filters and resets the rest. The
 * Collected flag on each filter is the shared state that stops a filter from being claimed twice,
 * and the static FKey numbers every group.
 */
using Caliburn.Micro;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using Foundation;
using System;
using System.Collections.Generic;
using System.Linq;
using Utilities;

namespace PMComponents
{
   internal class EQGraphAnalysis : IEQGraphAnalysis
   {

      /// <summary>
      /// Claim state of a filter during grouping: Reserved is a tentative hold set inside
      /// ACircuit.CollectFilters, and Done means a group or EQ mapping has consumed the filter.
      /// </summary>
      public enum Collected
      {
         Free,
         Reserved,
         Done
      }


      /// <summary>
      /// Built by WalkCircuits and cleared in DoItToIt's finally block, so it only holds data while
      /// an analysis is running.
      /// </summary>
      private List<ACircuit> AllACircuits { get; set; }

      /// <summary>
      /// Static, which lets the nested AFilter read it from IsUsedElsewhere; it is null outside
      /// DoItToIt, because the finally block resets it.
      /// </summary>
      private static List<AFilter> AllAFilters { get; set; }


      /// <summary>
      /// Wraps one speaker template together with the filter groups merged at its level
      /// (TemplateMerge) and the wrappers of its child templates.
      /// </summary>
      public class ASpeakerTemplate
      {
         /// <summary>
         /// BandpassCount counts only bandpasses with IsAssociated set; it is the minimum group
         /// size a merge must reach to belong to this template.
         /// </summary>
         public ASpeakerTemplate(SpeakerTemplate temp, List<ACircuit> allCircuit)
         {
            Template = temp;
            AllACircuits = allCircuit;
            BandpassCount = Template.Bandpasses
                                    .Where( bp => bp.IsAssociated)
                                    .Count();
         }

         public override string ToString()
         {
            return $"{Template}";
         }

         public List<ASpeakerTemplate> ATemplateChildren { get; } = new List<ASpeakerTemplate>();
         public Dictionary<int, List<AFilter>> TemplateMerge { get; } = new Dictionary<int,List<AFilter>>();

         public SpeakerTemplate Template { get; private set; }

         public List<ACircuit> AllACircuits { get; private set; }

         public int BandpassCount { get; private set; }


         /// <summary>
         /// Combines the FilterDict groups of every circuit in this template's speaker arrays into
         /// value-equal groups, then keeps only groups large enough to cover the template's
         /// bandpasses.
         /// </summary>
         public void FindAndMergeCircuits()
         {
            var aCircuitsInMe = Template.GetSpeakerArrays();
            // A template with no speaker arrays leaves TemplateMerge empty.
            if ( !aCircuitsInMe.Any() ) return;

            var bigMap = new Dictionary<int, List<AFilter>>();
            foreach ( var myArray in aCircuitsInMe )
            {
               var circuits = myArray.CircuitGridModel.GetCircuits();
               foreach ( var circ in circuits )
               {                  
                  // Looks up the ACircuit that WalkCircuits built for this circuit, which ties the
                  // template to the filters already read from the devices.
                  var aCircuit = AllACircuits.Find(cc => cc.Circuit == circ);
                  foreach ( var mm in aCircuit.FilterDict )
                  {
                     // On no match, FirstOrDefault on a dictionary returns a default pair whose
                     // Value is null, and the next line tests for that. Groups are compared
                     // through their first elements only.
                     var found = bigMap.FirstOrDefault(aa => aa.Value.First().AValuesEqual(mm.Value.First()));
                     if ( found.Value == null )
                     {
                        // The circuit's own list is stored, not a copy, so a later AddRange here
                        // also grows that circuit's FilterDict entry.
                        bigMap.Add(FKey++, mm.Value);
                     }
                     else
                     {
                        found.Value.AddRange(mm.Value);
                     }
                  }
               }
            }

            foreach ( var map in bigMap )
            {
               // Example: with BandpassCount 3, a merged group of 3 equal filters from three
               // circuits is kept and marked Done; a group of 2 is dropped and its filters keep
               // their current state.
               if ( map.Value.Count >= BandpassCount )
               {
                  TemplateMerge.Add(map.Key, map.Value);
                  map.Value.ForEach(ff => ff.Collected = Collected.Done);
               }
            }

         }


      }


      /// <summary>
      /// One circuit's in-use filters, bucketed by the channel they were read from, plus the
      /// value-equal groups found across those channels.
      /// </summary>
      public class ACircuit
      {
         public ACircuit(ICircuit cc)
         {
            Circuit = cc;
         }

         public ICircuit Circuit { get; }

         /// <summary>
         /// Channel to filters read from it. The insertion order matters, because CollectFilters
         /// takes the first entry as its reference channel.
         /// </summary>
         private readonly Dictionary<IChannelData, List<AFilter>> _bandpassDict = new Dictionary<IChannelData, List<AFilter>>();

         /// <summary>
         /// Groups of value-equal filters found by CollectFilters, keyed by FKey.
         /// </summary>
         public readonly Dictionary<int, List<AFilter>> FilterDict = new Dictionary<int, List<AFilter>>();

         /// <summary>
         /// Appends to an existing channel list or starts a new one; the same channel can therefore
         /// collect several filters.
         /// </summary>
         public void Add(IChannelData bp, AFilter ff)
         {
            if ( _bandpassDict.ContainsKey(bp) )
            {
               _bandpassDict[bp].Add(ff);
            }
            else
            {
               _bandpassDict[bp] = new List<AFilter> { ff };
            }
         }


         /// <summary>
         /// For each filter f1 on the first channel, gathers every Free filter, on any channel,
         /// whose values equal f1's. The group is kept only if it has at least as many filters as
         /// the circuit has channels.
         /// </summary>
         public void CollectFilters()
         {
            if ( !_bandpassDict.Any() ) return;

            // Only filters on the first channel seed groups, so a value that is absent on that
            // channel never forms a group.
            var f1Dict = _bandpassDict.First();
            foreach ( var f1 in f1Dict.Value )
            {
               var likeF1 = new List<AFilter>();
               foreach ( var f2 in f1Dict.Value )
               {
                  // f1 itself is picked up here while it is still Free. Already Reserved or Done
                  // filters are skipped, so an equal f1 seen later gathers nothing new.
                  if ( f2.Collected == Collected.Free && f2.AValuesEqual(f1) )
                  {
                     f2.Collected = Collected.Reserved;
                     likeF1.Add(f2);
                  }
               }

               // Each pair compares with itself through Equals, so this skips only the first
               // channel, whose filters were handled above.
               foreach ( var otherBpKvp in _bandpassDict )
               {
                  if ( !f1Dict.Equals(otherBpKvp) )
                  {
                     foreach ( var f2 in otherBpKvp.Value )
                     {
                        if ( f1.AValuesEqual(f2) && f2.Collected == Collected.Free )
                        {
                           f2.Collected = Collected.Reserved;
                           likeF1.Add(f2);
                        }
                     }
                  }
               }

               // The test counts filters, not distinct channels. Example: 2 channels with one
               // equal filter each gives 2 ≥ 2, so a group is formed. Failed candidates stay
               // Reserved until DoItToIt resets every filter to Free.
               if ( likeF1.Count >= _bandpassDict.Count )
               {
                  FilterDict[FKey++] = likeF1;
                  likeF1.ForEach(ff => ff.Collected = Collected.Done);
               }
            }
         }

      }


      /// <summary>
      /// A user-defined bandpass group and the value-equal filter groups assigned to it by
      /// WalkUserGroups.
      /// </summary>
      public class AUserGroup
      {
         /// <summary>
         /// The default pair, with key 0 and a null list, which is what FirstOrDefault returns when
         /// Add finds no matching group.
         /// </summary>
         private static readonly KeyValuePair <int, List<AFilter>> EmptyPair;

         public AUserGroup(CircuitBandpassGroup userGroup)
         {
            UserGroup = userGroup;
            Dictionary = new Dictionary<int, List<AFilter>>();
         }

         public CircuitBandpassGroup UserGroup { get; private set; }

         public string Name { get { return UserGroup.Name;  } }

         public Dictionary<int, List<AFilter>> Dictionary { get; private set; }

         /// <summary>
         /// Joins the first group whose first filter has equal values, or opens a new group under
         /// the next FKey.
         /// </summary>
         public void Add(AFilter filter)
         {
            var found = Dictionary.FirstOrDefault(dd => dd.Value[0].AValuesEqual(filter));
            // A real entry never equals the default pair, because FKey keys start at 100 and each
            // holds a list.
            if ( found.Equals(EmptyPair))
            {
               Dictionary.Add(FKey++, new List<AFilter> { filter });
            }
            else
            {
               found.Value.Add(filter);
            }
         }

      }


      /// <summary>
      /// Snapshot of one device EQ band: the six state variables that define it, plus the band
      /// number, channel and grouping flags.
      /// </summary>
      public class AFilter
      {
         /// <summary>
         /// Shared by all instances and never reset, so IDs keep rising across runs; only ToString
         /// reads ID.
         /// </summary>
         private static int _idCounter;

         public AFilter(PMAmplifierSVTableBasic.FilterParams pp, int bandNum, bool ascForDPDA, IChannelData rbp)
         {
            Enable = pp.Enable;
            Frequency = pp.Frequency;
            Q = pp.Q;
            Slope = pp.Slope;
            Gain = pp.Gain;
            FilterType = pp.Type;
            BandNumber = bandNum;
            ASCforDPDA = ascForDPDA;
            Bandpass = rbp;

            ID = _idCounter++;

         }
         /// <summary>
         /// Value equality: all six parameters must match by UnitValue, while band number and
         /// channel are ignored. Filters from different channels can therefore group together.
         /// </summary>
         public bool AValuesEqual(AFilter rhs)
         {
            return    Gain.UnitValue == rhs.Gain.UnitValue 
                   && Frequency.UnitValue == rhs.Frequency.UnitValue 
                   && FilterType.UnitValue == rhs.FilterType.UnitValue 
                   && Q.UnitValue == rhs.Q.UnitValue 
                   && Slope.UnitValue == rhs.Slope.UnitValue 
                   && Enable.UnitValue == rhs.Enable.UnitValue;
         }

         /// <summary>
         /// Identity equality: the same band on the same channel of the same device class, with
         /// Frequency and Gain compared by ==. WalkUserGroups uses it to find the stored AFilter
         /// for a freshly read band.
         /// </summary>
         public bool ReferencesEqual(AFilter rhs)
         {
            return   BandNumber == rhs.BandNumber && Bandpass == rhs.Bandpass && ASCforDPDA == rhs.ASCforDPDA && Frequency == rhs.Frequency && Gain == rhs.Gain;
         }


         public int ID { get; set; }
         public StateVariable Enable { get; set; }
         public StateVariable Frequency { get; set; }
         public StateVariable Q { get; set; }
         public StateVariable Slope { get; set; }
         public StateVariable Gain { get; set; }
         public StateVariable FilterType { get; set; }

         public int BandNumber { get; set; }

         public bool ASCforDPDA { get; set; }

         public IChannelData Bandpass { get; set; }

         public Collected Collected { get; set; }


         public bool InGroupEqMapping { get; set; }
         public bool InUserGroup { get; set; }

         /// <summary>
         /// Example: band 4 is always reserved; band 1 is reserved only on a DPDA-class device;
         /// bands 2 and 7 are not reserved.
         /// </summary>
         public bool IsReserved   { get {  return (BandNumber == 1 && ASCforDPDA) || (BandNumber >= 3 && BandNumber <= 6); } }

         /// <summary>
         /// Butterworth, All Pass, LP EQ and HP EQ types count as in use at any gain; every other
         /// type counts as in use only when its gain is non-zero.
         /// </summary>
         public bool SvValuesShowIsInUse
         {
            get
            {
               var unitStr = FilterType.GetUnitString();
               if ( unitStr.Contains("Butterworth") || unitStr.Contains("All Pass") || unitStr == "LP EQ" || unitStr == "HP EQ") return true;
               return Gain.UnitValue != 0;
            }
         }

         /// <summary>
         /// Reads the static AllAFilters, so it can only run during DoItToIt, before the list is
         /// cleared.
         /// </summary>
         public bool IsUsedElsewhere
         {
            get
            {
               return AllAFilters.Any( ff => ff.ReferencesEqual(this));
            }
         }

         public bool IsAvailable
         {
            get
            {
               return !IsReserved && !SvValuesShowIsInUse;
            }
         }

         /// <summary>
         /// Used as a RemoveAll predicate: a filter that was not consumed has its six state
         /// variables put back to their defaults and is reported for removal, while Done filters
         /// are kept unchanged.
         /// </summary>
         public bool ShouldNuke()
         {
            if ( Collected == Collected.Done ) return false;

            // These resets happen as a side effect of the predicate, once for each filter that is
            // removed.
            FilterType.Value = FilterType.DefaultValue;
            Gain.Value = Gain.DefaultValue;
            Frequency.Value = Frequency.DefaultValue;
            Q.Value = Q.DefaultValue;
            Slope.Value = Slope.DefaultValue;
            Enable.Value = Enable.DefaultValue;
            NukedCounter++;
            return true;
         }

         /// <summary>
         /// Fills a PEQ_Params with items wrapping this filter's state variables. The NubID values
         /// run from 1 for Enable to 6 for FilterType.
         /// </summary>
         public void FillParams(PEQ_Params peq)
         {
            peq._ActiveSVI = new StateVariableItem(Enable);
            peq._ActiveSVI.NubID = 1;
            peq._FrequencySVI = new StateVariableItem(Frequency);
            peq._FrequencySVI.NubID = 2;
            peq._GainSVI = new StateVariableItem(Gain);
            peq._GainSVI.NubID = 3;
            peq._QSVI = new StateVariableItem(Q);
            peq._QSVI.NubID = 4;
            peq._SlopeSVI = new StateVariableItem(Slope);
            peq._SlopeSVI.NubID = 5;
            peq._FilterTypeSVI = new StateVariableItem(FilterType);
            peq._FilterTypeSVI.NubID = 6;
         }

         /// <summary>
         /// Example output: "{12: 2 F=1000.0 G=-3.0 Free }".
         /// </summary>
         public override string ToString()
         {
            double f = Frequency.UnitValue;
            double g = Gain.UnitValue;
            return $"{{{ID}: {BandNumber} F={f:F1} G={g:F1} {Collected} }}";
         }

      }

      /// <summary>
      /// Runs the whole analysis. The order matters: circuits first, then templates, then user
      /// groups, then the coherence check, and a repair only if the user agrees.
      /// </summary>
      public void DoItToIt()
      {
         FKey = 100;
         NukedCounter = 0;
         CoherenceCounter = 0;
         try
         {
            // FKey and the counters are reset first, so group keys start at 100 on every run.
            var venueTemplateNotInDatabase = MakeVenueTemplate();
            AllAFilters = new List<AFilter>();
            WalkCircuits();

            // Clears the Reserved and Done marks that CollectFilters left behind, so template
            // merging starts with every filter unclaimed.
            AllAFilters.ForEach(aa => aa.Collected = Collected.Free);
            theSpeakerTemplate = WalkTemplates( venueTemplateNotInDatabase );

            theUserGroups = WalkUserGroups();

            // Coherent means the count of filters accounted for by the mapping equals the number
            // of filters found. Any difference asks the user whether to apply the repair.
            if ( !DetectCoherence() )
            {
               var Msg = "Performance Manager has detected miss-match in EQ grouping data.\nThis most ofren occurs when EQ parameters recieved from online device disgree with saved venue file.\n\nDo you want application to fix these issues?" ;
               var msgRes = WPFMessageBox.Show("EQ Graph Analysis", Msg, WPFMessageBoxButtons.YesNo);
               if( msgRes == WPFMessageBoxResult.Yes)
               {
                  ApplyAnalasis();
               }
            }
         }
         catch ( Exception ex )
         {
            // Any failure is routed to the log as a failed assertion rather than thrown; the
            // finally block still releases the lists.
            TelnetLog.Assert(false, ex.ToString());
         }
         finally
         {
            // Clearing the static lists after the run keeps IsUsedElsewhere from matching filters
            // from a previous run.
            AllAFilters?.Clear();
            AllAFilters = null;

            AllACircuits?.Clear();
            AllACircuits = null;
         }
 
      }

      /// <summary>
      /// Builds an in-memory root template whose bandpasses are the union of those of the templates
      /// directly under the venue grouping GUID.
      /// </summary>
      private SpeakerTemplate MakeVenueTemplate()
      {
         var venueGuid = GroupingToolboxViewModel.VenueGroupingGuid;
         var venueTempl = new SpeakerTemplate("Venue", Guid.Empty, null)
         {
            GuidId = venueGuid,
            Bandpasses = new List<IBandpass>()
         };

         // Only direct children are included, and their bandpasses are appended without removing
         // duplicates.
         var childTemplates = GroupingToolboxViewModel.AllTemplates.Where( tt=> tt.ParentGuid == venueGuid);
         foreach ( var child in childTemplates )
         {
            var childbp = child.Bandpasses;
            venueTempl.Bandpasses.AddRange(childbp);
         }
         return venueTempl;
      }

      /// <summary>
      /// Re-reads each user group's channels from the devices and moves matching, not yet consumed
      /// filters into that group.
      /// </summary>
      private List<AUserGroup> WalkUserGroups()
      {
         var allAUGroups = new List<AUserGroup>();

         foreach ( var userGroup in GroupingToolboxViewModel.UserGroups )
         {
            var aUserGroup = new AUserGroup(userGroup);
            allAUGroups.Add(aUserGroup);

            foreach ( var bpInUserGroup in userGroup.Bandpasses )
            {
               var groupChannelData = (bpInUserGroup.AssociatedBandpass as IChannelData);
               if ( groupChannelData != null )
               {
                  var node = NodeCollectionManager.Instance.GetNodeByKey(groupChannelData.DeviceKey);
                  var ascForDPDA    = TeltaNexApplication.DPDAClassIDs.Contains(node.ClassID);
                  var numberOfFilters = PMAmplifierSVTableBasic.GetFilterParamsCount(node, groupChannelData.ChannelNumber);
                  //collecting filters for a single user bandpass
                  for ( int i = 0; i<numberOfFilters; ++i )
                  {
                     var filterParams = PMAmplifierSVTableBasic.GetFilterParams(node, groupChannelData.ChannelNumber, i);
                     // This fresh AFilter serves only as a lookup key for ReferencesEqual. The
                     // filter that is marked and added is the one stored in AllAFilters.
                     var aFilter = new AFilter(filterParams, i+1, ascForDPDA, groupChannelData);
                     if(!aFilter.IsReserved && aFilter.SvValuesShowIsInUse)
                     {
                        // A filter already Done, because a template or an earlier user group
                        // claimed it, is skipped, so each filter joins at most one user group.
                        var foundInMerge = AllAFilters.FirstOrDefault(ff => ff.ReferencesEqual(aFilter));
                        if ( foundInMerge != null && foundInMerge.Collected !=  Collected.Done)
                        {
                           foundInMerge.Collected = Collected.Done;
                           aUserGroup.Add(foundInMerge);
                        }
                     }

                  }
               }
            }

         }
         return allAUGroups;

      }

      /// <summary>
      /// Recursive and depth-first. A template first merges its own circuits, then pools its
      /// children's groups, takes out the filters its children's and the user groups' EQ mappings
      /// refer to, and claims any pool large enough for itself.
      /// </summary>
      private ASpeakerTemplate WalkTemplates(SpeakerTemplate template)
      {
         var aTemplate = new ASpeakerTemplate(template, AllACircuits);
         var venueGroupGuid = GroupingToolboxViewModel.VenueGroupingGuid;
         // The venue root has no speaker arrays of its own, so only its children merge circuits.
         if(aTemplate.Template.GuidId != venueGroupGuid)
         {
            aTemplate.FindAndMergeCircuits();
         }
         var childTemplates = template.ChildTemplates();
         if( !childTemplates.Any()) return aTemplate;

         // Pools child groups by value. ToList copies each child list, so AddRange here leaves the
         // children's TemplateMerge lists untouched.
         var tmpDict = new Dictionary<int, List<AFilter>>();
     
         foreach ( var child in childTemplates )
         {
            var childATemplate = WalkTemplates(child);
            aTemplate.ATemplateChildren.Add(childATemplate);
            foreach ( var childMerge in childATemplate.TemplateMerge )
            {
              var found = tmpDict.FirstOrDefault(aa => aa.Value.First().AValuesEqual( childMerge.Value.First() ) );
              if( found.Value == null )
              {
                  tmpDict.Add( FKey++, childMerge.Value.ToList());
               }
               else
               {
                  found.Value.AddRange(childMerge.Value);                  
               }
            }
            
         }

         // Filters that a child's EQ mapping already refers to are left with that child.
         foreach ( var removeMeChild in aTemplate.ATemplateChildren )
         {
            var childGuidId = removeMeChild.Template.GuidId;
            RemoveFromMerge(tmpDict, childGuidId, false);
         }

         // Filters mapped to a user group are removed and set back to Free, so WalkUserGroups can
         // still claim them.
         foreach ( var userGroup in GroupingToolboxViewModel.UserGroups )
         {
            var ugGuid= userGroup.GuidId;
            RemoveFromMerge(tmpDict, ugGuid,  true);
         }

                 
         foreach ( var aa in tmpDict )
         {
            var frankenMergeList = aa.Value;
            // Repeatedly takes all filters equal to the first one. Example: with BandpassCount 4,
            // a pool of 6 equal filters becomes a single group and the pool empties; a pool of 3
            // is left with the children.
            while( frankenMergeList.Count > 0 && frankenMergeList.Count >= aTemplate.BandpassCount )
            {
               var first = frankenMergeList[0];
               var likeOne = frankenMergeList.Where(ff => ff.AValuesEqual(first)).ToList();
               frankenMergeList.RemoveAll(  (ff) => likeOne.Contains(ff));
               aTemplate.TemplateMerge.Add(FKey++, likeOne);
               foreach ( var child in aTemplate.ATemplateChildren )
               {
                  foreach ( var templChildMerge in child.TemplateMerge )
                  {
                     // A claimed filter is removed from every child group, so it appears at only
                     // one level of the tree, and children left with empty groups drop them.
                     templChildMerge.Value.RemoveAll( ff => likeOne.Contains(ff) );
                  }
                  child.TemplateMerge.RemoveAll( pp=> !pp.Value.Any());
               }
            }
         }

         return aTemplate;
      }

      /// <summary>
      /// Drops from the merge every filter whose Gain state variable is referenced by the EQ
      /// mapping stored under the given GUID; uncollect also frees those filters.
      /// </summary>
      private void RemoveFromMerge(Dictionary<int, List<AFilter>> merge, Guid childGuid, bool uncollect)
      {
         Dictionary<int, PEQ_Params[]>  allPeqs = new Dictionary<int, PEQ_Params[]>();
         // The out argument replaces the initial dictionary. A missing GUID leaves null, which
         // ends the call.
         EQTuningPanelViewModel.GroupEQMapping.TryGetValue(childGuid, out allPeqs);
         if( allPeqs == null ) return;

         Dictionary<int, List<AFilter>> findInifMergeDict = new Dictionary<int, List<AFilter>>();
         foreach ( var list in merge )
         {
            var temp = new List<AFilter>();
            foreach ( var peqArray in allPeqs.Values )
            {
               foreach ( var peq in peqArray )
               {
                  // Matching is by the Gain state variable only: a filter belongs to a PEQ when
                  // both share the same gain state variable.
                  var sv = ResolveSV(peq._GainSVI);
                  var found = list.Value.Where( aa => aa.Gain == sv);
                  temp.AddRange(found.ToList());
               }
            }
            if( temp.Any() ) findInifMergeDict[list.Key] =  temp;
         }

         if(uncollect)
         {
            foreach ( var rplc in findInifMergeDict )
            {
               foreach ( var fl in rplc.Value )
               {
                  fl.Collected = Collected.Free;
               }
            }               
         }

         // Matches are gathered first and removed afterwards, so the dictionary is never changed
         // while it is being enumerated. Groups left empty are deleted.
         foreach ( var toDelete in findInifMergeDict )
         {
            merge[toDelete.Key].RemoveAll( xx=> toDelete.Value.Contains(xx) );
            if( !merge[toDelete.Key].Any() ) merge.Remove(toDelete.Key);           
         }
      }
      /// <summary>
      /// Deletes every group whose size is exactly the given count. Keys are collected first
      /// because removing entries during enumeration of a Dictionary throws.
      /// </summary>
      private void RemoveFromMerge(Dictionary<int, List<AFilter>> merge, int templateBandpassCount)
      {
         List<int> tobeRemoved = new List<int>();

         foreach ( var bbb in merge )
         {
            if(bbb.Value.Count == templateBandpassCount)
            {
               tobeRemoved.Add(bbb.Key);
            }
         }
         tobeRemoved.ForEach(key =>
         {
            merge.Remove(key); 
         });
      }

      /// <summary>
      /// Reads every EQ band of every channel on every circuit in the venue. Bands that are not
      /// reserved, are in use and not yet recorded are stored in both the circuit and AllAFilters.
      /// </summary>
      private void WalkCircuits()
      {
         AllACircuits = new List<ACircuit>();
         foreach ( var sa in ServiceLocator.Instance.GetService<IPMVenueViewModel>().GetElements<ISpeakerCollectionBaseViewModel>().Cast<ISpeakerCollectionBaseViewModel>() )
         {
            foreach ( var circ in sa.CircuitGridModel.GetCircuits() )
            {
               var aCircuit = new ACircuit(circ);
               AllACircuits.Add(aCircuit);
               foreach ( var bp in circ.Bandpasses )
               {
                  IChannelData rbp = bp.AssociatedBandpass as IChannelData;
                  if ( rbp != null )
                  {
                     var node = NodeCollectionManager.Instance.GetNodeByKey(rbp.DeviceKey);
                     var ascForDPDA = TeltaNexApplication.DPDAClassIDs.Contains(node.ClassID);
                     int num_peqs = PMAmplifierSVTableBasic.GetFilterParamsCount(node, rbp.ChannelNumber);
                     for ( int i = 0; i < num_peqs; i++ )
                     {
                        PMAmplifierSVTableBasic.FilterParams filterParams = PMAmplifierSVTableBasic.GetFilterParams(node, rbp.ChannelNumber, i);
                        var aff = new AFilter(filterParams, i+1, ascForDPDA, rbp);
                        // IsUsedElsewhere stops a channel shared by two circuits from adding the
                        // same band twice; the first circuit to read it keeps it.
                        if ( !aff.IsReserved && aff.SvValuesShowIsInUse && !aff.IsUsedElsewhere)
                        {
                           aCircuit.Add(rbp, aff);
                           AllAFilters.Add(aff);
                        }
                     }
                  }
               }
               // Grouping runs once per circuit, after all of that circuit's channels have been
               // read.
               aCircuit.CollectFilters();

            }
         }
      }
      /// <summary>
      /// Adds to CoherenceCounter for the template tree and for the user groups, then compares the
      /// total with the number of filters found by WalkCircuits.
      /// </summary>
      private bool DetectCoherence()
      {
         DetectTemplateCoherence(theSpeakerTemplate);

         foreach ( var userGroup in theUserGroups )
         {
            var grouops = userGroup.Dictionary.Values;
            foreach ( var group in grouops )
            {
               // A user group counts only when a value group has exactly one filter per bandpass
               // in the group. Example: a group of 2 equal filters in a 2-bandpass user group adds
               // 2, while a group of 3 adds nothing; every filter is still flagged InUserGroup.
               if(group.Count() == userGroup.UserGroup.Bandpasses.Count()) CoherenceCounter += group.Count();
               foreach ( var filter in group )
               {
                  filter.InUserGroup = true;
               }
            }
         }

         // Relies on AllAFilters, so it has to run inside DoItToIt.
         return CoherenceCounter == AllAFilters.Count;
      }

      /// <summary>
      /// For each PEQ in the template's EQ mapping, the first merged filter with the same gain
      /// state variable is flagged and counted once; children are visited afterwards.
      /// </summary>
      private void DetectTemplateCoherence(ASpeakerTemplate templ)
      {
         Dictionary<int, PEQ_Params[]> allPeqs = new Dictionary<int, PEQ_Params[]>();
         EQTuningPanelViewModel.GroupEQMapping.TryGetValue(templ.Template.GuidId, out allPeqs);
         if ( allPeqs != null )
         {
            foreach ( var peqArray in allPeqs.Values )
            {
               foreach ( var peq in peqArray )
               {
                  var gainSV = ResolveSV(peq._GainSVI);
                  AFilter foundFilter = null;
                  foreach ( var filter in templ.TemplateMerge )
                  {
                     // Searching stops at the first group that holds a match, so each PEQ adds at
                     // most one to the counter.
                     foundFilter = filter.Value.FirstOrDefault ( aa => aa.Gain == gainSV );
                     if ( foundFilter != null ) break;
                  }
                  if(foundFilter != null )
                  {
                     foundFilter.InGroupEqMapping = true;
                     CoherenceCounter++;
                  }
               }
            }
         }
         templ.ATemplateChildren.ForEach(DetectTemplateCoherence);
      }

      /// <summary>
      /// Returns the item's cached state variable, or resolves it from the node address, the object
      /// address in the node's first virtual device, and the state variable ID, and caches the
      /// result in the item. Returns null if the node or object is missing.
      /// </summary>
      private StateVariable ResolveSV(StateVariableItem svi)
      {
         var stateVar = svi.SV;
         if ( stateVar == null )
         {
            var nodeAddr = svi.NodeAddr;
            var node = NodeCollectionManager.Instance.GetNodeByAddress(nodeAddr);
            if ( node == null ) return null;
            var objAddr = svi.ObjAddr;
            var obj = node.VirtualDevices[0].Objects[objAddr];
            if ( obj == null ) return null;
            svi.SV = obj.StateVariables[svi.svID];
            stateVar = svi.SV;
         }

         return stateVar;
      }

      /// <summary>
      /// Results of the template and user group walks, which DetectCoherence and ApplyAnalasis read
      /// afterwards.
      /// </summary>
      private List<AUserGroup> theUserGroups;
      private ASpeakerTemplate theSpeakerTemplate;

      /// <summary>
      /// One counter for every group key across circuits, templates and user groups, so keys are
      /// unique within a run.
      /// </summary>
      private static int FKey { get; set; }

      /// <summary>
      /// Counts the filters reset by ShouldNuke; it is reset at the start of DoItToIt.
      /// </summary>
      private static int NukedCounter { get; set; }

      /// <summary>
      /// Number of filters found to be covered by the EQ mapping; DetectCoherence compares it with
      /// the size of AllAFilters.
      /// </summary>
      private int CoherenceCounter { get; set; }


      /// <summary>
      /// Makes the devices match the EQ mapping. Each mapped PEQ group gets majority-voted values,
      /// filters it uses are marked Done, and every other filter is reset to defaults.
      /// </summary>
      private void ApplyAnalasis()
      {
         // Clears the claims made during analysis, so that only mapping use decides which filters
         // survive.
         AllAFilters.ForEach(aa => aa.Collected = Collected.Free);
         var venueGuid = GroupingToolboxViewModel.VenueGroupingGuid;
         bool venueModified = false;

         foreach ( var vmEQGroupMap in EQTuningPanelViewModel.GroupEQMapping )
         {
            if ( vmEQGroupMap.Key == venueGuid && vmEQGroupMap.Value.Any()) //venue template grouping
            {               
               var oneGroupPeqMap = vmEQGroupMap.Value.First();
               // A venue mapping whose first PEQ group has a different size from the venue's
               // associated bandpass count is reset instead of voted.
               if ( oneGroupPeqMap.Value.Count() != theSpeakerTemplate.BandpassCount )
               {
                  foreach ( var groupPeqMap in vmEQGroupMap.Value.Values )
                  {
                     foreach ( var peq in groupPeqMap )
                     {
                        peq.ResetStateVariables();
                        // Matches on the cached SV without calling ResolveSV first; a PEQ whose SV
                        // is unresolved matches no filter here.
                        AllAFilters.Where( ff => ff.Gain == peq._GainSVI.SV)
                                   .Apply( ff => ff.Collected = Collected.Done); //consumed
                        // peqs will be reloaded when user returns to VD
                     }
                  }
                  venueModified = true;
                  continue; 
               }
            }
            
            foreach ( var groupPeqMap in vmEQGroupMap.Value.Values )
            {
               // Voting first also resolves every SV of each PEQ, so the Gain comparison below
               // finds the resolved state variables.
               VoteAndSetSvValues(groupPeqMap);
               foreach ( var peq in groupPeqMap )
               {
                  AllAFilters.Where(ff => ff.Gain == peq._GainSVI.SV)
                             .Apply(ff => ff.Collected = Collected.Done); //consumed
               }
            }
         }

         // The venue entry is removed only after the loop has finished enumerating GroupEQMapping.
         if ( venueModified )
         {
            EQTuningPanelViewModel.RemoveEQMapping(venueGuid);
         }

         // Every filter that no mapping consumed is reset to its default values and dropped from
         // the list.
         AllAFilters.RemoveAll( ff => ff.ShouldNuke());

      }

      /// <summary>
      /// For each of the six parameters, writes the most common value among the group's PEQs to all
      /// of them. A parameter is left alone if any PEQ's state variable cannot be resolved.
      /// </summary>
      private void VoteAndSetSvValues(PEQ_Params[] peqArray)
      {
         peqArray.Apply( peq => 
         {
            ResolveSV(peq._ActiveSVI);
            ResolveSV(peq._GainSVI);
            ResolveSV(peq._FrequencySVI);
            ResolveSV(peq._QSVI);
            ResolveSV(peq._SlopeSVI);
            ResolveSV(peq._FilterTypeSVI);
         });

         // Enable and FilterType are voted as bytes, the other four parameters as floats.
         if ( peqArray.All( peq => peq._ActiveSVI.SV != null))
         {
            // GroupBy keeps the order of first appearance and OrderByDescending is stable, so a
            // tie goes to the value met first. Example: gains 3, 3, -2 give 3; gains 3, -2 also
            // give 3.
            var bestActive = peqArray.Select( peq => (byte)peq._ActiveSVI.SV.Value)
                                     .GroupBy( v=> v)
                                     .OrderByDescending(g=> g.Count())
                                     .First().Key;
            peqArray.Apply(peq =>
            {
               peq._ActiveSVI.SV.SetValue(null, bestActive);
            });
         }


         if ( peqArray.All(peq => peq._GainSVI.SV != null) )
         {
            var bestGain = peqArray.Select(peq => (float)peq._GainSVI.SV.Value)
                                     .GroupBy(v => v)
                                     .OrderByDescending(g => g.Count())
                                     .First().Key;
            peqArray.Apply(peq =>
            {
               peq._GainSVI.SV.SetValue(null, bestGain);
            });
         }

         if ( peqArray.All(peq => peq._FrequencySVI.SV != null) )
         {
            var bestFreq = peqArray.Select(peq => (float)peq._FrequencySVI.SV.Value)
                                     .GroupBy(v => v)
                                     .OrderByDescending(g => g.Count())
                                     .First().Key;
            peqArray.Apply(peq =>
            {
               peq._FrequencySVI.SV.SetValue(null, bestFreq);
            });
         }

         if ( peqArray.All(peq => peq._QSVI.SV != null) )
         {
            var bestQ = peqArray.Select(peq => (float)peq._QSVI.SV.Value)
                                     .GroupBy(v => v)
                                     .OrderByDescending(g => g.Count())
                                     .First().Key;
            peqArray.Apply(peq =>
            {
               peq._QSVI.SV.SetValue(null, bestQ);
            });
         }
         if ( peqArray.All(peq => peq._SlopeSVI.SV != null) )
         {
            var bestSlope = peqArray.Select(peq => (float)peq._SlopeSVI.SV.Value)
                                     .GroupBy(v => v)
                                     .OrderByDescending(g => g.Count())
                                     .First().Key;
            peqArray.Apply(peq =>
            {
               peq._SlopeSVI.SV.SetValue(null, bestSlope);
            });
         }

         if ( peqArray.All(peq => peq._FilterTypeSVI.SV != null) )
         {
            var bestFilterType = peqArray.Select(peq => (byte)peq._FilterTypeSVI.SV.Value)
                                     .GroupBy(v => v)
                                     .OrderByDescending(g => g.Count())
                                     .First().Key;
            peqArray.Apply(peq =>
            {
               peq._FilterTypeSVI.SV.SetValue(null, bestFilterType);
            });
         }
      }


   }


}
