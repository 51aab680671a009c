/*
 * Contract that lists circuits, finds one by grid column and row, and flags circuiting changes.
 */
using System.Collections.Generic;
using TELTANEX.VALRIBEX.Storage;

namespace Storage.Interfaces
{
    public interface IPMCircuitModel
    {
		 List<ICircuit> GetCircuits();

		 ICircuit GetCircuitAtPosition(int column, int row);

        bool CircuitingChanged { get; }
    }
}
