namespace VALVAVEL.telvero.UberRack
{
	/// <summary>Columns of the program virtual device the main panel reads: the about-device module is the RTA, first in the program.</summary>
	public enum UberRackModIDProgramManager : ushort
	{
		AboutDevice = 1,
	}
}
