/*
 * Three rack builder modes: Devices, Models and Bandpasses.
 */
namespace PMComponents
{
	public enum RackBuilderMode
	{
		Devices,
		Models,
		Bandpasses
	}
}
