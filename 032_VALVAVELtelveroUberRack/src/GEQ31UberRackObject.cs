/*
 * Models a 31-band graphic EQ rack object whose channel count (1 to 4) is encoded in its class ID.
 * CreateInstance maps a count to a class ID, and len maps the class ID back to the count. Both
 * constructors call InitializeObject after the base constructor. That wires the 31 slider state
 * variables and the FlatRestore state variable to handlers that, while the node is offline, keep
 * the sliders and their stored FdrVal copies in step with the FlatRestore switch. Edit opens
 * either a normal or a tablet editor, closing the other kind first, and the buddy overrides put
 * the sliders in one crosspoint group.
 */
using System;
using System.Windows.Forms;

using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

using VALVAVEL.telvero.UberRack.Editors;
using Foundation;
using dbxObjectIconPanel = VALVAVEL.telvero.UberRack.telveroObjectIconPanel;

namespace VALVAVEL.telvero.UberRack
{
    public class GEQ31UberRackObject : UberRackObject
    {
        public GEQ31UberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
            : base(classID, col, row, vd)
        {
            InitializeObject();
        }

        /// <summary>
        /// Copy constructor; it repeats InitializeObject so that the copy's own state variables get
        /// the slider and FlatRestore handlers too.
        /// </summary>
        public GEQ31UberRackObject(GEQ31UberRackObject obj)
            : base(obj)
        {
            InitializeObject();
        }

        /// <summary>
        /// Gives every state variable the same access rights from the node's AC defaults attribute.
        /// One key is used for objects in column 3 and another for every other column, so the
        /// rights depend only on Column, never on the state variable.
        /// </summary>
        public override void RevertToACDefaults()
        {
            UberRackNode node = (UberRackNode)Node;

            if (Column == 3)
            {
                for (ushort i = 0; i < StateVariables.Count; ++i)
                    StateVariables[i].AccessRights = node.ACDefaultsAttribute.GetAccessRights(0x02000000u);
            }
            else
            {
                for (ushort i = 0; i < StateVariables.Count; ++i)
                    StateVariables[i].AccessRights = node.ACDefaultsAttribute.GetAccessRights(0x03010000u);
            }
        }
        /// <summary>
        /// Agrees with RevertToACDefaults: svid is ignored and the result depends only on whether
        /// Column is 3.
        /// </summary>
        public override byte GetDefaultAccessRights(UInt16 svid)
        {
            UberRackNode node = (UberRackNode)Node;

            if (Column == 3)
                return node.ACDefaultsAttribute.GetAccessRights(0x02000000u);
            else
                return node.ACDefaultsAttribute.GetAccessRights(0x03010000u);
        }

        /// <summary>
        /// Maps a channel count to a class ID: 1 Mono, 2 Stereo, 3 Tri, 4 Quad. Any other len,
        /// including 0, returns null, so callers must check the result. The len property reverses
        /// this; for example CreateInstance(3, ...) gives a Tri object whose len is 3.
        /// </summary>
        public static GEQ31UberRackObject CreateInstance(uint len, byte col, byte row, VirtualDevice vd)
        {
            switch (len)
            {
                case 1:
                    return new GEQ31UberRackObject((ushort)UberRackTables.eObjTypes.ObjClassGEQ31Mono, col, row, vd);
                case 2:
                    return new GEQ31UberRackObject((ushort)UberRackTables.eObjTypes.ObjClassGEQ31Stereo, col, row, vd);
                case 3:
                    return new GEQ31UberRackObject((ushort)UberRackTables.eObjTypes.ObjClassGEQ31Tri, col, row, vd);
                case 4:
                    return new GEQ31UberRackObject((ushort)UberRackTables.eObjTypes.ObjClassGEQ31Quad, col, row, vd);
            }
            return null;
        }

