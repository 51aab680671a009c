/*
 * Models the single-slot input router rack object, with one class ID and a fixed len of 1. Its
 * default access rights come from two AC defaults keys whose state variable lists are read through
 * ACDefaults.GetSVList. RevertToACDefaults and GetDefaultAccessRights read them in the same order.
 * It has only one editor, so Edit ignores the requested form type.
 */
using System;
using System.Windows.Forms;

using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

using VALVAVEL.telvero.UberRack.Editors;
using Foundation;

namespace VALVAVEL.telvero.UberRack
{
    public class InputRouterUberRackObject : UberRackObject
    {
       public InputRouterUberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
            : base(classID, col, row, vd)
        {
        }

        /// <summary>
        /// Always creates the input router class; len is not used.
        /// </summary>
        public static InputRouterUberRackObject CreateInstance(uint len, byte col, byte row, VirtualDevice vd)
        {
            return new InputRouterUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassInputRouter, col, row, vd);
        }

        public InputRouterUberRackObject(InputRouterUberRackObject obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Applies each key's rights to the state variables in that key's list, first key first;
        /// other state variables keep their current rights.
        /// </summary>
        public override void RevertToACDefaults()
        {
            UberRackNode node = (UberRackNode)Node;

            ushort[] svList = ACDefaults.GetSVList(0x01020100u);
            for (ushort i = 0; i < svList.Length; ++i)
                StateVariables[svList[i]].AccessRights = node.ACDefaultsAttribute.GetAccessRights(0x01020100u);

            svList = ACDefaults.GetSVList(0x01020200u);
            for (ushort i = 0; i < svList.Length; ++i)
                StateVariables[svList[i]].AccessRights = node.ACDefaultsAttribute.GetAccessRights(0x01020200u);
        }
        /// <summary>
        /// Returns the rights of the first key whose list contains svid, or 0x00 when neither list
        /// does.
        /// </summary>
        public override byte GetDefaultAccessRights(UInt16 svid)
        {
            UberRackNode node = (UberRackNode)Node;

            ushort[] svList = ACDefaults.GetSVList(0x01020100u);
            for (ushort i = 0; i < svList.Length; ++i)
                if (svList[i] == svid)
                    return node.ACDefaultsAttribute.GetAccessRights(0x01020100u);

            svList = ACDefaults.GetSVList(0x01020200u);
            for (ushort i = 0; i < svList.Length; ++i)
                if (svList[i] == svid)
                    return node.ACDefaultsAttribute.GetAccessRights(0x01020200u);

            return 0x00;
        }

        public override bool isSameClass(ushort classID)
        {
            if (classID == (UInt16)UberRackTables.eObjTypes.ObjClassInputRouter)
                return true;
            else
                return false;
        }

        #region UberRackObject Overrides

        public override UberRackObject.ObjectType Type
        {
            get
            {
                return UberRackObject.ObjectType.InputRouter;
            }
        }

        public override eObjectIcons ExplorerIcon
        {
            get
            {
                return eObjectIcons.QuadRtr;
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
        /// Creates the normal router editor on the first call and hooks Form_Closed only then;
        /// later calls reuse it. The proxy always reports the Primary form type, whatever formType
        /// was asked for.
        /// </summary>
        public override Utilities.FormProxy Edit(Foundation.FormTypes formType)
        {
            if (this._Form == null)
            {
                this._Form = new InRouteNormal(this);
                _Form.Closed += new EventHandler(Form_Closed);
            }

            return new Utilities.FormProxy(_Form, new Utilities.FormId(Node.Address, VirtualDevice.Index, Address), new Utilities.FormsAvailable(1), Foundation.FormTypes.Primary);
        }

        #endregion
    }
}
