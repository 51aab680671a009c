/*
 * Matches arrays imported from a system group file (SGF) to the speaker array view models of a
 * template, then builds or updates those arrays from the imported data. ValidateUpdateFlow pairs
 * each imported array with a view model through its SGF identity and queues the pairs in an
 * SGFUpdateCollection. UpdateArrays then applies group-level changes before pushing per-array
 * settings. BuildArrays and UpdateArrays both set the inherited Config and Array members for one
 * array at a time and then run a fixed chain of Set steps that read that shared state. The steps
 * must therefore run only after both members point at the same array.
 */
using ControlPanels;
using EventLog;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMComponents.Interfaces;
using PMComponents.SystemGroupFormat.CommonEnums;
using PMComponents.SystemGroupFormat.SGFPMModels;
using PMComponents.SystemGroupFormat.SGFUpdate;
using PMComponents.ViewModels;
using Storage.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Utilities.ViewModels;

namespace PMComponents.SystemGroupFormat.SGFWrappers
{
  internal class SGFRATWrapper : SGFWrapper, ISGFWrapper
  {
    /// <summary>
    /// Returns every template array paired with the imported array whose Id equals its SGF
    /// identity, or an empty list on any failure. The keys come from the array children of every
    /// template whose ParentGuid is this template's GuidId. A count different from model.ArrayCount
    /// sets QuantiyOfArray without looking at any key. One key that does not resolve to a usable
    /// speaker collection clears all pairs found so far and sets ErrorMessage.Array. Callers
    /// therefore get either a complete pairing or none.
    /// </summary>
    private IEnumerable<Tuple<SGFPMArrayModel, SpeakerCollectionBaseViewModel>> ValidateArrays(IPMVenueViewModel venueViewModel, SGFPMGroupModel model, SpeakerTemplate template, out SGFWrapper.ErrorMessage message)
    {
      message = SGFWrapper.ErrorMessage.None;
      List<Tuple<SGFPMArrayModel, SpeakerCollectionBaseViewModel>> result = new List<Tuple<SGFPMArrayModel, SpeakerCollectionBaseViewModel>>();
      List<IVenueElementKey> arrayKeys = Enumerable.ToList<IVenueElementKey>(Enumerable.SelectMany<SpeakerTemplate, IVenueElementKey>(Enumerable.Where<SpeakerTemplate>(GroupingToolboxViewModel.AllTemplates, t => t.ParentGuid == template.GuidId), t => t.ArrayChildrenKeys));
      if (arrayKeys == null || arrayKeys.Count != model.ArrayCount)
      {
        message = SGFWrapper.ErrorMessage.QuantiyOfArray;
      }
      else
      {
        foreach (IVenueElementKey key in arrayKeys)
        {
          Tuple<SGFPMArrayModel, SpeakerCollectionBaseViewModel> pair = null;
          // A key passes only if it resolves to a speaker collection with a circuit grid, a device
          // list and an SGF identifier, and an imported array shares that identifier.
          if (venueViewModel.Find(key) is ContainerPanelViewModel containerPanel)
          {
            if (containerPanel is SpeakerCollectionBaseViewModel speakerCollection && speakerCollection.CircuitGridModel != null && speakerCollection.CircuitGridModel.AllVenueDevices != null && containerPanel is IHaveSGFIdentity identity && identity.SGFIdentifier != null)
            {
              SGFPMArrayModel sgfpmArrayModel = Enumerable.FirstOrDefault<SGFPMArrayModel>(model.Arrays, a => a.Id == identity.SGFIdentifier.SGFIdentity);
              if (sgfpmArrayModel != null)
                pair = new Tuple<SGFPMArrayModel, SpeakerCollectionBaseViewModel>(sgfpmArrayModel, speakerCollection);
            }
          }
          if (pair == null)
          {
            result.Clear();
            message = SGFWrapper.ErrorMessage.Array;
            break;
          }
          result.Add(pair);
        }
      }
      return result;
    }

