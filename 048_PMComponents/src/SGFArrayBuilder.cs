using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using ControlPanels;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.Interfaces;
using PMComponents.SystemGroupFormat;
using PMComponents.SystemGroupFormat.Interfaces;
using PMComponents.SystemGroupFormat.SGFPMModels;
using PMComponents.SystemGroupFormat.SGFTreeviewItems;
using PMComponents.SystemGroupFormat.SGFUpdate;
using PMComponents.SystemGroupFormat.SGFWrappers;
using PMComponents.ViewModels;
using Caliburn.Micro;

namespace PMComponents
{
	/// <summary>
	/// Builds arrays on the venue surface from one imported speaker group (_sgfItem), or updates
	/// the arrays a previous drop built from the same group.
	/// </summary>
	internal class SGFArrayBuilder : AbstractArrayBuilder, IHandleSGFRefresh
	{
		#region Data Members

		private readonly ISGFItem _sgfItem;
		private readonly ISGFSelectionMediator _mediator;
		private readonly IDeleteContainer _deleteContainer;
		private readonly ISGFUpdateMessages _sgfUpdateMessages;
		private readonly IEventAggregator _events;

		/// <summary>
		/// Spacing between elements, read from the toolbox template media by
		/// InitializeCreationTemplate. Only the vector for the chosen creation template is set; the
		/// others keep whatever an earlier drop left in them.
		/// </summary>
		private Vector _suspendedRATOffset;
		private Vector _groundstackRATOffset;
		private Vector _rowDSWOffset;
		private Vector _columnDSWOffset;
		private Vector _distributedFillOffset;

		#endregion

		#region Construction

		public SGFArrayBuilder(ISGFItem sgfItem, ISGFSelectionMediator mediator, ISGFUpdateMessages sgfUpdateMessages, IDeleteContainer deleteContainer, IPMVenueViewModel venueViewModel, IEventAggregator events)
		{
			_sgfItem = sgfItem;
			_mediator = mediator;
			_sgfUpdateMessages = sgfUpdateMessages;
			_deleteContainer = deleteContainer;
			_events = events;
			VenueViewModel = venueViewModel;
		}

		#endregion

		#region Properties

		private SGFPMGroupModel Model { get { return _sgfItem.Model; } }

		#endregion

		#region IHandleSGFRefresh implementation

		/// <summary>
		/// Verify if the cloned SGF have array templates
		/// </summary>
		public bool CanRefresh(SGFSpeakerTemplate template)
		{
			// Only the result is needed; the collection and wrapper are built again when the
			// refresh runs.
			SGFUpdateCollection collection;
			ISGFWrapper wrapper;
			return CanUpdate(template, out collection, out wrapper);
		}

		/// <summary>
		/// Finds the UM SGF array types. Calls update array.
		/// </summary>
		/// <param name="raiseNotification">true publishes the configuration changed event.</param>
		public void HandleRefresh(SGFSpeakerTemplate template, ISGFUpdateOptions options, bool raiseNotification)
		{
			SGFUpdateCollection collection;
			ISGFWrapper wrapper;
			// If validation fails, a refresh does nothing: no message is shown and the selection
			// is not cleared.
			if (CanUpdate(template, out collection, out wrapper))
			{
				UpdateArrays(collection, wrapper, options, raiseNotification);
			}
		}

		#endregion

		#region Private Methods

		#region Handle Drop

		/// <summary>
		/// A group is matched to existing arrays by its identity, not by name, so dropping the same
		/// group twice updates its arrays instead of building a duplicate set.
		/// </summary>
		protected override void HandleDrop(Point position, List<ContainerPanelViewModel> viewModels)
		{
			SGFSpeakerTemplate template = CheckTemplate();
			if (template != null)
			{
				//An array with UM unique identifier already exists in the surface.
				//Update existing group.
				UpdateFlow(template);
			}
			else
			{
				//Create a new group.
				CreateFlow(position, viewModels);
			}
		}

