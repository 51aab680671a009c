/*
 * Extends ArrayDataSet with read-only shortcuts and helpers that forward to its CircuitData
 * collection. These answer questions such as whether delays can be kept, or whether EQ data can be
 * restored for given circuits.
 */
using System.Collections.Generic;

namespace TELTANEX.VALRIBEX.Storage
{
	public class ImportDataSet : ArrayDataSet
	{
		public bool HasCircuitData => CircuitData.HasData;
		
		/// <summary>
		/// Unlike HasData, this ignores the delay-on flags and EQ filters.
		/// </summary>
		public bool HasDelayOrGain => HasMasterDelayOrGain || CircuitData.HasDelayOrGain;

		public bool HasEQData => CircuitData.HasEQData;

		public Dictionary<int, double> Delays => CircuitData.Delays;

		public bool CanPreserveDelay => CircuitData.CanPreserveDelay;

		public double FirstDelayValue => CircuitData.FirstDelayValue;

		public List<ICircuit> GetCircuitsWithEQData(CircuitableGriddedNodeCollection cgnc)
		{
			return CircuitData.GetCircuitsWithEQData(cgnc);
		}

		public void RemoveCircuitData(int circuitId)
		{
			CircuitData.Remove(circuitId);
		}
		
		public bool CanRestoreData(CircuitableGriddedNodeCollection cgnc)
		{
			return CircuitData.CanRestoreData(cgnc);
		}
	}
}