    /// <summary>
    /// Queues each array of the template with the imported array that carries its identity; an
    /// array whose box count differs from the imported one adds or removes boxes. The error
    /// message entry is always appended, ErrorMessage.None included.
    /// </summary>
    public void ValidateUpdateFlow(SGFUpdateCollection collection, IPMVenueViewModel venueViewModel)
    {
      SGFWrapper.ErrorMessage errorMessage = SGFWrapper.ErrorMessage.None;
      try
      {
        // ValidateArrays returns a List, so the out message is already set when the loop starts.
        // An exception raised while queuing replaces that message with Data.
        foreach (Tuple<SGFPMArrayModel, SpeakerCollectionBaseViewModel> pair in ValidateArrays(venueViewModel, collection.Model, collection.Template, out errorMessage))
        {
          // The flag is true when the live device count and the imported box count differ; for
          // example, 8 devices against 10 imported speakers gives true.
          bool added = pair.Item2.CircuitGridModel.AllVenueDevices.Count() != pair.Item1.Speakers.Count;
          collection.Add(pair.Item1, pair.Item2, added, false);
        }
      }
      catch
      {
        errorMessage = SGFWrapper.ErrorMessage.Data;
      }
      finally
      {
        collection.Add(_errorMessages[errorMessage]);
      }
    }

    /// <summary>
    /// Pairs view models with imported arrays by position: viewModels[i] receives Arrays[i].Id.
    /// When the counts differ, nothing is set and false is returned. A view model whose Model is
    /// not ISupportSGF is skipped without affecting the result.
    /// </summary>
    public bool AttachSGFIdentity(List<ContainerPanelViewModel> viewModels, SGFPMGroupModel sgfModel)
    {
      bool countsMatch = viewModels.Count == sgfModel.ArrayCount;
      if (countsMatch)
      {
        for (int index = 0; index < viewModels.Count; ++index)
          (viewModels[index].Model as ISupportSGF)?.SetSGFIdentity(sgfModel.Arrays[index].Id);
      }
      return countsMatch;
    }

    /// <summary>
    /// Builds each identified view model from its imported array. An exception is asserted and
    /// logged, and the view models after it are not processed.
    /// </summary>
    public void BuildArrays(
      IPMVenueViewModel surface,
      IEnumerable<ISpeakerCollectionBaseViewModel> viewModels,
      SGFPMGroupModel sgfModel)
    {
      try
      {
        List<ISpeakerCollectionBaseViewModel> collectionBaseViewModelList = new List<ISpeakerCollectionBaseViewModel>();
        foreach (ISpeakerCollectionBaseViewModel viewModel in viewModels)
        {
          if (viewModel is IHaveSGFIdentity identity && identity.SGFIdentifier != null)
          {
            // Column 0's helper becomes the shared Config that all the following Set steps write
            // to.
            this.Config = viewModel.GetLacColumnHelper(0);
            this.Array = Enumerable.FirstOrDefault<SGFPMArrayModel>(sgfModel.Arrays, a => a.Id == identity.SGFIdentifier.SGFIdentity);
            if (this.Config != null && this.Array != null)
            {
              // Devices are added once per linked group. After a view model is built, its linked
              // view models are recorded, so when they come up later they skip device addition but
              // still receive the settings below.
              if (!collectionBaseViewModelList.Contains(viewModel))
              {
                this.AddDevicesToArray(surface, viewModel.Location, true, viewModel.CircuitGridModel.RepeatingArrayOptions);
                collectionBaseViewModelList.AddRange(Enumerable.Select<ICircuitableContainerViewModel, ISpeakerCollectionBaseViewModel>(viewModel.GetLinkedViewModels(false), v => v as ISpeakerCollectionBaseViewModel));
              }
              this.SetSubwooferMode();
              this.SetV20Mode();
              this.SetCircuitMode();
              this.SetCrossoversAndThrow(null);
              this.SetSubwooferOrientation(surface);
              this.SetCircuitInfo();
              this.SetFilterDelayAndGain(null);
              this.PushSettingsToArray();
              this.StoreOriginalDataInArray();
              this.UpdateDirtyOnStore();
            }
          }
        }
      }
      catch (Exception ex)
      {
        TelnetLog.Assert(false, ex.ToString());
        TeltaNexLog.Log((ushort) 0, logType.Alert, logCategory.Diagnostics, logPriority.High, DateTime.Now, "BuildArrays", ex.ToString());
      }
    }

