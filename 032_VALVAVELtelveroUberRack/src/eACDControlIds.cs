namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// Access-control ids of the module controls (module, block, group a byte each, high to low,
	/// as the numbers the other modules name their groups by: 0x01010100 the input mixer's levels).
	/// </summary>
	public enum eACDControlIds : uint
	{
		kACDPEQ9BandHighPass = 0x02010100,
		kACDPEQ9BandBand1 = 0x02010200,
		kACDPEQ9BandBand2 = 0x02010300,
		kACDPEQ9BandBand3 = 0x02010400,
		kACDPEQ9BandBand4 = 0x02010500,
		kACDPEQ9BandBand5 = 0x02010600,
		kACDPEQ9BandBand6 = 0x02010700,
		kACDPEQ9BandBand7 = 0x02010800,
		kACDPEQ9BandBand8 = 0x02010900,
		kACDPEQ9BandLowPass = 0x02010A00,
		kACDAGCTeloDSP = 0x03020100,
		kACDAGCMicrocompDSP = 0x03020200,
		kACDAGCOptionsGateCompExpDSP = 0x03020300,
		kACDAGCOptionsGateExpSidechainInternalDSP = 0x03020400,
		kACDAGCStartGroupDSP = 0x03020500,
		kACDAGCEndGroupDSP = 0x03020600,
		kACDIINotchGainDSP = 0x04020100,
		kACDIINotchFreqDSP = 0x04020200,
		kACDIINotchDepthDSP = 0x04020300,
		kACDIINotchQDSP = 0x04020400,
		kACDIINotchAttackDSP = 0x04020500,
		kACDIINotchReleaseDSP = 0x04020600,
	}
}
