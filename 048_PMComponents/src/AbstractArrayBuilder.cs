/*
 * Places speaker arrays on a venue surface when a template is dropped. DropAt captures the surface
 * and calls the subclass's HandleDrop, which builds arrays through the repeating, distributed-fill
 * or distributed-subwoofer helpers; DropAt then shifts the whole group into the venue bounds,
 * zooms to fit and marks the document dirty. Each helper creates one array per slot through
 * CreateSingleArrayTemplate, which adds a stack to the root node collection and appends the
 * matching view model to a shared list. The helper then registers grouping templates under a
 * master template, one per array or one per mirrored pair of fills. Arrays step from the drop
 * point by a fixed offset vector, and distributed layouts take left, center or right house
 * orientations from each array's index.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using Caliburn.Micro;
using ControlPanels;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.PMComponents;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.ViewModels;
using Utilities.ViewModels;

namespace PMComponents
{
	/// <summary>
	/// Subclasses supply HandleDrop; every other member is a building block it can call while
	/// DropAt has VenueViewModel set.
	/// </summary>
	public abstract class AbstractArrayBuilder : IDropAt<ContainerPanelViewModel>
	{
		/// <summary>
		/// Extra width added to each array's footprint in GetPaddedRectForArrayTemplate, leaving
		/// room for its icon.
		/// </summary>
		public static readonly int MaxIconWidth = 700;

		/// <summary>
		/// Height kept under each array for its icon caption; with the padding on both axes, each
		/// item grows by 709 across and 60 down when measured.
		/// </summary>
		private const int IconTextHeight = 51;
		private const int ItemPadding = 9;

		/// <summary>
		/// DropAt passes an empty list; the Create helpers append each new view model to it, so
		/// DropAt can reposition them afterwards.
		/// </summary>
		protected abstract void HandleDrop(Point position, List<ContainerPanelViewModel> viewModels);

		/// <summary>
		/// One distributed-subwoofer array to build: its display name, its column height in slots,
		/// and the options that choose row or column form.
		/// </summary>
		protected class DistributedSubwooferDetail
		{
			public IRepeatingArrayOptions Options { get; private set; }
			public UInt16 Slots { get; private set; }
			public string Name { get; private set; }

			public DistributedSubwooferDetail(string name, UInt16 slots, IRepeatingArrayOptions options)
			{
				Name = name;
				Slots = slots;
				Options = options;
			}
		}

		/// <summary>
		/// Set at the start of each DropAt and read by the helpers, so the helpers only work during
		/// a drop on an IPMVenueViewModel surface.
		/// </summary>
		protected IPMVenueViewModel VenueViewModel { get; set; }
		protected IPMVenueViewModel Surface { get { return VenueViewModel; } }

		public void DropAt(Point point, ISurface surface) {
			VenueViewModel = surface as IPMVenueViewModel;
			// If the surface is not a venue view model, the drop is ignored: nothing is created
			// and nothing is marked dirty.
			if (VenueViewModel == null) return;

			List<ContainerPanelViewModel> viewModels = new List<ContainerPanelViewModel>();

			HandleDrop(point, viewModels);
			// Runs after HandleDrop so the group is measured as a whole and moved by a single
			// offset, which keeps the arrays in the same places relative to each other.
			SetLocationForArrayTemplate(viewModels);
			Surface.ZoomToFit();

			Foundation.Caretaker.Instance.SetIsDirtyManually(ManualSetDirtyReason.AddArray);

		}

		/// <summary>
		/// repeatingArrayOptions must be non-null, because ConvertToSpeakerType reads its
		/// orientation for repeating arrays.
		/// </summary>
		protected void CreateRepeatingArrays(Point location, int templateCount, ushort slots, Vector offset, IRepeatingArrayOptions repeatingArrayOptions, IEnumerable<string> arrayNames, SpeakerTemplate masterTemplate, List<ContainerPanelViewModel> viewModels, int start = 0) {

			SpeakerContainers speakerType = ConvertToSpeakerType(DroppedArrayType.RepeatingArray, repeatingArrayOptions);
			PMRATArrayModel[] arrayModels = CreateArrayTemplates<PMRATArrayModel>(location, templateCount, slots, offset, DroppedArrayType.RepeatingArray, speakerType, arrayNames, masterTemplate, viewModels, start);

			for (int i = 0; i < arrayModels.Count(); ++i) {
				var arrayModel = arrayModels[i];
				var template = GroupingToolboxViewModel.AddTemplate(arrayModel.DisplayName, masterTemplate.GuidId);

				// Pairs model i with list entry i, which holds when the list had no earlier
				// entries and every array was created.
				var viewModel = viewModels[i];
				TelnetLog.Assert(viewModel != null);
				template.ArrayChildrenKeys.Add(viewModel.Key);

				arrayModel.GroupColor = masterTemplate.Color;
				// Each array receives the whole set, so every array is linked with all of its
				// siblings.
				arrayModel.AddAssociatedArrays(arrayModels, repeatingArrayOptions);
			}
		}

		/// <summary>
		/// Groups the fills in mirrored pairs, working from the outermost pair inward, with one
		/// grouping template per pair and the two arrays of each pair aliased to each other.
		/// </summary>
		protected void CreateDistributedFills(Point location, int templateCount, ushort slots, Vector offset, IEnumerable<string> arrayNames, SpeakerTemplate masterTemplate, List<ContainerPanelViewModel> viewModels) {

			SpeakerContainers speakerType = ConvertToSpeakerType(DroppedArrayType.DistributedFill, null);
			CircuitableGriddedNodeCollection[] arrayModels = CreateArrayTemplates<CircuitableGriddedNodeCollection>(location, templateCount, slots, offset, DroppedArrayType.DistributedFill, speakerType, arrayNames, masterTemplate, viewModels);

			// Example: 5 fills give center 3, pairing index 0 with 4, 1 with 3, and leaving 2
			// alone; 4 fills give center 2, pairing 0 with 3, then 1 with 2.
			int center = (templateCount + 1) / 2;

			for (int i = 0; i < center; ++i) {
				int mNum = templateCount - (i + 1);

				CircuitableGriddedNodeCollection leftArrayModel = arrayModels[i];
				CircuitableGriddedNodeCollection rightArrayModel = arrayModels[mNum];

				string displayName;
				// Only an odd count reaches i == mNum, the middle fill, which keeps its own name;
				// each pair is named "left + right".
				if (i == mNum)
				{
					displayName = leftArrayModel.DisplayName;
				}
				else
				{
					string leftName = leftArrayModel.DisplayName;
					string rightName = rightArrayModel.DisplayName;
					displayName = string.Format("{0} + {1}", leftName, rightName);
				}

				SpeakerTemplate template = GroupingToolboxViewModel.AddTemplate(displayName, masterTemplate.GuidId);

				var leftViewModel = viewModels[i];
				TelnetLog.Assert(leftViewModel != null);
				template.ArrayChildrenKeys.Add(leftViewModel.Key);

				if (i != mNum) { //no need to check middle template.
					var rightViewModel = viewModels[mNum];
					TelnetLog.Assert(rightViewModel != null);
					template.ArrayChildrenKeys.Add(rightViewModel.Key);

					// Aliasing is recorded on both arrays, as the object and as its key, so each
					// array of a pair can find the other.
					leftArrayModel.AddAliasedArray(rightArrayModel);
					leftArrayModel.AliasedArrayKeys.Add(rightArrayModel.Key);

					rightArrayModel.AddAliasedArray(leftArrayModel);
					rightArrayModel.AliasedArrayKeys.Add(leftArrayModel.Key);
				}
			}

			foreach (var arrayModel in arrayModels) {
				arrayModel.GroupColor = masterTemplate.Color;
			}
		}

		/// <summary>
		/// When templatesInsertAt has entries, grouping template i is inserted at
		/// templatesInsertAt[i] rather than appended, so the list then needs an entry for every
		/// detail.
		/// </summary>
		protected void CreateDistributedSubwooferArrays(Point location, SpeakerTemplate masterTemplate, Vector offset, List<DistributedSubwooferDetail> dswDetails,
			List<ContainerPanelViewModel> viewModels,
			int start = 0,
			List<int> templatesInsertAt = null) {

			DroppedArrayType arrayType = DroppedArrayType.DistributedSubArray;
			int count = dswDetails.Count;
			var arrayModels = new PMRATArrayModel[count];

			// Example: with start 2 and offset (100, 0), the first new array lands at location +
			// (100, 0) and the second at location + (200, 0); with start 0, the first array lands
			// at location itself.
			int repeatingCount = start == 0 ? 0 : 1; // Don't offset the first array
			for (int i = start; i < start + count; ++i) {
				var detail = dswDetails[i - start];

				var repeatingOffset = new Vector(offset.X * repeatingCount, offset.Y * repeatingCount);
				var arrayLocation = location + repeatingOffset;
				var slots = detail.Slots;
				var speakerType = ConvertToSpeakerType(DroppedArrayType.DistributedSubArray, detail.Options);
				var name = detail.Name;
				// Orientation uses the position within this batch, so start has no effect on it.
				var orientation = GetHouseOrientation(arrayType, i - start, count);
				bool setAllProperties = !detail.Options.IsRowDSW;// Row doesn't set shared props, because it uses gap fill!!!

				var arrayModel = CreateSingleArrayTemplate<PMRATArrayModel>(arrayLocation, slots, arrayType, speakerType, name, orientation, viewModels, setAllProperties);
				// An add that fails or yields another type leaves a null slot and adds no view
				// model.
				if (arrayModel != null) arrayModels[i - start] = arrayModel;
				repeatingCount++;
			}

			for (int i = 0; i < arrayModels.Count(); ++i) {
				var detail = dswDetails[i];
				var arrayModel = arrayModels[i];

				SpeakerTemplate template = templatesInsertAt != null && templatesInsertAt.Any()
					? GroupingToolboxViewModel.InsertTemplate(arrayModel.DisplayName, masterTemplate.GuidId, templatesInsertAt[i])
					: GroupingToolboxViewModel.AddTemplate(arrayModel.DisplayName, masterTemplate.GuidId);

				var viewModel = viewModels[i];
				TelnetLog.Assert(viewModel != null);
				template.ArrayChildrenKeys.Add(viewModel.Key);

				arrayModel.GroupColor = masterTemplate.Color;
				arrayModel.AddAssociatedArrays(arrayModels, detail.Options);
			}
		}

		/// <summary>
		/// Names are taken by position from arrayNames, so it must hold at least templateCount
		/// entries, or ElementAt throws.
		/// </summary>
		private T[] CreateArrayTemplates<T>(Point location, int templateCount, ushort slots, Vector offset, DroppedArrayType droppedArray, SpeakerContainers speakerContainersType, IEnumerable<string> arrayNames, SpeakerTemplate masterTemplate, List<ContainerPanelViewModel> viewModels, int start = 0, bool setAllProperties = true) where T : CircuitableGriddedNodeCollection {
			T[] models = new T[templateCount];

			int repeatingCount = start == 0 ? 0 : 1; // Don't offset the first array
			for (int i = start; i < start + templateCount; ++i) {
				var repeatingOffset = new Vector(offset.X * repeatingCount, offset.Y * repeatingCount);
				var arrayLocation = location + repeatingOffset;
				var name = arrayNames.ElementAt(i - start);
				var orientation = GetHouseOrientation(droppedArray, i - start, templateCount);

				var arrayModel = CreateSingleArrayTemplate<T>(arrayLocation, slots, droppedArray, speakerContainersType, name, orientation, viewModels, setAllProperties);
				if(arrayModel != null) models[i - start]  = arrayModel;
				repeatingCount++;
			}

			return models;
		}

		/// <summary>
		/// Returns null, leaving the list unchanged, when the added stack is not a T; otherwise it
		/// stamps the dropped type, column height and orientation on the model and appends its view
		/// model.
		/// </summary>
		private T CreateSingleArrayTemplate<T>(Point position, ushort slots, DroppedArrayType droppedArrayType, SpeakerContainers speakerContainersType, string arrayName, HouseOrientation orientation, List<ContainerPanelViewModel> viewModels, bool setAllProperties) where T : CircuitableGriddedNodeCollection {

			// Repeating and subwoofer arrays are added as stacks; fills and every other type are
			// not.
			bool isStack = droppedArrayType == DroppedArrayType.DistributedSubArray || droppedArrayType == DroppedArrayType.RepeatingArray;
			T model = (Surface.DoAddStack(arrayName, position, NodeCollectionManager.Instance.RootNodeCollection.Key, speakerContainersType, isStack) as T);
			if (model != null) {

				model.DroppedArrayType = droppedArrayType;
				model.DefaultColumnHeight = slots;
				model.AssociatedRackOrientation = orientation;

				if (setAllProperties) {
					model.SuggestedOffsetFrom = OffsetOrientation.Right;
					// Fixed suggestions for the array's rack: placed to the right, offset 500
					// down, within a 2000 by 10000 region.
					model.SuggestedRackOffset = new Vector(0, 500);
					model.SuggestedRackRegion = new Size(2000, 10000);
				}

				// If the found object is not a SpeakerCollectionBaseViewModel, the cast gives
				// null, and that null still goes into the list.
				var viewModel = FindElement(model) as SpeakerCollectionBaseViewModel;
				viewModels.Add(viewModel);
			}
				
			return model;
		}

		/// <summary>
		/// Only distributed subwoofers and fills take a side from their index; every other array
		/// type stays Ambiguous.
		/// </summary>
		private HouseOrientation GetHouseOrientation(DroppedArrayType droppedArrayType, int index, int count) {
			HouseOrientation orientation = HouseOrientation.Ambiguous;

			if (droppedArrayType == DroppedArrayType.DistributedSubArray || droppedArrayType == DroppedArrayType.DistributedFill) {
				orientation = FindHouseOrientation(index, count);
			}

			return orientation;
		}

		/// <summary>
		/// Example: with 5 arrays, indices 0 and 1 are Left, 2 is Center, and 3 and 4 are Right;
		/// with 4 arrays there is no center, so 0 and 1 are Left and 2 and 3 are Right.
		/// </summary>
		protected HouseOrientation FindHouseOrientation(int idx, int total) {
			if (IsCenter(idx, total))
				return HouseOrientation.Center;

			if (IsLeft(idx, total))
				return HouseOrientation.Left;

			return HouseOrientation.Right;
		}

		protected bool IsCenter(int idx, int total) {
			return total % 2 == 1 && idx == total / 2;
		}

		protected bool IsLeft(int idx, int total) {
			return idx < total / 2;
		}

		/// <summary>
		/// options is dereferenced for repeating and subwoofer arrays, so it may be null only for
		/// fills, hanging arrays and other types.
		/// </summary>
		protected SpeakerContainers ConvertToSpeakerType(DroppedArrayType droppedArrayType, IRepeatingArrayOptions options = null) {
			SpeakerContainers speakerContainerType = SpeakerContainers.None;
			switch (droppedArrayType) {
				case DroppedArrayType.DistributedFill:
					speakerContainerType = SpeakerContainers.DistributedFill;
					break;
				case DroppedArrayType.HangingArray:
					speakerContainerType = SpeakerContainers.HangingArray;
					break;
				case DroppedArrayType.RepeatingArray:
					speakerContainerType = options.RepeatingArrayOrientation == RepeatingArrayOrientation.Horizontal ? SpeakerContainers.HangingArray : SpeakerContainers.StackingArray;
					break;
				case DroppedArrayType.DistributedSubArray:
					// Note:  subwoofers are dropped like GroundStacks in PM
					speakerContainerType = options.IsRowDSW ? SpeakerContainers.GroundStack : SpeakerContainers.StackingArray;
					break;
				default:
					speakerContainerType = SpeakerContainers.None;
					break;
			}
			return speakerContainerType;
		}

		protected IVenueObject FindElement(IVenueItem item) {
			return VenueViewModel.Find(item.Key);
		}

		protected XElement GetFlownArrayElement(XElement element) {
			return element.Element("FlownArray");
		}

		protected XElement GetGroundStackElement(XElement element) {
			return element.Element("GroundStack");
		}

		protected XElement GetVerticalArrayElement(XElement element) {
			return element.Element("VerticalArray");
		}

		protected XElement GetHorizontalArrayElement(XElement element) {
			return element.Element("HorizontalArray");
		}

		/// <summary>
		/// Reads the spacing between repeated arrays from the template XML. Any other array type,
		/// or a template without the chosen child element, gives (0, 0).
		/// </summary>
		public Vector GetOffset(IPMLineArrayTemplateInfo item, IRepeatingArrayOptions repeatingArrayOptions) {
			XElement orientationElement = null;
			if (repeatingArrayOptions.ArrayType == DroppedArrayType.RepeatingArray) {
				orientationElement = repeatingArrayOptions.IsSuspendedRAT ? GetFlownArrayElement(item.TheTemplate) : GetGroundStackElement(item.TheTemplate);
			}
			else if (repeatingArrayOptions.ArrayType == DroppedArrayType.DistributedSubArray) {
				orientationElement = repeatingArrayOptions.IsRowDSW ? GetHorizontalArrayElement(item.TheTemplate) : GetVerticalArrayElement(item.TheTemplate);
			}

			var offset = new Vector(0, 0);
			if (orientationElement != null) {
				// Parsed with the invariant culture, so a decimal point reads the same under any
				// locale; the element must carry both attributes, since a missing one makes .Value
				// fail.
				offset = new Vector(Convert.ToSingle(orientationElement.Attribute("VenueX").Value, CultureInfo.InvariantCulture), Convert.ToSingle(orientationElement.Attribute("VenueY").Value, CultureInfo.InvariantCulture));
			}

			return offset;
		}

		/// <summary>
		/// Moves the group at most once per axis. If its left edge lies before the bounds' left, it
		/// shifts right by the gap; otherwise, if its right edge passes the bounds' width, it
		/// shifts left by the overflow. Example: a padded left edge at -200 with bounds starting at
		/// 0 gives offsetX 200.
		/// </summary>
		private void SetLocationForArrayTemplate(List<ContainerPanelViewModel> viewModels) {
			var rect = GetPaddedRectForArrayTemplate(viewModels);
			double offsetX = 0;
			double offsetY = 0;

			if (rect.X < VenueViewModel.Bounds.TopLeft.X) {
				offsetX = VenueViewModel.Bounds.TopLeft.X - rect.X;
			} else if (rect.X + rect.Width > VenueViewModel.Bounds.Width) {
				offsetX = VenueViewModel.Bounds.Width - (rect.X + rect.Width);
			}

			if (rect.Y < VenueViewModel.Bounds.TopLeft.Y) {
				offsetY = VenueViewModel.Bounds.TopLeft.Y - rect.Y;
			}
			else if (rect.Y + rect.Height > VenueViewModel.Bounds.Height) {
				offsetY = VenueViewModel.Bounds.Height - (rect.Y + rect.Height);
			}

			foreach (var vm in viewModels) {
				// New locations start from each model's LocationHint rather than its current view
				// location, so every array moves by the same offset.
				vm.Location = new Point(vm.Model.LocationHint.X + offsetX, vm.Model.LocationHint.Y + offsetY);
			}
		}

		/// <summary>
		/// Example: an item at (100, 50) sized 300 by 200 contributes the box from (100, 50) to
		/// (1109, 310). An empty sequence gives an empty Rect.
		/// </summary>
		private Rect GetPaddedRectForArrayTemplate(IEnumerable<ContainerPanelViewModel> models) {
			Point[] overalVertices = null;
			foreach(var vm in models) {
				var item = vm.Model;
				var itemWidth = item.ItemWidth + MaxIconWidth + ItemPadding;
				var itemHeight = item.ItemHeight + ItemPadding + IconTextHeight;
				Point[] itemVertices = CalculateVertices(new Rect(item.LocationHint.X, item.LocationHint.Y, itemWidth, itemHeight));

				// Vertex order is top-left, top-right, bottom-left, bottom-right; each extreme is
				// copied into both vertices that share that edge.
				if (overalVertices != null) {
					if (itemVertices[0].Y < overalVertices[0].Y) { // Top
						overalVertices[0].Y = itemVertices[0].Y;
						overalVertices[1].Y = itemVertices[1].Y;
					}

					if (itemVertices[2].Y > overalVertices[2].Y) { // Bottom
						overalVertices[2].Y = itemVertices[2].Y;
						overalVertices[3].Y = itemVertices[2].Y;
					}

					if (itemVertices[0].X < overalVertices[0].X) { // Left
						overalVertices[0].X = itemVertices[0].X;
						overalVertices[2].X = itemVertices[2].X;
					}

					if (itemVertices[1].X > overalVertices[1].X) { // Right
						overalVertices[1].X = itemVertices[1].X;
						overalVertices[3].X = itemVertices[3].X;
					}
				}
				else {
					overalVertices = itemVertices;
				}
			}
			return CalculateRect(overalVertices);
		}

		private Point[] CalculateVertices(Rect itemRect) {
			var itemVertices = new Point[] { new Point(itemRect.X, itemRect.Y),
													new Point(itemRect.X + itemRect.Width, itemRect.Y),
													new Point(itemRect.X, itemRect.Y + itemRect.Height),
													new Point(itemRect.X + itemRect.Width, itemRect.Y + itemRect.Height) };
			return itemVertices;
		}

		/// <summary>
		/// Reads only vertices 0, 1 and 2: left and top from the first, width from the top-right,
		/// and height from the bottom-left. A null or wrong-sized array yields an empty Rect.
		/// </summary>
		private Rect CalculateRect(Point[] vertices) {
			if (vertices != null && vertices.Length == 4) {
				double x = vertices[0].X;
				double y = vertices[0].Y;
				double width = vertices[1].X - x;
				double height = vertices[2].Y - y;
				return new Rect(x, y, width, height);
			}
			return new Rect();
		}
	}
}
