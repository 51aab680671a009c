/*
 * Common base for the import tree nodes. Each node adds itself to its parent's Children, carries a
 * drag identifier and a drag payload, and reports selection changes to the mediator.
 * AddDataProvider pushes one payload down through every descendant, so dragging any node of a
 * subtree yields the same builder.
 */
using Foundation.Interfaces;
using PMComponents.Interfaces;
using System;
using System.Linq;

namespace PMComponents.SystemGroupFormat.SGFTreeviewItems
{
	public abstract class SGFBaseTreeviewItem : ViewModels.TreeViewItemViewModel, IDragSource, IHandleSGFSelection, IDragIdentifier
	{
		public bool IsDragSource { get; protected set; } = true;

		/// <summary>
		/// Stays null until AddDataProvider runs, and also when the item passed is not a
		/// SGFArrayBuilder, because of the as cast.
		/// </summary>
		private SGFArrayBuilder _data;
		private readonly ISGFSelectionMediator _mediator;
		private readonly TELTANEX.VALRIBEX.Storage.Interfaces.IEnumDescConverterCache _converter;

		protected SGFBaseTreeviewItem(string name, SGFBaseTreeviewItem parent, ISGFSelectionMediator mediator, TELTANEX.VALRIBEX.Storage.Interfaces.IEnumDescConverterCache converter, string groupColor)
			: base(parent, false, groupColor)
		{
			DragIdentifier = name;
			_mediator = mediator;
			_converter = converter;
			if (parent != null)
			{
				parent.Children.Add(this);
			}
		}

		protected SGFBaseTreeviewItem(string name, SGFBaseTreeviewItem parent, ISGFSelectionMediator mediator, TELTANEX.VALRIBEX.Storage.Interfaces.IEnumDescConverterCache converter)
			: this(name, parent, mediator, converter, null)
		{
		}

		public string DragIdentifier { get; private set; }

		public object ProvideDataObject()
		{
			return _data;
		}

		public override bool IsExpanded
		{
			get { return base.IsExpanded; }
			set
			{
				// Expansion requests are dropped while CanExpand is false.
				if (CanExpand)
				{
					base.IsExpanded = value;
				}
			}
		}

		public override bool IsSelected
		{
			get { return base.IsSelected; }
			set
			{
				// A disabled node stays unselected and reports false to the mediator even when
				// true is requested.
				var isSelected = IsEnabled && value;
				base.IsSelected = isSelected;
				_mediator?.SetSelection(this, isSelected);
			}
		}

		public void AddDataProvider(object item)
		{
			_data = item as SGFArrayBuilder;
			// Recurses through all descendants and casts each child, so every child must be a
			// SGFBaseTreeviewItem.
			foreach (var child in Children.Cast<SGFBaseTreeviewItem>())
			{
				child.AddDataProvider(item);
			}
		}

		public void UnSelectAll()
		{
			UnSelect();
		}

		private void UnSelect()
		{
			// Writes base.IsSelected directly, bypassing the override, so clearing a subtree does
			// not notify the mediator for each node.
			base.IsSelected = false;
			foreach (var child in Children.Cast<SGFBaseTreeviewItem>())
			{
				child.UnSelect();
			}
		}

		public void Handle(bool isSelected)
		{
			// Deselecting a node clears its parent's whole subtree, which includes this node and
			// its siblings.
			if (!isSelected)
			{
				(Parent as SGFBaseTreeviewItem)?.UnSelectAll();
			}
		}

		protected string GetDescription<T>(T value)
			where T : struct, IConvertible
		{
			return _converter.EnumToString<T>(value);
		}
	}
}
