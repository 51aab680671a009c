/*
 * Builds a left-docked pane that offers line-array templates in two categories, System Groups and
 * Legacy Templates, read from ArrayTemplateHelper. The constructor creates the window remote,
 * loads the templates and only then subscribes to the event aggregator. A later FileNewEvent puts
 * every template in both categories back to the default stack quantity.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Caliburn.Micro;
using Foundation.Extensions;
using Foundation.Interfaces;
using Foundation;
using Foundation.Events;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.Interfaces;
using System.IO;
using Path = System.IO.Path;
using PMComponents.Properties;

namespace PMComponents.ViewModels
{
	[UseView("PMComponents.Views.AddArrayTemplatesView", true)]
	class AddArrayTemplatesViewModel : global::Controls.AuxiliaryScreen, IAddArrayTemplatesViewModel, IHandle<FileNewEvent>
	{
		/// <summary>
		/// This holds the same value, 2, that the LineArrayItem constructor gives StackCount, so a
		/// new file puts each template back to its starting count.
		/// </summary>
		readonly int DEFAULT_STACK_QUANTITY = 2;

		public AddArrayTemplatesViewModel(ICommonRemoteFactory commonRemoteFactory, IEventAggregator events)
		{
			GuardClause.Confirm(nameof(AddArrayTemplatesViewModel), commonRemoteFactory, events);

			Remote = commonRemoteFactory.CreateRemote(() => this, WaysToDisappear.OnOffline);
			DisplayName = "Add Groups";

			LoadLineArrayTemplates();
			events.Subscribe(this);
		}

		public LineArrayItemCollection SystemGroupItems { get; private set; }

		public LineArrayItemCollection LegacyTemplateItems { get; private set; }

		void LoadLineArrayTemplates()
		{
			// Each known category key fills one collection. A key that is not one of the two names
			// trips the assertion and is otherwise skipped. A category absent from the dictionary
			// leaves its property null.
			var dictionary = ArrayTemplateHelper.GetAllTemplates();

			foreach (var key in dictionary.Keys)
			{
				switch (key)
				{
					case "System Groups":
						SystemGroupItems = new LineArrayItemCollection(key, dictionary[key]);
						break;
					case "Legacy Templates":
						LegacyTemplateItems = new LineArrayItemCollection(key, dictionary[key]);
						break;
					default:
						TelnetLog.Assert(false, "Error looking up category");
						break;
				}
			}
		}

		/// <summary>
		/// Resets both collections through ResetStackCount, which changes only items whose count
		/// differs from the default.
		/// </summary>
		public void Handle(FileNewEvent message)
		{
			SystemGroupItems.ResetStackCount(DEFAULT_STACK_QUANTITY);
			LegacyTemplateItems.ResetStackCount(DEFAULT_STACK_QUANTITY);
		}

		#region Implementation of IWindowViewModel

		public IWindowRemote Remote { get; set; }
		public DockManagerSettings DefaultDisplaySettings
		{
			// A new settings object is built on each read and places the pane docked on the left.
			get { return new DockManagerSettings(false, Infragistics.Windows.DockManager.PaneLocation.DockedLeft, true, false, true, false, false, false); }
		}

		public DocumentOrderOptions DockOrder { get { return DocumentOrderOptions.NoOrder; } }

		public IVenueElementKey AssociatedElementKey { get { return null; } }

		public bool ReplacesViewsOfSameOrder { get { return false; } }

		#endregion
	}
}
