/*
 * Models the wire rack object, a single-slot object with one class ID and len fixed at 1. It
 * overrides neither the access rights defaults nor the explorer icon, and it edits through the
 * generic default object editor.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

using VALVAVEL.telvero.UberRack.Editors;

namespace VALVAVEL.telvero.UberRack
{
    public class WireUberRackObject : UberRackObject
    {
        public WireUberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
            : base(classID, col, row, vd)
        {
        }

        /// <summary>
        /// len is ignored; the wire class is always used.
        /// </summary>
        public static WireUberRackObject CreateInstance(uint len, byte col, byte row, VirtualDevice vd)
        {
            return new WireUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassWire, col, row, vd);
        }

        public WireUberRackObject(WireUberRackObject obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Only the single wire class matches.
        /// </summary>
        public override bool isSameClass(ushort classID)
        {
            if (classID == (UInt16)UberRackTables.eObjTypes.ObjClassWire)
                return true;
            else
                return false;
        }

        #region UberRackObject Overrides

        public override UberRackObject.ObjectType Type
        {
            get
            {
                return UberRackObject.ObjectType.Wire;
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
        /// Creates the default editor on the first call and reuses it after that. Only one form is
        /// offered, and the proxy always reports Primary whatever formType was requested.
        /// </summary>
        public override Utilities.FormProxy Edit(Foundation.FormTypes formType)
        {
            if (this._Form == null)
            {
                _Form = new DefaultObjectEditor(this);
                _Form.Closed += new EventHandler(Form_Closed);
            }

            return new Utilities.FormProxy(_Form, new Utilities.FormId(Node.Address, VirtualDevice.Index, Address), new Utilities.FormsAvailable(1), Foundation.FormTypes.Primary);
        }
        #endregion
    }
}