    public void UpdateArrays(
      IPMVenueViewModel surface,
      IDeleteContainer deleteContainer,
      SGFUpdateCollection collection,
      ISGFUpdateOptions options)
    {
      // Group-level steps run before the per-array loop. Names, stored data, repeating-array
      // options and the array layout are settled first, so each item's Config reflects them when
      // its settings are applied.
      try
      {
        this.UpdateGroupName(collection);
        this.StoreData(collection);
        this.ReconfigureRepeatingArrayOptions(collection);
        this.ReconfigureArray(surface, collection, deleteContainer);
        // Differs from BuildArrays by passing the update options to the crossover and filter steps
        // and by restoring circuit associations after updating the circuit info.
        foreach (SGFUpdateItem sgfUpdateItem in collection)
        {
          this.Config = sgfUpdateItem.Config;
          this.Array = sgfUpdateItem.Model;
          this.UpdateArrayName(sgfUpdateItem);
          this.SetSubwooferMode();
          this.SetV20Mode();
          this.SetCircuitMode();
          this.SetCrossoversAndThrow(options);
          this.SetSubwooferOrientation(surface);
          this.UpdateCircuitInfo();
          this.RestoreCircuitAssociations(sgfUpdateItem);
          this.SetFilterDelayAndGain(options);
          this.PushSettingsToArray();
          this.StoreOriginalDataInArray();
          this.UpdateDirtyOnStore();
        }
        this.RefreshCircuits(collection);
      }
      catch (Exception ex)
      {
        TelnetLog.Assert(false, ex.ToString());
        TeltaNexLog.Log((ushort) 0, logType.Alert, logCategory.Diagnostics, logPriority.High, DateTime.Now, "UpdateArrays", ex.ToString());
      }
    }

    /// <summary>
    /// Copies the imported group name onto the template only when the two names differ.
    /// </summary>
    private void UpdateGroupName(SGFUpdateCollection collection)
    {
      if (collection.Template.Name == collection.Model.Name)
        return;
      collection.Template.Name = collection.Model.Name;
    }

    private void ReconfigureRepeatingArrayOptions(SGFUpdateCollection collection)
    {
      // This query is deferred and runs again for the Any checks, the loop and each
      // InitializeAssociatedArrays call.
      IEnumerable<PMRATArrayModel> source = Enumerable.Select<SGFUpdateItem, PMRATArrayModel>(collection, i => i.ViewModel.CircuitGridModel as PMRATArrayModel);
      SGFPMGroupModel model = collection.Model;
      // Both flags are computed before any array is changed. One mismatching array is enough to
      // rewrite that option on every array.
      bool symmetryChanged = Enumerable.Any<PMRATArrayModel>(source, m => m.RepeatingArrayOptions.Symmetry != model.Symmetry);
      bool linkChanged = Enumerable.Any<PMRATArrayModel>(source, m => m.RepeatingArrayOptions.LinkHardwareConfiguration != model.LinkHardwareConfiguration);
      bool hasMixedOrientation = model.HasMixedOrientation;
      foreach (PMRATArrayModel pmratArrayModel in source)
      {
        IRepeatingArrayOptions repeatingArrayOptions = pmratArrayModel.RepeatingArrayOptions;
        if (linkChanged)
          repeatingArrayOptions.LinkHardwareConfiguration = model.LinkHardwareConfiguration;
        if (repeatingArrayOptions.IsMixedOrientation != hasMixedOrientation)
          repeatingArrayOptions.IsMixedOrientation = hasMixedOrientation;
        if (symmetryChanged)
        {
          repeatingArrayOptions.Symmetry = model.Symmetry;
          pmratArrayModel.InitializeAssociatedArrays(source);
        }
      }
      // Symmetry is applied only when it changed and the new value is Symmetric; a change to any
      // other symmetry only reinitializes the associated arrays.
      if (!symmetryChanged || model.Symmetry != RATSymmetry.Symmetric)
        return;
      this.ApplySymmetry();
    }

