/*
 * Models the single-slot input mixer rack object, which has one class ID and a fixed len of 1.
 * Access rights come from two AC defaults keys, each naming a list of state variables through
 * ACDefaults.GetSVList. RevertToACDefaults and GetDefaultAccessRights read the same two lists in
 * the same order. Edit switches between a normal and a tablet mixer editor.
 */
using System;
using System.Windows.Forms;

using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

using VALVAVEL.telvero.UberRack.Editors;
using Foundation;

namespace VALVAVEL.telvero.UberRack
{
    public class InputMixerUberRackObject : UberRackObject
    {
        public InputMixerUberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
            : base(classID, col, row, vd)
        {
        }

        /// <summary>
        /// len is ignored; every instance gets the input mixer class.
        /// </summary>
        public static InputMixerUberRackObject CreateInstance(uint len, byte col, byte row, VirtualDevice vd)
        {
            return new InputMixerUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassInputMixer, col, row, vd);
        }

        public InputMixerUberRackObject(InputMixerUberRackObject obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Each state variable listed under the first key gets that key's rights from the node's AC
        /// defaults attribute. Then each one listed under the second key gets the second key's
        /// rights. Variables in neither list are left unchanged.
        /// </summary>
        public override void RevertToACDefaults()
        {
            UberRackNode node = (UberRackNode)Node;

            ushort[] svList = ACDefaults.GetSVList(0x01010100u);
            for (ushort i = 0; i < svList.Length; ++i)
                StateVariables[svList[i]].AccessRights = node.ACDefaultsAttribute.GetAccessRights(0x01010100u);

            svList = ACDefaults.GetSVList(0x01010200u);
            for (ushort i = 0; i < svList.Length; ++i)
                StateVariables[svList[i]].AccessRights = node.ACDefaultsAttribute.GetAccessRights(0x01010200u);
        }
        /// <summary>
        /// Searches the first key's list and then the second, returning the rights of the first key
        /// whose list holds svid. An svid in neither list gets 0x00.
        /// </summary>
        public override byte GetDefaultAccessRights(UInt16 svid)
        {
            UberRackNode node = (UberRackNode)Node;

            ushort[] svList = ACDefaults.GetSVList(0x01010100u);
            for (ushort i = 0; i < svList.Length; ++i)
                if (svList[i] == svid)
                    return node.ACDefaultsAttribute.GetAccessRights(0x01010100u);

            svList = ACDefaults.GetSVList(0x01010200u);
            for (ushort i = 0; i < svList.Length; ++i)
                if (svList[i] == svid)
                    return node.ACDefaultsAttribute.GetAccessRights(0x01010200u);

            return 0x00;
        }

        /// <summary>
        /// Only the single input mixer class matches.
        /// </summary>
        public override bool isSameClass(ushort classID)
        {
            if (classID == (UInt16)UberRackTables.eObjTypes.ObjClassInputMixer)
                return true;
            else
                return false;
        }

        #region UberRackObject Overrides

        public override UberRackObject.ObjectType Type
        {
            get
            {
                return UberRackObject.ObjectType.InputMixer;
            }
        }

        public override eObjectIcons ExplorerIcon
        {
            get
            {
                return eObjectIcons.QuadMixer;
            }
        }

        public override uint len
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Secondary opens the tablet editor and any other type opens the normal one. An open
        /// editor of the other kind is closed through Invoke, and a form is created only if _Form
        /// is null after that, so an editor of the right kind is reused.
        /// </summary>
        public override Utilities.FormProxy Edit(Foundation.FormTypes formType)
        {
            if (formType == Foundation.FormTypes.Secondary)
            {
                if (_Form is InMixNormal)
                    _Form.Invoke(new VoidNoParameters(_Form.Close));

                if (this._Form == null)
                    _Form = new InMixTablet(this);
            }
            else
            {
                if (_Form is InMixTablet)
                    _Form.Invoke(new VoidNoParameters(_Form.Close));

                if (this._Form == null)
                    _Form = new InMixNormal(this);
            }

            _Form.Closed += new EventHandler(Form_Closed);

            return new Utilities.FormProxy(_Form, new Utilities.FormId(Node.Address, VirtualDevice.Index, Address), new Utilities.FormsAvailable(3), formType);
        }

        #endregion
    }
}