		private SGFSpeakerTemplate CheckTemplate()
		{
			var template = GroupingToolboxViewModel.AllTemplates.FirstOrDefault(t =>
			{
				var templateWSGFIdentity = t as IHaveSGFIdentity;
				// Templates that carry no identity are skipped, so a template without an
				// identifier never matches the group.
				return templateWSGFIdentity != null && templateWSGFIdentity.SGFIdentifier != null && templateWSGFIdentity.SGFIdentifier.SGFIdentity == Model.Id;
			}) as SGFSpeakerTemplate;

			return template;
		}

		private void CreateFlow(Point position, List<ContainerPanelViewModel> viewModels)
		{
			// Null means no creation template fits the array type, or the user dismissed the
			// container choice; nothing is built then.
			SGFCreationTemplate? creationTemplate = EvaluateCreationTemplate();
			if (creationTemplate != null)
			{
				//initialize array properties that will be use to build the array surface. 
				ISGFWrapper wrapper = InitializeCreationTemplate(creationTemplate.Value);

				//create master template
				SGFSpeakerTemplate template = null;

				//Instaniate the array from the model.
				switch (creationTemplate)
				{
					case SGFCreationTemplate.RepeatingArray:
						template = CreateRepeatingArrays(position, viewModels);
						break;
					case SGFCreationTemplate.DistributedSubwooferArray:
						template = CreateDistributedSubwooferArrays(position, viewModels);
						break;
					case SGFCreationTemplate.DistributedFill:
						template = CreateDistributedFills(position, viewModels);
						break;
				}
				//This wrapper will attach the UM unique identifier on the view models.
				bool isSuccess = wrapper.AttachSGFIdentity(viewModels, Model);
				if (isSuccess)
				{
					// The casts give null for any view model that is not a speaker collection;
					// those nulls are passed on to the wrapper as they are.
					wrapper.BuildArrays(Surface, viewModels.Select(v => v as ISpeakerCollectionBaseViewModel), Model);
					//Create SGF tree view item which uses the same logic as SGF treeview once its selected. 
					AttachContainers(viewModels.Cast<ISGFViewModel>());

					//Publish the history event.
					_events.Publish(new SGFConfigurationChangedEvent(template), null);
				}
			}
		}

		/// <summary>
		/// Unlike a refresh, a drop always reports the outcome: either the user confirms first or
		/// the validation error is shown.
		/// </summary>
		private void UpdateFlow(SGFSpeakerTemplate template)
		{
			SGFUpdateCollection collection;
			ISGFWrapper wrapper;
			if (CanUpdate(template, out collection, out wrapper))
			{
				ISGFUpdateOptions options = _sgfUpdateMessages.ShowConfirmationMessage(true);
				UpdateArrays(collection, wrapper, options, true);
			}
			else
			{
				_sgfUpdateMessages.ShowErrorMessage(collection.ErrorMessage);
			}
		}

		#endregion //Handle Drop

		/// <summary>
		/// Updates array from UM deserialized model.
		/// </summary>
		private void UpdateArrays(SGFUpdateCollection collection, ISGFWrapper wrapper, ISGFUpdateOptions options, bool raiseNotification)
		{
			// Null options means the user declined the update. The arrays and hash stay as they
			// are, but the selection is still cleared below.
			if (options != null)
			{
				wrapper.UpdateArrays(Surface, _deleteContainer, collection, options);

				//Update UM hash.
				collection.Template.SetHash(_sgfItem.HashCode);

				//Publish the history event.
				if (raiseNotification)
				{
					_events.Publish(new SGFConfigurationChangedEvent(collection.Template), null);
				}
			}

			//Clear selection.
			foreach (IHandleSGFSelection viewModel in collection.Select(c => c.ViewModel as IHandleSGFSelection))
			{
				if (viewModel != null)
				{
					viewModel.IsSelected = false;
				}
			}
		}

