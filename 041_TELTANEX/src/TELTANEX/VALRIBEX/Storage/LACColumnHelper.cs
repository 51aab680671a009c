using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// One column of a CircuitableGriddedNodeCollection as the line array calculator (LAC) sees it:
    /// its boxes by row, the circuits they are wired into and the array's LAC data. Circuits are
    /// kept by the array; this column makes and drops its own.
    /// </summary>
    public class LACColumnHelper : IConfigByLAC, IAliasable, ILacItem
    {
        public LACColumnHelper(CircuitableGriddedNodeCollection model, int column)
        {
            Model = model;
            ColumnNumber = column;
            LACData = new List<byte>();
        }

        public CircuitableGriddedNodeCollection Model { get; private set; }

        public int ColumnNumber { get; private set; }

        /// <summary>The array's LAC data (EQ, delay, gain of each circuit).</summary>
        public ArrayDataHelper LACHelper
        {
            get { return Model.LacData; }
        }

        /// <summary>The LAC file data the column was last built from.</summary>
        public List<byte> LACData { get; set; }

        public string SpeakerPresetName { get; set; }

        public string SubPresetName { get; set; }

        public IVenueElementKey Path
        {
            get { return Model.Key; }
        }

        /// <summary>The array's name; with the column counted from 1 when the array has several.</summary>
        public string DisplayName
        {
            get { return Model.ColumnCount > 1 ? Model.Name + " " + (ColumnNumber + 1) : Model.Name; }
        }

        public int Count
        {
            get { return Model.GetRowCount(ColumnNumber); }
        }

        private List<IVenueItem> Items
        {
            get { return Enumerable.Range(0, Count).Select(r => Model.GetItemAtPosition(ColumnNumber, r)).ToList(); }
        }

        public List<IVenueDevice> AllVenueDevices
        {
            get { return Items.OfType<IVenueDevice>().ToList(); }
        }

        private IEnumerable<SpeakerModel> Models
        {
            get { return Items.OfType<Node>().Select(n => new SpeakerModel(n.ProductName)); }
        }

        public bool HasPoweredSpeakers
        {
            get { return Models.Any(m => m.IsPowered); }
        }

        public bool HasTopboxes
        {
            get { return Models.Any(m => !m.IsSub); }
        }

        public bool HasSubs
        {
            get { return Models.Any(m => m.IsSub); }
        }

        public bool InvertYAxis
        {
            get { return Model.InvertYAxis; }
        }

        public bool IsStackedOnEnd
        {
            get { return Model.IsStackedOnEnd; }
        }

        public bool IsMirrored
        {
            get { return Model.IsMirrored; }
        }

        public bool IsMirroringPossible
        {
            get { return Model.IsMirroringPossible; }
        }

        public HouseOrientation AssociatedRackOrientation
        {
            get { return Model.AssociatedRackOrientation; }
            set { Model.AssociatedRackOrientation = value; }
        }

        public VTX_V20Modes V20Mode
        {
            get { return Model.VTX_V20Mode; }
            set { Model.VTX_V20Mode = value; }
        }

        public SubwooferModes SubwooferMode
        {
            get { return Model.SubMode; }
            set { Model.SubMode = value; }
        }

        public BasicCircuitModes TopBoxCircuitMode
        {
            get { return Model.TopBoxCircuitMode; }
            set { Model.TopBoxCircuitMode = value; }
        }

        public BasicCircuitModes SubWooferCircuitMode
        {
            get { return Model.SubwooferCircuitMode; }
            set { Model.SubwooferCircuitMode = value; }
        }

        /// <summary>The top boxes' mode; the subs' in a column of subs only.</summary>
        public BasicCircuitModes CircuitMode
        {
            get { return HasTopboxes ? TopBoxCircuitMode : SubWooferCircuitMode; }
        }

        /// <summary>The speaker model of each box in the array's other columns.</summary>
        public List<SpeakerModel> DevicesInOtherColumns(int thisCol)
        {
            return Enumerable.Range(0, Model.ColumnCount).Where(c => c != thisCol)
                .SelectMany(c => Enumerable.Range(0, Model.GetRowCount(c)).Select(r => Model.GetItemAtPosition(c, r)))
                .OfType<Node>().Select(n => new SpeakerModel(n.ProductName)).ToList();
        }

        /// <summary>The item's row in the column; -1 when it is not in it.</summary>
        public int GetIndexOf(IVenueItem item)
        {
            return Items.IndexOf(item);
        }

        /// <summary>The box at the point's row (Y): a column helper sees only its own column.</summary>
        public IVenueDevice GetDeviceAtPosition(Point pt)
        {
            return Model.GetItemAtPosition(ColumnNumber, pt.Y) as IVenueDevice;
        }

        public List<Point> GetPositionsInCircuit(int circuitId)
        {
            return Model.GetPositionsInCircuit(ColumnNumber, circuitId);
        }

        public bool DeviceIsRearFiring(int deviceIndex)
        {
            IVenueItem item = Model.GetItemAtPosition(ColumnNumber, deviceIndex);
            return item != null && Model.IsRearFiring(item);
        }

        public void MakeDeviceRearFiring(int deviceIndex, bool rearFiring)
        {
            IVenueItem item = Model.GetItemAtPosition(ColumnNumber, deviceIndex);
            if (item == null) return;
            if (rearFiring) Model.AddRearFiringItem(item);
            else Model.RemoveRearFiringItem(item);
        }

        public List<ICircuit> GetCircuits()
        {
            return Model.GetCircuitsInColumn(ColumnNumber);
        }

        public ICircuit GetCircuitById(int circuitId)
        {
            return GetCircuits().FirstOrDefault(c => c.Id == circuitId);
        }

        /// <summary>The matching column of the array and of each array aliased with it.</summary>
        public List<IConfigByLAC> GetAliasedItemsAndSelf()
        {
            return new List<IConfigByLAC> { this }
                .Concat(Model.GetLinkedArrays(false).Select(a => a.GetLacColumnHelper(Model.AliasedColumn(ColumnNumber)))).ToList();
        }

        /// <summary>
        /// The columns a deletion in this one reaches: with the aliases when they are grouped
        /// (their hardware is linked), else this column alone.
        /// </summary>
        public List<IConfigByLAC> GetAliasedItemsAndSelfToDelete(bool grouped)
        {
            return grouped ? GetAliasedItemsAndSelf() : new List<IConfigByLAC> { this };
        }

        /// <summary>
        /// Circuits the column's boxes that are on none (the circuits made keep theirs): runs of
        /// neighbouring boxes of one product and facing, cut into circuits of as many boxes as the
        /// circuit mode names (one per box for powered speakers, which drive themselves).
        /// </summary>
        public void SetupCircuits()
        {
            List<Node> free = Items.OfType<Node>().Where(n => !Model.IsOnCircuit(n)).ToList();
            List<Node> group = new List<Node>();
            foreach (Node box in free)
            {
                SpeakerModel model = new SpeakerModel(box.ProductName);
                if (group.Count > 0 && (group[0].ProductName != box.ProductName || Model.IsRearFiring(group[0]) != Model.IsRearFiring(box)
                    || group.Count >= BoxesPerCircuit(model) || GetIndexOf(box) != GetIndexOf(group[group.Count - 1]) + 1))
                {
                    AddCircuit(new SpeakerModel(group[0].ProductName), group);
                    group = new List<Node>();
                }
                group.Add(box);
            }
            if (group.Count > 0) AddCircuit(new SpeakerModel(group[0].ProductName), group);
            Model.RefreshCircuit();
        }

        /// <summary>Drops the column's circuits and circuits all its boxes again (SetupCircuits).</summary>
        public void SetupAllCircuits()
        {
            Model.RemoveCircuits(GetCircuits());
            SetupCircuits();
        }

        /// <summary>
        /// Drops the column's circuits and makes one for each LAC group: the model and the boxes
        /// by LAC number (from 1, counted from the other end of the grid when its Y axis is
        /// inverted). With needsCustom the array's circuit modes become Custom so that the groups
        /// are kept. Boxes of no group get circuits by the circuit mode.
        /// </summary>
        public void SetupAllCircuits(List<Tuple<SpeakerModel, List<int>>> lacGroups, bool needsCustom)
        {
            Model.RemoveCircuits(GetCircuits());
            if (needsCustom)
            {
                TopBoxCircuitMode = BasicCircuitModes.Custom;
                SubWooferCircuitMode = BasicCircuitModes.Custom;
            }
            foreach (Tuple<SpeakerModel, List<int>> lacGroup in lacGroups)
            {
                List<Node> boxes = lacGroup.Item2.Select(i => Model.GetItemAtPosition(ColumnNumber, InvertYAxis ? Count - i : i - 1))
                    .OfType<Node>().Where(n => !Model.IsOnCircuit(n)).ToList();
                if (boxes.Count > 0) AddCircuit(lacGroup.Item1, boxes);
            }
            SetupCircuits();
        }

        private void AddCircuit(SpeakerModel model, List<Node> boxes)
        {
            SpeakerCircuit circuit = new SpeakerCircuit(Model.NextCircuitId(), model);
            foreach (Node box in boxes)
            {
                List<string> bands = BandsOf(model, box);
                for (int band = 0; band < bands.Count; band++)
                {
                    int index = circuit.Bandpasses.Count;
                    SpeakerBandpass bandpass = model.IsPowered
                        ? new PoweredSpeakerBandpass(box, bands[band], box.Key, band + 1, circuit.Id, index, null, null)
                        : new SpeakerBandpass(box, bands[band], circuit.Id, index, null, null);
                    bandpass.GuidId = Guid.NewGuid(); // the venue finds speaker channels by it
                    circuit.Bandpasses.Add(bandpass);
                }
            }
            Model.AddCircuit(circuit);
        }

        /// <summary>
        /// Boxes per circuit: one, two or three as the mode's name says; one for any other mode
        /// and for powered speakers (placeholder: the tree gives the span only for these modes).
        /// </summary>
        private int BoxesPerCircuit(SpeakerModel model)
        {
            if (model.IsPowered) return 1;
            switch (model.IsSub ? SubWooferCircuitMode : TopBoxCircuitMode)
            {
                case BasicCircuitModes.TwoBox:
                    return 2;
                case BasicCircuitModes.ThreeBox:
                    return 3;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// The channels a box brings into its circuit. Placeholder (the tree lists no bands per
        /// model), taken from the VRack wiring tables: subs S1 and S2 (one S1S2 when the subs are
        /// wired in parallel), a generic speaker its own bands, VTX V and VerTec three-way
        /// L1 L2 M H, the other VTX, VRX and SRX two-way LO MH, anything else one passive LOMH.
        /// </summary>
        private List<string> BandsOf(SpeakerModel model, Node box)
        {
            if (model.IsSub)
                return SubwooferMode == SubwooferModes.Parallel ? new List<string> { "S1S2" } : new List<string> { "S1", "S2" };
            IGenericSpeaker generic = SpeakerArrayHelpers.IsGenericSpeaker(box.ProductName) ? SpeakerArrayHelpers.GetGenericSpeaker(Model) : null;
            if (generic != null)
                return generic.Bands.Select(b => b.Type.ToString()).ToList();
            if (model.IsVTX_VSeries || model.IsVerTecSeries)
                return new List<string> { "L1", "L2", "M", "H" };
            if (model.IsVTX_ASeries || model.IsVTX_MSeries || model.IsVTX_FSeries || model.IsVRXSeries || model.IsSRXSeries)
                return new List<string> { "LO", "MH" };
            return new List<string> { "LOMH" };
        }
    }
}
