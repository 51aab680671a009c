/*
 * Lists amplification states with fixed integer values, so each name always maps to the same
 * stored number.
 */
using Foundation.Interfaces;
// ReSharper disable CheckNamespace

namespace Foundation.Events
{
	public enum AmplificationState { Started = 0, Completed = 1, Unassociated = 2, Off = 3, Online = 4, Paste = 5, Unknown = 6, PossiblyAmplified = 7, AlreadyAmplified = 8 }
}
