/*
 * Checks the Pellenor console definitions and two internal state variable helpers. Each class id
 * must create its own node type with the Pellenor brand and a virtual device. ClosestTo is
 * exercised on a set of 0, 5, 10 and 20, and MisfitStateVariable must keep its value at zero.
 */
using System.Collections.Generic;
using GarteDor;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.DevicePlugins
{
    public class PellenorTests
    {
        [Theory]
        [InlineData((ushort)903, typeof(PellenorPerformer1))]
        [InlineData((ushort)904, typeof(PellenorPerformer2))]
        [InlineData((ushort)905, typeof(PellenorPerformer3))]
        [InlineData((ushort)953, typeof(PellenorExpression1))]
        [InlineData((ushort)954, typeof(PellenorExpression2))]
        [InlineData((ushort)955, typeof(PellenorExpression3))]
        public void ConsoleDefinitionIsFoundByClassIdAndCreatesItsNode(ushort classId, System.Type type)
        {
            Node n = ProductDefinitionNode.CreateNode(classId, 7, false, null, true);
            Assert.IsType(type, n);
            Assert.Equal(classId, n.ClassID);
            Assert.Equal("Pellenor", n.Brand);
            Assert.IsAssignableFrom<VirtualDevice>(n.VirtualDeviceFactory(1));
        }

        [Theory]
        [InlineData(7.0, 5.0)]
        [InlineData(8.0, 10.0)]
        [InlineData(7.5, 5.0)]
        [InlineData(-3.0, 0.0)]
        [InlineData(99.0, 20.0)]
        [InlineData(12.0, 10.0)]
        public void ClosestToPicksTheNearestValueAndTheLowerOnATie(double target, double expected)
        {
            var values = new HashSet<double> { 0, 5, 10, 20 };
            // ClosestTo is a non-public static method on an internal type, so reflection finds it
            // by name.
            var closest = typeof(PellenorNode).Assembly.GetType("GarteDor.StateVariables.AcceptableValueExtension")
                .GetMethod("ClosestTo", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            // Examples of the expected picks: 7 gives 5, 8 gives 10, and 7.5 is equally far from
            // both and gives the lower, 5. Values outside the set clamp, so -3 gives 0 and 99
            // gives 20.
            Assert.Equal(expected, (double)closest.Invoke(null, new object[] { values, target }));
        }

        [Fact]
        public void MisfitStateVariableStaysPinnedAtZero()
        {
            // The constructor is non-public and takes one ushort.
            var sv = (StateVariable)System.Activator.CreateInstance(typeof(GarteDor.StateVariables.MisfitStateVariable),
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new object[] { (ushort)1 }, null);
            Assert.Equal(0.0, System.Convert.ToDouble(sv.Value));
            // The write of 5.0 is ignored and the value stays at 0.
            sv.Value = 5.0;
            Assert.Equal(0.0, System.Convert.ToDouble(sv.Value));
        }
    }
}