		private ISGFWrapper CreateWrapper(SGFCreationTemplate creationTemplate)
		{
			// Both kinds of repeating container share the RAT wrapper; every other case,
			// distributed fill included, uses the DF wrapper.
			if (creationTemplate == SGFCreationTemplate.RepeatingArray || creationTemplate == SGFCreationTemplate.DistributedSubwooferArray)
				return new SGFRATWrapper();
			return new SGFDFWrapper();
		}

		private SGFCreationTemplate? EvaluateCreationTemplate()
		{
			SGFCreationTemplate? result = null;
			SpeakerContainers model = Model.ArrayType;
			if (model == SpeakerContainers.RowDistributedSubwoofer || model == SpeakerContainers.ColumnDistributedSubwoofer)
			{
				result = SGFCreationTemplate.DistributedSubwooferArray;
			}
			else if (model == SpeakerContainers.DistributedFill)
			{
				result = SGFCreationTemplate.DistributedFill;
			}
			else if (model == SpeakerContainers.RowArray || model == SpeakerContainers.ColumnArray)
			{
				// A row or column of up to 24 arrays can become distributed fills, but only when
				// every array is a single non-sub VTX A, VTX V or VRX speaker; any other case
				// stays a repeating array.
				if (Model.ArrayCount <= 24)
				{
					bool allOnes = Model.Arrays.All(a =>
					{
						bool isSingle = a.SpeakerCount == 1;
						if (isSingle)
						{
							SpeakerModel speaker = a.Speakers[0].Type;
							isSingle = !speaker.IsSub && (speaker.IsVTX_ASeries || speaker.IsVTX_VSeries || speaker.IsVRXSeries);
						}
						return isSingle;
					});

					if (allOnes)
					{
						// Lets the user choose between the original container type and distributed
						// fill, using the first array's speaker type. Null is taken as a cancelled
						// choice, and CreateFlow then builds nothing.
						SpeakerContainers? container = Surface.SGFContainerSelection(Model.Arrays[0].Speakers[0].Type.ToString(),
							model, SpeakerContainers.DistributedFill);
                        if (container == null)
                        {
                            return result;
                        }

						result = container == SpeakerContainers.DistributedFill ? SGFCreationTemplate.DistributedFill : SGFCreationTemplate.RepeatingArray;
					}
					else
					{
						result = SGFCreationTemplate.RepeatingArray;
					}
				}
				else
				{
					result = SGFCreationTemplate.RepeatingArray;
				}
			}

			return result;
		}

		private ISGFWrapper InitializeCreationTemplate(SGFCreationTemplate creationTemplate)
		{
			// Must run before the Create* methods, which read these offset fields.
			if (creationTemplate == SGFCreationTemplate.RepeatingArray)
			{
				//Determines the offset between the array elements from their position in the template media.
				//This offset is used on the array which has many elements inside (for examples in a line or vertical array with many elements)
				IPMLineArrayTemplateInfo lineArray = ArrayTemplateHelper.GetLineArrayItem(DroppedArrayType.LineArray);
				XElement suspendedRAT = GetFlownArrayElement(lineArray.TheTemplate);
				XElement groundstack = GetGroundStackElement(lineArray.TheTemplate);
				_suspendedRATOffset = FormVector(suspendedRAT);
				_groundstackRATOffset = FormVector(groundstack);
			}
			else if (creationTemplate == SGFCreationTemplate.DistributedSubwooferArray)
			{
				IPMLineArrayTemplateInfo dsArray = ArrayTemplateHelper.GetLineArrayItem(DroppedArrayType.DistributedSubwooferArray);
				XElement row = GetHorizontalArrayElement(dsArray.TheTemplate);
				XElement column = GetVerticalArrayElement(dsArray.TheTemplate);
				_rowDSWOffset = FormVector(row);
				_columnDSWOffset = FormVector(column);
			}
			else if (creationTemplate == SGFCreationTemplate.DistributedFill)
			{
				IPMLineArrayTemplateInfo templateInfo = ArrayTemplateHelper.GetLineArrayItem(DroppedArrayType.DistributedFill);
				_distributedFillOffset = FormVector(templateInfo.TheTemplate);
			}

			return CreateWrapper(creationTemplate);
		}

