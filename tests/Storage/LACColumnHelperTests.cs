/*
 * Tests column circuiting of gridded speaker arrays: grouping boxes into circuits by circuit mode
 * or by explicit LAC groups, carrying circuits through XML, and keeping amplifier links when an
 * array is re-circuited. Each test replaces IoC.GetInstance so that bandpasses can get an
 * enum-description cache, and restores it in finally. Two tests call UpdateCircuiting on a panel
 * view model: one shows that aliased arrays are circuited together, the other that arrays updated
 * during a file load are circuited when the load ends. The last test checks the mirroring and
 * rotation rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Foundation.Interfaces;
using Caliburn.Micro;
using Moq;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Xunit;
using DrawingPoint = System.Drawing.Point;

namespace Tests.Storage
{
    public class LACColumnHelperTests
    {
        private class Box : Node
        {
            /// <summary>
            /// LocationHint puts the box at column 0 and the given row. GetItemAtPosition later
            /// finds it there.
            /// </summary>
            public Box(ushort address, string product, int row)
                : base(address, false, null, false, new Mock<IVenueElementKey>().Object)
            {
                ProductName = product;
                LocationHint = new Point(0, row);
            }
        }

        /// <summary>
        /// Builds a one-column array with one box per product from row 0 down, at addresses 0x40,
        /// 0x41 and so on. When a node manager exists, each box is also added to it.
        /// </summary>
        private static CircuitableGriddedNodeCollection Array(params string[] products)
        {
            var array = new CircuitableGriddedNodeCollection("Left", new Mock<IVenueElementKey>().Object);
            for (int row = 0; row < products.Length; row++)
            {
                var box = new Box((ushort)(0x40 + row), products[row], row);
                if (NodeCollectionManager.Instance != null) NodeCollectionManager.Instance.Add(box);
                array.Add(box);
            }
            return array;
        }

        [Fact]
        public void ColumnCircuitsItsBoxesByModeAndLacGroupsAndKeepsAmplifierLinksThroughReCircuiting()
        {
            // The previous resolver is kept so the finally block can put it back for other tests.
            var old = IoC.GetInstance;
            IoC.GetInstance = (t, k) => t == typeof(IEnumDescConverterCache) ? new global::Storage.EnumDescConverterCache() : null; // bandpasses read their types through it
            NodeCollectionManager.DestroyInstance(); // a venue of its own: the boxes are found by address
            NodeCollectionManager.CreateInstance();
            try
            {
                Circuiting();
            }
            finally
            {
                NodeCollectionManager.DestroyInstance();
                IoC.GetInstance = old;
            }
        }

        private static void Circuiting()
        {
            // Three VTX_V25_II top boxes sit over two VTX_S28 subs. TwoBox pairs rows 0 and 1 into
            // the first circuit, so with row 2 and the two subs there are four circuits.
            var array = Array("VTX_V25_II", "VTX_V25_II", "VTX_V25_II", "VTX_S28", "VTX_S28");
            array.TopBoxCircuitMode = BasicCircuitModes.TwoBox;
            IConfigByLAC column = array.GetLacColumnHelper(0);
            column.SetupAllCircuits();

            List<ICircuit> circuits = column.GetCircuits();
            Assert.Equal(4, circuits.Count);
            Assert.Equal(new[] { new DrawingPoint(0, 0), new DrawingPoint(0, 1) }, column.GetPositionsInCircuit(circuits[0].Id));
            Assert.Equal(8, circuits[0].NumberOfBandpasses); // two three-way boxes
            Assert.Equal(new[] { "S1", "S2" }, circuits[3].Bandpasses.Select(b => b.Type.ToString()));
            Assert.True(column.HasSubs && column.HasTopboxes);
            // The point (3, 4) resolves to the box the grid holds at column 0, row 4, the lower
            // sub.
            Assert.Same(array.GetItemAtPosition(0, 4), column.GetDeviceAtPosition(new DrawingPoint(3, 4)));

            // The circuits go to XML with the grid and come back over the same boxes, channels keeping their guids.
            array.MirroringSelected = Mirroring.Mirror;
            array.AmplificationOrder = 2;
            // The -3.0 and 1.5 values are the LAC data that HasDelayOrGainSettings finds on the
            // copy read back.
            column.LACHelper.AddImportFilterData(circuits[0], new List<FilterDataSet>(), Model.VTX_V25_II, -3.0, 1.5, false);
            var back = new CircuitableGriddedNodeCollection("x", null);
            // The copy read from the original's XML must match it in circuit mode, mirroring,
            // amplification order, bandpass guids per circuit and the first circuit's positions.
            back.FromXml(array.ToXml());
            Assert.Equal(BasicCircuitModes.TwoBox, back.TopBoxCircuitMode);
            Assert.Equal(Mirroring.Mirror, back.MirroringSelected);
            Assert.Equal(2, back.AmplificationOrder);
            Assert.True(back.HasDelayOrGainSettings()); // the LAC data came along
            Assert.Equal(circuits.Select(c => c.Bandpasses.Select(b => b.GuidId).ToList()), back.GetCircuits().Select(c => c.Bandpasses.Select(b => b.GuidId).ToList()));
            Assert.Equal(column.GetPositionsInCircuit(circuits[0].Id), back.GetPositionsInCircuit(0, circuits[0].Id));

            // LAC boxes count from 1, from the other end when the Y axis is inverted.
            array.InvertYAxis = true;
            // Boxes 1 and 2 are VTX_S28 and boxes 3 to 5 are VTX_V25_II. With InvertYAxis, box 5
            // is row 0, so the V25_II group covers rows 0, 1 and 2 and comes back as circuits[0].
            column.SetupAllCircuits(new List<Tuple<SpeakerModel, List<int>>>
            {
                Tuple.Create(new SpeakerModel("VTX_S28"), new List<int> { 1, 2 }),
                Tuple.Create(new SpeakerModel("VTX_V25_II"), new List<int> { 3, 4, 5 }),
            }, true);
            circuits = column.GetCircuits();
            Assert.Equal(2, circuits.Count);
            Assert.Equal(new[] { 0, 1, 2 }, column.GetPositionsInCircuit(circuits[0].Id).Select(p => p.Y));
            // Setting explicit groups switches the column's mode to Custom.
            Assert.Equal(BasicCircuitModes.Custom, column.CircuitMode);

            // An amplifier-side bandpass with no parent, linked both ways to the M bandpass of LAC
            // box 3.
            IBandpass amp = new SpeakerBandpass(null, "M", 0, 0, null, null);
            IBandpass m = circuits[0].Bandpasses[2]; // the M of LAC box 3, grid row 2
            IVenueItem box = m.ParentContainer;
            Assert.Same(array.GetItemAtPosition(0, 2), box);
            m.AssociatedBandpass = amp;
            amp.AssociatedBandpass = m;
            array.BeginBatchCircuitUpdates(); // re-circuiting waits for the end of the batch
            array.SetCircuitModes(BasicCircuitModes.OneBox, BasicCircuitModes.OneBox);
            // Inside the batch, the two custom circuits stay in place. The OneBox modes take
            // effect only at EndBatchCircuitUpdates.
            array.ReInitializeCircuiting();
            Assert.Equal(2, column.GetCircuits().Count);
            array.EndBatchCircuitUpdates();

            // OneBox gives each of the five boxes its own circuit. The amplifier is now linked,
            // both ways, to the new M bandpass at index 2 of the same box's circuit rather than to
            // the old one.
            circuits = column.GetCircuits();
            Assert.Equal(5, circuits.Count);
            IBandpass relinked = amp.AssociatedBandpass;
            Assert.NotSame(m, relinked);
            Assert.Same(box, relinked.ParentContainer);
            Assert.Equal(2, circuits.Single(c => c.ContainsBandpass(relinked)).IndexOf(relinked)); // the box's own M
            Assert.Same(amp, relinked.AssociatedBandpass);
            Assert.Same(relinked, amp.AssociatedBandpass);
        }

        /// <summary>
        /// Right is aliased to left. One UpdateCircuiting call on left must leave each array with
        /// two circuits.
        /// </summary>
        [Fact]
        public void UpdatingAnArraysCircuitingCircuitsEveryArrayOfItsTemplate()
        {
            var old = IoC.GetInstance;
            var files = new Mock<global::PMComponents.IFileLoadNotifier>(); // no file loading: circuiting runs at once
            IoC.GetInstance = (t, k) => t == typeof(IEnumDescConverterCache) ? new global::Storage.EnumDescConverterCache() : t == typeof(global::PMComponents.IFileLoadNotifier) ? (object)files.Object : null;
            try
            {
                var left = Array("VTX_V25_II", "VTX_V25_II");
                var right = Array("VTX_V25_II", "VTX_V25_II");
                left.AddAliasedArray(right);

                global::PMComponents.ViewModels.PMContainerPanelViewModelEx.UpdateCircuiting(left);

                Assert.Equal(2, left.GetCircuits().Count);
                Assert.Equal(2, right.GetCircuits().Count);
            }
            finally
            {
                IoC.GetInstance = old;
            }
        }

        [Fact]
        public void ArraysUpdatedWhileAFileLoadsAreAllCircuitedWhenTheLoadEnds()
        {
            var old = IoC.GetInstance;
            // Reads the view model's private static notifier field by reflection. It is cleared
            // before and after so this test's loading notifier is resolved through IoC and is not
            // left behind.
            var cached = typeof(global::PMComponents.ViewModels.PMContainerPanelViewModelEx).GetField("_fileLoadNotifier", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            // The load starts out in progress. The test expects both arrays to be circuited only
            // after IsFileLoading turns false.
            var files = new global::PMComponents.FileLoadNotifier { IsFileLoading = true };
            IoC.GetInstance = (t, k) => t == typeof(IEnumDescConverterCache) ? new global::Storage.EnumDescConverterCache() : t == typeof(global::PMComponents.IFileLoadNotifier) ? (object)files : null;
            cached.SetValue(null, null);
            try
            {
                var left = Array("VTX_V25_II", "VTX_V25_II");
                var right = Array("VTX_V25_II", "VTX_V25_II");

                global::PMComponents.ViewModels.PMContainerPanelViewModelEx.UpdateCircuiting(left);
                global::PMComponents.ViewModels.PMContainerPanelViewModelEx.UpdateCircuiting(right);
                // Ending the load is the only step between the two UpdateCircuiting calls and the
                // checks.
                files.IsFileLoading = false;

                Assert.Equal(2, left.GetCircuits().Count);
                Assert.Equal(2, right.GetCircuits().Count);
            }
            finally
            {
                cached.SetValue(null, null);
                IoC.GetInstance = old;
            }
        }

        [Fact]
        public void MirroringOnlyForACentreStackAndAStackedOnEndArrayCannotRotate()
        {
            // A one-box array rejects Mirror and resets it to None, while rotation stays allowed.
            var array = Array("VTX_S28");
            array.MirroringSelected = Mirroring.Mirror;
            Assert.True(array.CanRotate);
            Assert.False(array.IsMirroringSelectedValid());
            Assert.Equal(Mirroring.None, array.MirroringSelected);

            // Once it is stacked on end with the Y axis inverted, the same array keeps Mirror but
            // can no longer rotate.
            array.IsStackedOnEnd = true;
            array.InvertYAxis = true;
            array.MirroringSelected = Mirroring.Mirror;
            Assert.False(array.CanRotate);
            Assert.True(array.IsMirroringSelectedValid());
            Assert.Equal(Mirroring.Mirror, array.MirroringSelected);
        }
    }
}
