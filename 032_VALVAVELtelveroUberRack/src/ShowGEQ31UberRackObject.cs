/*
 * Models the Show variant of the 31-band graphic EQ rack object. It uses its own four class IDs
 * for 1 to 4 channels, but the same GEQ type, icon, editors and GEQ31 state variable IDs as the
 * plain variant. Both constructors subscribe the slider and FlatRestore handlers. While offline,
 * these clear FlatRestore when a slider is raised, and save or restore slider values through the
 * FdrVal state variables when FlatRestore flips. Paste accepts both plain and Show GEQ31 classes,
 * and no buddy overrides are defined.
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
    public class ShowGEQ31UberRackObject : UberRackObject
    {
        public ShowGEQ31UberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
            : base(classID, col, row, vd)
        {
            InitializeObject();
        }

        /// <summary>
        /// The copy subscribes its own handlers by running InitializeObject again.
        /// </summary>
        public ShowGEQ31UberRackObject(ShowGEQ31UberRackObject obj)
            : base(obj)
        {
            InitializeObject();
        }

        /// <summary>
        /// Same column rule as the plain GEQ31: column 3 uses one AC defaults key and every other
        /// column uses another, applied to every state variable.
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
        /// svid is unused; only Column decides the rights returned.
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
        /// len 1 to 4 picks Mono, Stereo, Tri or Quad, and any other len returns null. len on the
        /// new object returns the same count.
        /// </summary>
        public static ShowGEQ31UberRackObject CreateInstance(uint len, byte col, byte row, VirtualDevice vd)
        {
            switch (len)
            {
                case 1:
                    return new ShowGEQ31UberRackObject((ushort)UberRackTables.eObjTypes.ObjClassShowGEQ31Mono, col, row, vd);
                case 2:
                    return new ShowGEQ31UberRackObject((ushort)UberRackTables.eObjTypes.ObjClassShowGEQ31Stereo, col, row, vd);
                case 3:
                    return new ShowGEQ31UberRackObject((ushort)UberRackTables.eObjTypes.ObjClassShowGEQ31Tri, col, row, vd);
                case 4:
                    return new ShowGEQ31UberRackObject((ushort)UberRackTables.eObjTypes.ObjClassShowGEQ31Quad, col, row, vd);
            }
            return null;
        }

        public override bool isSameClass(ushort classID)
        {
            if (classID == (UInt16)UberRackTables.eObjTypes.ObjClassShowGEQ31Mono
                || classID == (UInt16)UberRackTables.eObjTypes.ObjClassShowGEQ31Stereo
                || classID == (UInt16)UberRackTables.eObjTypes.ObjClassShowGEQ31Tri
                || classID == (UInt16)UberRackTables.eObjTypes.ObjClassShowGEQ31Quad)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Accepts the plain GEQ31 classes of any width, then falls back to isSameClass for the
        /// Show classes.
        /// </summary>
        public override bool IsPasteAllowed(UInt16 classID)
        {
            if (classID == (UInt16)UberRackTables.eObjTypes.ObjClassGEQ31Mono
                || classID == (UInt16)UberRackTables.eObjTypes.ObjClassGEQ31Stereo
                || classID == (UInt16)UberRackTables.eObjTypes.ObjClassGEQ31Tri
                || classID == (UInt16)UberRackTables.eObjTypes.ObjClassGEQ31Quad)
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
        /// Returns 0 when ClassID is not one of the four Show GEQ31 classes, for example a plain
        /// GEQ31 class ID.
        /// </summary>
        public override uint len
        {
            get
            {
                switch ((UberRackTables.eObjTypes)ClassID)
                {
                    case UberRackTables.eObjTypes.ObjClassShowGEQ31Mono:
                        return (1);
                    case UberRackTables.eObjTypes.ObjClassShowGEQ31Stereo:
                        return (2);
                    case UberRackTables.eObjTypes.ObjClassShowGEQ31Tri:
                        return (3);
                    case UberRackTables.eObjTypes.ObjClassShowGEQ31Quad:
                        return (4);
                }
                return (0);
            }
        }

        /// <summary>
        /// Picks the tablet editor for Secondary and the normal editor otherwise. An open editor of
        /// the other kind is closed via Invoke first, and a form is created only when _Form is
        /// null.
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

            _Form.Closed += new EventHandler(Form_Closed);

            return new Utilities.FormProxy(_Form, new Utilities.FormId(Node.Address, VirtualDevice.Index, Address), new Utilities.FormsAvailable(3), formType);

        }
        #endregion

        /// <summary>
        /// Subscribes GainChanged to each slider ID from svGEQ31Slider through svGEQ31Slider30
        /// inclusive, which relies on those IDs being contiguous. FlatRestoreChanged is subscribed
        /// to the FlatRestore variable.
        /// </summary>
        protected void InitializeObject()
        {
            for (ushort i = (ushort)UberRackTables.eSvIds.svGEQ31Slider; i <= (ushort)UberRackTables.eSvIds.svGEQ31Slider30; ++i)
                StateVariables[i].SvChanged += new SvChangeHandler(GainChanged);

            ushort fr = (ushort)UberRackTables.eSvIds.svGEQ31FlatRestore;
            StateVariables[fr].SvChanged += new SvChangeHandler(FlatRestoreChanged);
        }

        /// <summary>
        /// A nonzero offline slider edit from a control other than the icon panel turns a writeable
        /// FlatRestore off and re-announces it as a control change.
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
        /// With the node offline, a unit value of exactly 1.0 stores each slider in its FdrVal
        /// partner and sets the slider to 0. Any other value writes FdrVal back to the slider, and
        /// both are then notified. Bands run from 0 to virtual_geq31_len, with slider and FdrVal
        /// IDs advancing together.
        /// </summary>
        private void FlatRestoreChanged(object sender, StateVariable sv, Foundation.eSvChangeType type)
        {
            if (type == Foundation.eSvChangeType.FromControl && sender is TeltaNexControl && !(sender is dbxObjectIconPanel))
            {
                if (!Node.Online)
                {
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

                        slider.FireChangeNotification(this, Foundation.eSvChangeType.FromControl);
                        val.FireChangeNotification(this, Foundation.eSvChangeType.FromControl);

                        ++i; ++j; ++k;
                    }
                }
            }
        }
    }
}