		private bool CanUpdate(SGFSpeakerTemplate template, out SGFUpdateCollection collection, out ISGFWrapper wrapper)
		{
			// Validation uses the creation template stored when the arrays were first built, not
			// the one the current group would produce, so the wrapper kind stays the same for
			// existing arrays.
			wrapper = CreateWrapper(template.CreationTemplate);
			collection = new SGFUpdateCollection(template, Model);
			wrapper.ValidateUpdateFlow(collection, VenueViewModel);
			return collection.IsSuccess;
		}

		private Vector FormVector(XElement element)
		{
			// The element must have VenueX and VenueY attributes. Conversion goes through float
			// and uses the invariant culture.
			return new Vector(Convert.ToSingle(element.Attribute("VenueX").Value, CultureInfo.InvariantCulture), Convert.ToSingle(element.Attribute("VenueY").Value, CultureInfo.InvariantCulture));
		}

		#region Create Arrays

		/// <summary>
		/// Creates a set of repeating arrays from UM deserialized model.
		/// </summary>
		private SGFSpeakerTemplate CreateRepeatingArrays(Point position, List<ContainerPanelViewModel> viewModels)
		{
			//check ups. 
			RepeatingArrayOrientation orientation = Model.ArrayType == SpeakerContainers.RowArray ? RepeatingArrayOrientation.Row : RepeatingArrayOrientation.Column;

			//get repeating array properties.
			IRepeatingArrayOptions options = new RepeatingArrayOptions(DroppedArrayType.LineArray, Model.ArrayCount, Model.Symmetry, orientation, true);
			// The count comes from the options, which may differ from Model.ArrayCount (for
			// example under symmetry). Speaker count is taken from the first array only, so every
			// repeating array gets the same length.
			int count = options.RepeatingArrayCount;
			ushort speakerCount = (ushort)Model.Arrays.First().SpeakerCount;
			Vector offset = options.IsSuspendedRAT ? _suspendedRATOffset : _groundstackRATOffset;
			IEnumerable<string> arrayNames = Model.Arrays.Select(a => a.Name);

			//Create SGF template header
			SGFSpeakerTemplate master = AddMasterTemplate(Model.Name, Model.Color, Model.Id, SGFCreationTemplate.RepeatingArray);

			//create the arrays.
			CreateRepeatingArrays(position, count, speakerCount, offset, options, arrayNames, master, viewModels);

			return master;
		}

		/// <summary>
		/// Creates a list of distributed subwoofer arrays from UM deserialized model.
		/// </summary>
		private SGFSpeakerTemplate CreateDistributedSubwooferArrays(Point position, List<ContainerPanelViewModel> viewModels)
		{
			//Create SGF template header
			SGFSpeakerTemplate master = AddMasterTemplate(Model.Name, Model.Color, Model.Id, SGFCreationTemplate.DistributedSubwooferArray);

			// A column arrangement steps its arrays by the column offset, a row arrangement by the
			// row offset. Each array's DSWOrientation must have a value or .Value throws.
			bool isColumn = Model.ArrayType == SpeakerContainers.ColumnDistributedSubwoofer;
			var offset = isColumn ? _columnDSWOffset : _rowDSWOffset;
			var hasMixedOrientation = Model.HasMixedOrientation;

			List<DistributedSubwooferDetail> dsDetails = new List<DistributedSubwooferDetail>();
			foreach (SGFPMArrayModel a in Model.Arrays)
			{
				IRepeatingArrayOptions options = new RepeatingArrayOptions(
					DroppedArrayType.DistributedSubwooferArray,
					Model.ArrayCount,
					Model.Symmetry,
					isColumn ? RepeatingArrayOrientation.Column : RepeatingArrayOrientation.Row,
					Model.LinkHardwareConfiguration,
					a.DSWOrientation.Value,
					hasMixedOrientation);

				ushort totalCount = (ushort)a.SpeakerCount;
				string arrayName = a.Name;
				dsDetails.Add(new DistributedSubwooferDetail(arrayName, totalCount, options));
			}

			CreateDistributedSubwooferArrays(
			position,
			master,
			offset,
			dsDetails,
			viewModels);

			return master;
		}

