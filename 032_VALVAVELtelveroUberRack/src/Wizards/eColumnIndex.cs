namespace VALVAVEL.telvero.UberRack.Wizards
{
	/// <summary>Program columns the configuration wizard reads by name (see FactoryTable's grid).</summary>
	public enum eColumnIndex : byte
	{
		/// <summary>The input routers/mixers, whose names are the input channel names.</summary>
		kInputChannelNames = 2
	}
}
