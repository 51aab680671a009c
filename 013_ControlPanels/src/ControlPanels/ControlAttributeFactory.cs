using Foundation.Interfaces;

namespace ControlPanels
{
	/// <summary>
	/// The factory of control attributes handed to the product loader (LoadSim and the PM shell
	/// make one each); none of its members is called yet.
	/// </summary>
	public class ControlAttributeFactory : IControlAttributeFactory
	{
	}
}
