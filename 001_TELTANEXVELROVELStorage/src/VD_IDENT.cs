/*
 * Models a slot device built with type code 204, a slot index and a node. It holds a single
 * general sub-object, kept in a typed field, in the base Objects collection and in ObjectsDict
 * under key 0. Dispose disposes and clears any child devices, then clears and drops the
 * dictionary, then calls the base.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TELTANEX.VELROVEL.Storage
{
    public class VD_IDENT : VELROVELVirtualDevice //SLOT device
    {
        #region Private Members

        private Dictionary<int, HodgeObject> m_objectsDict;

        private Obj_IDENT_General m_Obj_IDENT_General;

        #endregion


        #region Public Members

        //version of generation-line
        [Browsable(false)]
        public string VersionOfGeneration
        {
            get
            {
                return "11 05 17-15:14";
            }

        }

        [Browsable(false), ReadOnly(true)]
        public Dictionary<int, HodgeObject> ObjectsDict
        {
            get
            {
                return m_objectsDict;
            }
            private set
            {
                m_objectsDict = value;
            }

        }


        [Browsable(false)]
        public Obj_IDENT_General Obj_IDENT_General
        {
            get
            {
                return m_Obj_IDENT_General;
            }
            set
            {
                m_Obj_IDENT_General = value;
            }
        }



        #endregion

        public VD_IDENT(TELTANEX.VALRIBEX.Storage.Node node, byte index) :
        base(204, (byte)index, node)
        {
            // Index 2, for example, gives the name "IDENT Slot 2".
            this.Name = "IDENT Slot " + index;

            ObjectsDict = new Dictionary<int, HodgeObject>();

            // Create sub-objects
            Obj_IDENT_General obj1 = new Obj_IDENT_General(this);
            m_Obj_IDENT_General = obj1;
            this.Objects.Add(obj1);
            // The key is the count before the add, so this single sub-object gets key 0.
            ObjectsDict.Add(ObjectsDict.Count, obj1);

        }

        public override void Dispose()
        {
            if (this.Devices != null)
            {
                foreach (VELROVELDevice dev in Devices)
                {
                    if (dev != null)
                        dev.Dispose();
                }
                // Cleared only after the loop ends, so the enumeration never sees the collection
                // change.
                this.Devices.Clear();
            }

            if (m_objectsDict != null)
            {
                m_objectsDict.Clear();
                // Setting the field to null makes a repeated Dispose skip this block.
                m_objectsDict = null;
            }

            base.Dispose();
        }

    }
}
