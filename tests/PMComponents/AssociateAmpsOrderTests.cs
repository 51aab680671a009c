/*
 * Builds mocked container view models around real node-collection models, each with a side, an x
 * position and an amplification order. It then sorts lists of them with the two comparers. One
 * list shows the side ordering, with the left arrays ordered by x; the other shows that
 * amplification order decides whatever the side.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Moq;
using PMComponents;
using PMComponents.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.PMComponents
{
    // Associating amplifiers takes the arrays in a fixed order (their addresses follow it):
    // amplification order first, then house side (left, center, right, none), left to right.
    public class AssociateAmpsOrderTests
    {
        /// <summary>
        /// Only Model, Location and Name are set up; the comparers under test must get everything
        /// they read through these. Order defaults to -1, and the location's y is always 0, so only
        /// x can separate arrays on the same side.
        /// </summary>
        static ICircuitableContainerViewModel Array(string name, HouseOrientation side, double x, int order = -1)
        {
            var model = new CircuitableGriddedNodeCollection(name, null) { AssociatedRackOrientation = side, AmplificationOrder = order };
            var vm = new Mock<ICircuitableContainerViewModel>();
            vm.Setup(v => v.Model).Returns(model);
            vm.Setup(v => v.Location).Returns(new Point(x, 0));
            vm.Setup(v => v.Name).Returns(name);
            return vm.Object;
        }

        [Fact]
        public void ArraysSortBySideThenLeftToRightAndByAmplificationOrder()
        {
            var bySide = new List<ICircuitableContainerViewModel>
            {
                Array("none", HouseOrientation.None, 0), Array("right", HouseOrientation.Right, 5),
                Array("left far", HouseOrientation.Left, 9), Array("center", HouseOrientation.Center, 1),
                Array("left near", HouseOrientation.Left, 2),
            };
            // Expected result: left at x=2 before left at x=9, then center, right and none,
            // whatever order the list had.
            bySide.Sort(AssociateAmpsUtility.CompareHouseOrientation);
            Assert.Equal(new[] { "left near", "left far", "center", "right", "none" }, bySide.Select(v => v.Name));

            var byOrder = new List<ICircuitableContainerViewModel> { Array("third", HouseOrientation.Left, 0, 3), Array("first", HouseOrientation.Right, 0, 1) };
            // The array with order 1 sits on the right and the one with order 3 on the left. The
            // side ordering would put left first, so this result comes from the order values
            // alone.
            byOrder.Sort(AssociateAmpsUtility.CompareAmplificationOrder);
            Assert.Equal(new[] { "first", "third" }, byOrder.Select(v => v.Name));
        }
    }
}
