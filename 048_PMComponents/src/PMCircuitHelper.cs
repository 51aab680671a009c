using Foundation;
using Foundation.Interfaces;

namespace PMComponents
{
	/// <summary>
	/// Circuit drawing rules shared by the cells of speaker arrays and distributed fills.
	/// </summary>
	public static class PMCircuitHelper
	{
		/// <summary>
		/// A circuit shows its mute or signal generator state in colour only while one of those
		/// modes is on (rests on the callers: the colour is the mute or the generator state).
		/// </summary>
		public static bool CanShowStateColor(IStateMachine stateMachine, MuteMediator muteMediator)
		{
			return stateMachine.IsInMode(PMModeFunctions.MuteMode) || stateMachine.IsInMode(PMModeFunctions.SignalGeneratorMode)
				|| muteMediator.IsUsedForMuting || muteMediator.IsInSignalGeneratorMode;
		}
	}
}
