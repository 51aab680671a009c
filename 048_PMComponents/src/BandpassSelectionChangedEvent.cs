/*
 * Delegate reporting a bandpass's selection and mute state within a circuit.
 */
namespace PMComponents
{
	public delegate void BandpassSelectionChangedEvent(int circuit, int bandpass, bool selected, bool muted);
}
