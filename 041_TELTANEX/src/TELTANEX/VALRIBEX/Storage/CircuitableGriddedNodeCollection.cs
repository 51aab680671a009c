using System.Collections.Generic;
using System.Linq;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A venue collection whose devices sit on a grid (columns of stacked boxes) and are wired
    /// into circuits: the base of line arrays and stacks.
    /// </summary>
    public class CircuitableGriddedNodeCollection : GriddedNodeCollection
    {
        public CircuitableGriddedNodeCollection(string name, IVenueElementKey key)
            : base(name, key)
        {
        }

        private readonly List<ICircuit> _circuits = new List<ICircuit>();
        private readonly HashSet<IVenueItem> _rearFiringItems = new HashSet<IVenueItem>();

        protected IRackTemplate _rackTemplate;

        /// <summary>The rack layout that drives the array.</summary>
        public IRackTemplate RackTemplate
        {
            get { return _rackTemplate; }
            set { AssignNewRackTemplate(value); }
        }

        protected virtual void AssignNewRackTemplate(IRackTemplate newRackTemplate = null)
        {
            _rackTemplate = newRackTemplate;
        }

        /// <summary>The side of the house whose rack drives the array.</summary>
        public HouseOrientation AssociatedRackOrientation { get; set; }

        public bool IsMirrored { get; set; }

        /// <summary>The colour the array's group is shown in.</summary>
        public string GroupColor { get; set; }

        /// <summary>A ground stack standing on the end of a line array.</summary>
        public bool IsStackedOnEnd { get; set; }

        /// <summary>On the left of the house.</summary>
        public bool IsLeftSide { get; set; }

        /// <summary>Amplifier mode of the subs.</summary>
        public SubwooferModes SubMode { get; set; }

        public VTX_V20Modes VTX_V20Mode { get; set; }

        public void AddCircuit(ICircuit circuit)
        {
            _circuits.Add(circuit);
        }

        public List<ICircuit> GetCircuits()
        {
            return _circuits.ToList();
        }

        public ICircuit GetCircuitById(int circuitId)
        {
            return _circuits.FirstOrDefault(c => c.Id == circuitId);
        }

        public void AddRearFiringItem(IVenueItem item)
        {
            _rearFiringItems.Add(item);
        }

        public void RemoveRearFiringItem(IVenueItem item)
        {
            _rearFiringItems.Remove(item);
        }

        /// <summary>A circuit is rear firing when a box of its channels is.</summary>
        public bool IsCircuitRearFiring(int circuitId)
        {
            ICircuit circuit = GetCircuitById(circuitId);
            return circuit != null && circuit.Bandpasses.Any(b => _rearFiringItems.Contains(b.ParentContainer));
        }
    }
}
