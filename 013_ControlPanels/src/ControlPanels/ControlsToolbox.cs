using System.Collections.Generic;
using Foundation.Interfaces;

namespace ControlPanels
{
	/// <summary>
	/// The panel designer's toolbox: the controls the product plug-ins offer, kept in the order
	/// they were added; IsComplete once the plug-ins have all been loaded.
	/// </summary>
	public class ControlsToolbox : IControlAttributeRepository
	{
		private readonly List<IControlAttributeInfo> _controls = new List<IControlAttributeInfo>();

		public IList<IControlAttributeInfo> Controls
		{
			get { return _controls.AsReadOnly(); }
		}

		public bool IsComplete { get; private set; }

		public void AddControl(IControlAttributeInfo info)
		{
			_controls.Add(info);
		}

		public void ControlAddingComplete()
		{
			IsComplete = true;
		}
	}
}
