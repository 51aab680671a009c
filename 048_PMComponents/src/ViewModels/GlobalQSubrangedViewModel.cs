using System.Collections.Generic;
using Components;
using Foundation.Interfaces;

namespace PMComponents.ViewModels
{
	/// <summary>
	/// A subranged control of the venue's AC display (one per circuit container); every instance
	/// is listed in GlobalCollection, until it is disposed, so the venue can switch all of them at once.
	/// </summary>
	public class GlobalQSubrangedViewModel : QSubrangedViewModel
	{
		private static readonly List<GlobalQSubrangedViewModel> _globalCollection = new List<GlobalQSubrangedViewModel>();

		public GlobalQSubrangedViewModel(IQSubrangedModel model) : base(model)
		{
			_globalCollection.Add(this);
		}

		public static IEnumerable<GlobalQSubrangedViewModel> GlobalCollection
		{
			get { return _globalCollection; }
		}

		public TickPlacementEnhanced TickPlacement { get; set; }

		public override void Dispose()
		{
			_globalCollection.Remove(this);
			base.Dispose();
		}
	}
}