    /// <summary>
    /// Every item with a circuit grid is refreshed. Before that, items whose orientation changed
    /// have the imported DSW orientation written to both the repeating-array options and the RAT
    /// view model.
    /// </summary>
    protected override void RefreshCircuits(SGFUpdateCollection collection)
    {
      foreach (SGFUpdateItem sgfUpdateItem in collection)
      {
        CircuitableGriddedNodeCollection circuitGridModel = sgfUpdateItem.ViewModel.CircuitGridModel;
        if (circuitGridModel != null)
        {
          if (sgfUpdateItem.OrientationChanged)
          {
            SGFPMArrayModel model = sgfUpdateItem.Model;
            if (sgfUpdateItem.ViewModel is IPMSpeakerRATArrayViewModel viewModel)
            {
              DistributedSubwooferOrientation? orientation = model.DSWOrientation;
              circuitGridModel.RepeatingArrayOptions.DistributedSubwooferOrientation = orientation.Value;
              viewModel.SetDistributedSubwooferOrientation(orientation.Value);
            }
          }
          circuitGridModel.RefreshCircuit();
        }
      }
    }

    /// <summary>
    /// Renames through the circuit grid model only when the view model's current name differs from
    /// the imported one.
    /// </summary>
    private void UpdateArrayName(SGFUpdateItem item)
    {
      if (((VenueItemViewModel<INodeCollection>) item.ViewModel).Name == item.Model.Name)
        return;
      item.ViewModel.CircuitGridModel.UpdateArrayName(item.Model.Name);
    }

    /// <summary>
    /// Run-length encodes consecutive speaker types as (type name, count) pairs. For example, types
    /// A, A, B, A give (A,2), (B,1), (A,1). For a combo array that is not suspended the order is
    /// reversed, giving (A,1), (B,1), (A,2).
    /// </summary>
    protected override IEnumerable<KeyValuePair<string, int>> GetSpeakerCombinationToAdd(
      IRepeatingArrayOptions repeatingArrayOptions = null)
    {
      int lastIndex = -1;
      List<KeyValuePair<string, int>> collection = new List<KeyValuePair<string, int>>();
      foreach (SGFPMSpeakerModel speaker in this.Speakers)
      {
        string speakerType = speaker.Type.ToString();
        if (lastIndex == -1 || collection[lastIndex].Key != speakerType)
        {
          collection.Add(new KeyValuePair<string, int>(speakerType, 1));
          ++lastIndex;
        }
        else
        {
          KeyValuePair<string, int> keyValuePair = collection[lastIndex];
          collection[lastIndex] = new KeyValuePair<string, int>(keyValuePair.Key, keyValuePair.Value + 1);
        }
      }
      this.EvaluateSpeakerCollection<KeyValuePair<string, int>>(repeatingArrayOptions, collection);
      return collection;
    }

    /// <summary>
    /// Leaves the subwoofer mode unchanged when there is no subwoofer or its amplification mode is
    /// neither Discrete nor Parallel.
    /// </summary>
    private void SetSubwooferMode()
    {
      if (this.Subwoofer == null)
        return;
      switch (this.Subwoofer.AmplificationMode)
      {
        case CommonEnums.AmplificationMode.Discrete:
          this.Config.SubwooferMode = SubwooferModes.Discrete;
          break;
        case CommonEnums.AmplificationMode.Parallel:
          this.Config.SubwooferMode = SubwooferModes.Parallel;
          break;
      }
    }

