/*
 * Checks that CircuitImpedanceData equality and hashing ignore Impedance, so a HashSet and a
 * Dictionary treat such rows as one entry. A different ChannelNum makes a different row.
 */
using System.Collections.Generic;
using PMComponents;
using Xunit;

namespace Tests.PMComponents
{
    // Rows of the circuit test report are the same row when device, channel and circuit name agree.
    public class CircuitImpedanceDataTests
    {
        static CircuitImpedanceData Row(int id, int channel, string name, double impedance)
        {
            return new CircuitImpedanceData { ID = id, ChannelNum = channel, CircuitName = name, Impedance = impedance };
        }

        [Fact]
        public void EqualRowsHashAlikeSoSetsAndDictionariesFindThem()
        {
            // The two rows differ only in impedance (8 and 6.5), so the set keeps one.
            var rows = new HashSet<CircuitImpedanceData> { Row(3, 1, "Rack 1 C2 H", 8), Row(3, 1, "Rack 1 C2 H", 6.5) };
            Assert.Single(rows);
            Assert.Contains(Row(3, 1, "Rack 1 C2 H", 4), rows);
            Assert.DoesNotContain(Row(3, 2, "Rack 1 C2 H", 8), rows);

            // A null CircuitName still compares and hashes, and a lookup with impedance 16 finds
            // the key stored with 8.
            var byRow = new Dictionary<CircuitImpedanceData, string> { { Row(5, 2, null, 8), "found" } };
            Assert.Equal("found", byRow[Row(5, 2, null, 16)]);
        }
    }
}
