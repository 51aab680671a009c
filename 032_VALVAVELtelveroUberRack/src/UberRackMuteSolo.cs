namespace VALVAVEL.telvero.UberRack
{
	/// <summary>State variables of the mute/solo module: the eight output mutes (0 to 7), then the eight solos.</summary>
	public enum UberRackMuteSolo : ushort
	{
		ModIDMuteSolo_Mute_Channel_1 = 0,
		ModIDMuteSolo_StateVarSel_Channel_1 = 8,
		ModIDMuteSolo_StateVarSel_Channel_2,
		ModIDMuteSolo_StateVarSel_Channel_3,
		ModIDMuteSolo_StateVarSel_Channel_4,
		ModIDMuteSolo_StateVarSel_Channel_5,
		ModIDMuteSolo_StateVarSel_Channel_6,
		ModIDMuteSolo_StateVarSel_Channel_7,
		ModIDMuteSolo_StateVarSel_Channel_8,
	}
}