    /// <summary>
    /// The top box mode is set to NoCircuit when the subwoofer is not single-circuit and all
    /// speakers are subs. If a top speaker exists, its own circuit mode is assigned afterwards and
    /// overrides that.
    /// </summary>
    protected override void SetCircuitMode()
    {
      if (this.Subwoofer != null)
      {
        this.Config.SubWooferCircuitMode = this.Subwoofer.CircuitMode;
        if (this.Subwoofer.CircuitMode != BasicCircuitModes.SingleCircuit && Enumerable.All<SGFPMSpeakerModel>(this.Speakers, s => s.Type.IsSub))
          this.Config.TopBoxCircuitMode = BasicCircuitModes.NoCircuit;
      }
      if (this.Speaker == null)
        return;
      this.Config.TopBoxCircuitMode = this.Speaker.CircuitMode;
    }

    /// <summary>
    /// In ping-pong mode at front of house the speaker order is mirrored onto rows. With 4
    /// speakers, speaker 0 goes to row 3 and speaker 3 to row 0. In all other cases, speaker i goes
    /// to row i.
    /// </summary>
    private void SetSubwooferOrientation(IPMVenueViewModel surface)
    {
      if (this.Array.DSWOrientation == DistributedSubwooferOrientation.Ping_Pong && this.Config.AssociatedRackOrientation == HouseOrientation.FrontOfHouse)
      {
        for (int index = this.Speakers.Count - 1; index >= 0; --index)
        {
          int mirroredIndex = this.Speakers.Count - index - 1;
          SGFPMSpeakerModel speaker = this.Speakers[mirroredIndex];
          this.SetSubwooferOrientation(surface, speaker, index);
        }
        return;
      }
      for (int index = 0; index < this.Speakers.Count; ++index)
      {
        SGFPMSpeakerModel speaker = this.Speakers[index];
        this.SetSubwooferOrientation(surface, speaker, index);
      }
    }

    /// <summary>
    /// Only subs are touched. The device at column 0, row index is switched only if it exists and
    /// its rear-firing state differs from the imported one.
    /// </summary>
    private void SetSubwooferOrientation(
      IPMVenueViewModel surface,
      SGFPMSpeakerModel speaker,
      int index)
    {
      if (!speaker.Type.IsSub)
        return;
      Point position = new Point(0, index);
      if (!(surface.FindDevice(this.Config.GetDeviceAtPosition(position).Key) is IPMDeviceBaseViewModel deviceBaseViewModel) || speaker.IsRear == deviceBaseViewModel.IsRearFiring)
        return;
      // The rack orientation is set to None while IsRearFiring changes and is then restored, so
      // the config reports None during that assignment.
      HouseOrientation rackOrientation = this.Config.AssociatedRackOrientation;
      this.Config.AssociatedRackOrientation = HouseOrientation.None;
      deviceBaseViewModel.IsRearFiring = speaker.IsRear;
      this.Config.AssociatedRackOrientation = rackOrientation;
    }

    /// <summary>
    /// Groups speakers by CircuitId, keeping the type of the first speaker seen in each circuit and
    /// the 1-based positions of all its speakers. The flag is true only when some circuit holds
    /// more than one speaker and some sub is rear-firing. For example, circuit ids 1, 1, 2 with
    /// speaker 3 a rear sub give [1,2], [3] and true.
    /// </summary>
    protected override SGFWrapper.CircuitInfoCollection GetCircuitInfo()
    {
      Dictionary<int, Tuple<SpeakerModel, List<int>>> source = new Dictionary<int, Tuple<SpeakerModel, List<int>>>();
      bool hasSharedCircuit = false;
      bool hasRearSub = false;
      for (int index = 0; index < this.Speakers.Count; ++index)
      {
        SGFPMSpeakerModel speaker = this.Speakers[index];
        if (!source.ContainsKey(speaker.CircuitId))
          source.Add(speaker.CircuitId, new Tuple<SpeakerModel, List<int>>(speaker.Type, new List<int>()));
        source[speaker.CircuitId].Item2.Add(index + 1);
        hasSharedCircuit = hasSharedCircuit || source[speaker.CircuitId].Item2.Count > 1;
        hasRearSub = hasRearSub || speaker.Type.IsSub && speaker.IsRear;
      }
      return new SGFWrapper.CircuitInfoCollection(Enumerable.ToList<Tuple<SpeakerModel, List<int>>>(Enumerable.Select<KeyValuePair<int, Tuple<SpeakerModel, List<int>>>, Tuple<SpeakerModel, List<int>>>(source, c => c.Value)), hasSharedCircuit & hasRearSub);
    }

