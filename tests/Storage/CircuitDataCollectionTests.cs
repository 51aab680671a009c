/*
 * Checks when stored circuit data can be restored onto an array. The stored model and polarity
 * must match the array's single circuit, and a second circuit makes the same data unrestorable.
 */
using System.Collections.Generic;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.Storage
{
    public class CircuitDataCollectionTests
    {
        /// <summary>
        /// One enabled circuit, numbered 1, of the given model, with no filters, zeros for both
        /// numeric values and the given polarity flag.
        /// </summary>
        private static CircuitDataCollection Data(Model model, bool? polarityInverted)
        {
            var data = new CircuitDataCollection();
            data.Add(1, new CircuitDataSet(1, model, true, new List<FilterDataSet>(), 0, 0, polarityInverted));
            return data;
        }

        [Fact]
        public void StoredDataRestoresOnlyOntoCircuitsOfTheSameModelAndFiring()
        {
            var array = new CircuitableGriddedNodeCollection("Left", null);
            array.AddCircuit(new SpeakerCircuit(1, SpeakerModels.VTX_S28));

            Assert.True(Data(Model.VTX_S28, false).CanRestoreData(array));
            Assert.False(Data(Model.VTX_V25, false).CanRestoreData(array));
            Assert.False(Data(Model.VTX_S28, true).CanRestoreData(array));
            // An unknown polarity never matches.
            Assert.False(Data(Model.VTX_S28, null).CanRestoreData(array));

            // One stored circuit no longer fits once the array holds two.
            array.AddCircuit(new SpeakerCircuit(2, SpeakerModels.VTX_S28));
            Assert.False(Data(Model.VTX_S28, false).CanRestoreData(array));
        }
    }
}