        /// <summary>
        /// True for all four GEQ31 widths, so objects with different channel counts count as the
        /// same class.
        /// </summary>
        public override bool isSameClass(ushort classID)
        {
            if (classID == (ushort)UberRackTables.eObjTypes.ObjClassGEQ31Mono
                || classID == (ushort)UberRackTables.eObjTypes.ObjClassGEQ31Stereo
                || classID == (ushort)UberRackTables.eObjTypes.ObjClassGEQ31Tri
                || classID == (ushort)UberRackTables.eObjTypes.ObjClassGEQ31Quad)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Allows pasting from the Show GEQ31 classes of any width as well as from any plain GEQ31
        /// class. Width is not compared, so a Mono source passes for a Quad target.
        /// </summary>
        public override bool IsPasteAllowed(UInt16 classID)
        {
            if (classID == (UInt16)UberRackTables.eObjTypes.ObjClassShowGEQ31Mono
                || classID == (UInt16)UberRackTables.eObjTypes.ObjClassShowGEQ31Stereo
                || classID == (UInt16)UberRackTables.eObjTypes.ObjClassShowGEQ31Tri
                || classID == (UInt16)UberRackTables.eObjTypes.ObjClassShowGEQ31Quad)
                return true;
            else
                return isSameClass(classID);
        }

        #region UberRackObject Overrides
        public override ObjectType Type
        {
            get
            {
                return ObjectType.GEQ;
            }
        }

        public override eObjectIcons ExplorerIcon
        {
            get
            {
                return eObjectIcons.GEQ;
            }
        }

        /// <summary>
        /// Channel count derived from ClassID; any class ID outside the four GEQ31 classes yields
        /// 0.
        /// </summary>
        public override uint len
        {
            get
            {
                switch ((UberRackTables.eObjTypes)ClassID)
                {
                    case UberRackTables.eObjTypes.ObjClassGEQ31Mono:
                        return (1);
                    case UberRackTables.eObjTypes.ObjClassGEQ31Stereo:
                        return (2);
                    case UberRackTables.eObjTypes.ObjClassGEQ31Tri:
                        return (3);
                    case UberRackTables.eObjTypes.ObjClassGEQ31Quad:
                        return (4);
                }
                return (0);
            }
        }

        /// <summary>
        /// Secondary requests get the tablet editor and all others get the normal one. An open
        /// editor of the other kind is closed on its own UI thread through Invoke. A new form is
        /// created only if _Form is null afterwards, so the switch relies on the close having
        /// cleared _Form; an editor of the right kind is reused as is.
        /// </summary>
        public override Utilities.FormProxy Edit(Foundation.FormTypes formType)
        {
            if (formType == Foundation.FormTypes.Secondary)
            {
                if (_Form is GEQNormal)
                    _Form.Invoke(new VoidNoParameters(_Form.Close));

                if (this._Form == null)
                    _Form = new GEQTablet(this);
            }
            else
            {
                if (_Form is GEQTablet)
                    _Form.Invoke(new VoidNoParameters(_Form.Close));

                if (this._Form == null)
                    _Form = new GEQNormal(this);
            }

            // Hooks the base Form_Closed handler before the form is handed out, wrapped in a
            // FormProxy keyed by node address, virtual device index and object address.
            _Form.Closed += new EventHandler(Form_Closed);

            return new Utilities.FormProxy(_Form, new Utilities.FormId(Node.Address, VirtualDevice.Index, Address), new Utilities.FormsAvailable(3), formType);
        }
        #endregion

        /// <summary>
        /// Assumes the slider IDs from svGEQ31Slider to svGEQ31Slider30 are contiguous; the
        /// inclusive bound covers 31 sliders. This must run after the base constructor has filled
        /// StateVariables.
        /// </summary>
        protected void InitializeObject()
        {
            for (ushort i = (ushort)UberRackTables.eSvIds.svGEQ31Slider; i <= (ushort)UberRackTables.eSvIds.svGEQ31Slider30; ++i)
                StateVariables[i].SvChanged += new SvChangeHandler(GainChanged);

            ushort fr = (ushort)UberRackTables.eSvIds.svGEQ31FlatRestore;
            StateVariables[fr].SvChanged += new SvChangeHandler(FlatRestoreChanged);
        }

        /// <summary>
        /// When an offline user moves a slider to a nonzero value through a control other than the
        /// object icon panel, the FlatRestore switch is cleared and its change announced, provided
        /// FlatRestore is writeable. Moves to exactly 0, online edits and changes from other
        /// senders leave it alone.
        /// </summary>
        private void GainChanged(object sender, StateVariable sv, Foundation.eSvChangeType type)
        {
            if (type == Foundation.eSvChangeType.FromControl && sender is TeltaNexControl && !(sender is dbxObjectIconPanel))
            {
                if (!Node.Online && sv.UnitValue != 0.0)
                {
                    UberRackSV autoOff = (UberRackSV)StateVariables[(ushort)UberRackTables.eSvIds.svGEQ31FlatRestore];
                    if (autoOff.IsWriteable)
                    {
                        autoOff.UnitValue = 0;
                        autoOff.FireChangeNotification(this, Foundation.eSvChangeType.FromControl);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only offline and only for control edits other than the icon panel. Turning
        /// FlatRestore on (unit value 1.0) saves each slider value into its matching FdrVal state
        /// variable and zeroes the slider; any other value copies FdrVal back into the slider.
        /// Example: slider 5 at v with FlatRestore switched on leaves FdrVal 5 at v and slider 5 at
        /// 0, and switching it off puts v back.
        /// </summary>
        private void FlatRestoreChanged(object sender, StateVariable sv, Foundation.eSvChangeType type)
        {
            if (type == Foundation.eSvChangeType.FromControl && sender is TeltaNexControl && !(sender is dbxObjectIconPanel))
            {
                if (!Node.Online)
                {
                    // i counts bands up to virtual_geq31_len, while j and k walk the slider and
                    // FdrVal ID ranges in parallel. This assumes both ranges are contiguous and
                    // aligned band for band.
                    ushort i = 0, j = (ushort)UberRackTables.eSvIds.svGEQ31Slider;
                    ushort k = (ushort)UberRackTables.eSvIds.svGEQ31FdrVal;

                    // Copy flat-referenced gain to the actual gain and include the FlatRef enable in the process.
                    while (i < UberRackTables.virtual_geq31_len)
                    {
                        StateVariable slider = StateVariables[j];
                        StateVariable val = StateVariables[k];

                        if (sv.UnitValue == 1.0)
                        {
                            val.Value = slider.Value;
                            slider.UnitValue = 0;
                        }
                        else
                            slider.Value = val.Value;

                        // Both notifications are sent for every band. Sliders zeroed above fire
                        // with a unit value of 0, so GainChanged does not clear FlatRestore in
                        // response to them.
                        slider.FireChangeNotification(this, Foundation.eSvChangeType.FromControl);
                        val.FireChangeNotification(this, Foundation.eSvChangeType.FromControl);

                        ++i; ++j; ++k;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one buddy group of exactly 32 entries, which the sized initializer enforces at
        /// compile time: an initial 0 followed by the 31 slider IDs.
        /// </summary>
        protected override void InitializeBuddyList()
        {
            _svBuddyLists = new int[1][];
            _svBuddyLists[0] = new int[32] { 0,
				(int)UberRackTables.eSvIds.svGEQ31Slider, (int)UberRackTables.eSvIds.svGEQ31Slider1, (int)UberRackTables.eSvIds.svGEQ31Slider2,
				(int)UberRackTables.eSvIds.svGEQ31Slider3, (int)UberRackTables.eSvIds.svGEQ31Slider4, (int)UberRackTables.eSvIds.svGEQ31Slider5,
				(int)UberRackTables.eSvIds.svGEQ31Slider6, (int)UberRackTables.eSvIds.svGEQ31Slider7, (int)UberRackTables.eSvIds.svGEQ31Slider8,
				(int)UberRackTables.eSvIds.svGEQ31Slider9, (int)UberRackTables.eSvIds.svGEQ31Slider10, (int)UberRackTables.eSvIds.svGEQ31Slider11,
				(int)UberRackTables.eSvIds.svGEQ31Slider12, (int)UberRackTables.eSvIds.svGEQ31Slider13, (int)UberRackTables.eSvIds.svGEQ31Slider14,
				(int)UberRackTables.eSvIds.svGEQ31Slider15, (int)UberRackTables.eSvIds.svGEQ31Slider16, (int)UberRackTables.eSvIds.svGEQ31Slider17,
				(int)UberRackTables.eSvIds.svGEQ31Slider18, (int)UberRackTables.eSvIds.svGEQ31Slider19, (int)UberRackTables.eSvIds.svGEQ31Slider20,
				(int)UberRackTables.eSvIds.svGEQ31Slider21, (int)UberRackTables.eSvIds.svGEQ31Slider22, (int)UberRackTables.eSvIds.svGEQ31Slider23,
				(int)UberRackTables.eSvIds.svGEQ31Slider24, (int)UberRackTables.eSvIds.svGEQ31Slider25, (int)UberRackTables.eSvIds.svGEQ31Slider26,
				(int)UberRackTables.eSvIds.svGEQ31Slider27, (int)UberRackTables.eSvIds.svGEQ31Slider28, (int)UberRackTables.eSvIds.svGEQ31Slider29,
				(int)UberRackTables.eSvIds.svGEQ31Slider30,
			};
        }

        public override BuddyProcessingGroups BuddyProcessingGroup
        {
            get
            {
                // Crosspoint 
                return BuddyProcessingGroups.Crosspoint;
            }
        }

        /// <summary>
        /// ID 0 gets Balance and every other ID gets Update; 0 is also the first entry in the buddy
        /// list.
        /// </summary>
        public override BuddyType GetBuddyType(ushort svId)
        {
            if (svId == 0)
                return BuddyType.Balance;
            else
                return BuddyType.Update;
        }
    }
}