    protected override void SetFilterDelayAndGain(
      bool setFilters,
      bool setGain,
      bool setDelay,
      bool setMasterDelay,
      bool setMasterGain)
    {
      List<ICircuit> circuits = this.Config.GetCircuits();
      // Uses the same ping-pong front-of-house mirroring as SetSubwooferOrientation, so circuits
      // and speakers stay aligned.
      bool reverseOrder = this.Array.DSWOrientation == DistributedSubwooferOrientation.Ping_Pong && this.Config.AssociatedRackOrientation == HouseOrientation.FrontOfHouse;
      // Stops at the first null circuit or at the first circuit id that no speaker carries. Later
      // circuits are left unchanged.
      for (int index = 0; index < circuits.Count && circuits[index] != null; ++index)
      {
        // With 4 circuits in reverse order, circuit 0 takes the speaker with CircuitId 4;
        // otherwise circuit 0 takes CircuitId 1.
        int circuitId = reverseOrder ? circuits.Count - index : index + 1;
        SGFPMSpeakerModel speaker = Enumerable.FirstOrDefault<SGFPMSpeakerModel>(this.Speakers, s => s.CircuitId == circuitId);
        if (speaker == null)
          break;
        ICircuit circuit = circuits[index];
        List<FilterDataSet> filters = setFilters ? this.GetFilters(speaker.CircuitId) : null;
        TELTANEX.VALRIBEX.Storage.Model model = speaker.Type.Model;
        // A value left null by a cleared flag is passed to AddImportFilterData as null.
        double? gain = setGain ? new double?(speaker.Gain) : new double?();
        double? delay = setDelay ? new double?(SGFWrapper.ConvertDelay(speaker.Delay)) : new double?();
        this.AddImportFilterData(circuit, filters, model, gain, delay, speaker.IsRear);
      }
      if (setMasterDelay)
        this.Config.LACHelper.SetMasterDelay(SGFWrapper.ConvertDelay(this.Array.Delay));
      if (!setMasterGain)
        return;
      this.Config.LACHelper.SetMasterGain(this.Array.Gain);
    }

    /// <summary>
    /// For a circuit with imported filters, returns five sets in a fixed order: array size
    /// compensation, user filters 0 and 1, atmospheric absorption compensation, then throw distance
    /// compensation. Circuits without imported filters get DefaultFilters.
    /// </summary>
    private List<FilterDataSet> GetFilters(int circuitId) => this.Array.Filters.CircuitFilters.ContainsKey(circuitId) ? new List<FilterDataSet>() { this.Array.Filters.ArraySizeCompensation, this.Array.Filters.CircuitFilters[circuitId].UserFilters[0], this.Array.Filters.CircuitFilters[circuitId].UserFilters[1], this.Array.Filters.AtomosphericAbsorptionCompensation, this.Array.Filters.CircuitFilters[circuitId].ThrowDistanceCompensation } : this.DefaultFilters;

    /// <summary>
    /// Reverses the list in place only for a combo dropped array that is not suspended. Null
    /// options leave it unchanged.
    /// </summary>
    private void EvaluateSpeakerCollection<T>(IRepeatingArrayOptions options, List<T> collection)
    {
      if (options == null || options.ArrayType != DroppedArrayType.Combo || options.IsSuspendedRAT)
        return;
      collection.Reverse();
    }
  }
}