		/// <summary>
		/// Creates a set of distributed fill arrays with 1 speaker per array from UM deserialized model.
		/// </summary>
		private SGFSpeakerTemplate CreateDistributedFills(Point position, List<ContainerPanelViewModel> viewModels)
		{
			//check ups. 
			ushort speakerCount = 1;
			Vector offset = _distributedFillOffset;
			int count = 1;

			IEnumerable<string> arrayNames = new List<string> { Model.Name };

			//Create SGF template header
			SGFSpeakerTemplate master = AddMasterTemplate(Model.Name, Model.Color, Model.Id, SGFCreationTemplate.DistributedFill);

			//create the arrays.
			CreateDistributedFills(position, count, speakerCount, offset, arrayNames, master, viewModels);
			return master;
		}

		/// <summary>
		/// Adds title to SGF tree view items.
		/// </summary>
		private SGFSpeakerTemplate AddMasterTemplate(string groupName, string color, Guid sgfIdentity, SGFCreationTemplate template)
		{
			var templateItem = new SGFSpeakerTemplateItems(sgfIdentity, template, _sgfItem.HashCode);
			return GroupingToolboxViewModel.AddMasterTemplate(groupName, color, templateItem) as SGFSpeakerTemplate;
		}

		#endregion //Create Arrays

		/// <summary>
		/// Refreshes treeview UM element selection per interconnection.
		/// </summary>
		public void AttachContainers(IEnumerable<IVenueElementKey> arrays)
		{
			if (arrays != null)
			{
				List<ISGFViewModel> viewModels = new List<ISGFViewModel>();
				foreach (IVenueElementKey id in arrays)
				{
					var viewModel = VenueViewModel.Find(id) as ISGFViewModel;
					if (viewModel != null)
					{
						viewModels.Add(viewModel);
					}
				}

				AttachContainers(viewModels);
			}
		}

		private void AttachContainers(IEnumerable<ISGFViewModel> viewModels)
		{
			if (viewModels != null && viewModels.Any())
			{
				IHandleSGFSelection[] changedItems = viewModels.Cast<IHandleSGFSelection>().ToArray();
				IHandleSGFSelection treeviewItem = _sgfItem.TreeviewItem;
				// Selecting the group's tree item selects all its arrays. Each array is then
				// linked both ways to its tree item, and each detail row is linked one way, to the
				// array only.
				_mediator.Register(treeviewItem, changedItems);

				foreach (SGFArrayTreeviewItem treeviewArrayItem in _sgfItem.TreeviewItem.Arrays)
				{
					ISGFViewModel matchingViewModel = viewModels.FirstOrDefault(a => a.SGFIdentifier.SGFIdentity == treeviewArrayItem.ArrayId);
					if (matchingViewModel != null)
					{
						IHandleSGFSelection tvArray = treeviewArrayItem;
						IHandleSGFSelection vmArray = matchingViewModel;

						_mediator.Register(tvArray, vmArray);
						_mediator.Register(vmArray, tvArray);
						foreach (SGFArrayDetailTreeviewItem treeviewElement in treeviewArrayItem.Details)
						{
							_mediator.Register(treeviewElement, vmArray);
						}
					}
				}

				// The tree starts with nothing selected after the links are made.
				_sgfItem.TreeviewItem.UnSelectAll();
			}
		}

		#endregion
	}
}
