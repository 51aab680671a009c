namespace Foundation.Interfaces
{
	// ReSharper disable once PossibleInterfaceMemberAmbiguity
	public interface IActiveDeviceViewModel : IDeviceViewModel
	{
		/// <summary>
		/// Settable here, unlike the base view model contract it extends.
		/// </summary>
		bool IsModeOKToReaddressNodeID { get; set; }
	}
}
