/*
 * Builds the virtual device for one UDD slot. It always passes the fixed vdid 203 to the base,
 * together with the caller's index and node. It creates a single general object and registers it
 * in a typed field, in the base Objects collection and in ObjectsDict. Dispose disposes child
 * devices, drops the dictionary and then calls the base cleanup.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using TELTANEX.VALRIBEX.Storage;
using Foundation;
using Foundation.Interfaces.VELROVEL;

namespace TELTANEX.VELROVEL.Storage {
    public class VD_UDD : VELROVELVirtualDevice {
        // ------------------------------------------------------------ Version Info
        [Browsable(false)]
        public new string VersionOfGeneration{
            get { return "11 05 17-15:14"; }
        }

        // ------------------------------------------------------------ Objects

        private Dictionary<int, HodgeObject> m_objectsDict;
        [Browsable(false)]
        [ReadOnly(true)]
        public Dictionary<int, HodgeObject> ObjectsDict {
            get { return m_objectsDict; }
            private set { this.m_objectsDict = value; }
        }

        private Obj_UDD_General m_Obj_UDD_General;
        [Browsable(false)]
        public Obj_UDD_General Obj_UDD_General {
            get { return m_Obj_UDD_General; }
            set { m_Obj_UDD_General = value; }
        }

        // ------------------------------------------------------------ Constructor
        public VD_UDD(Node node, byte index)
            : base(203, index, node) {
            Name = "UDD Slot " + index.ToString();

            // The dictionary is created before the single Add below, and its key comes from Count.
            // The only entry therefore gets key 0.
            ObjectsDict = new Dictionary<int, HodgeObject>();

            //General
            Obj_UDD_General obj_UDD_General = new Obj_UDD_General(this);
            m_Obj_UDD_General = obj_UDD_General;
            Objects.Add(obj_UDD_General);
            ObjectsDict.Add(ObjectsDict.Count, obj_UDD_General);

        }

        /// <summary>
        /// Cleanup the device so it can be removed from memory
        /// </summary>
        public override void Dispose() {
            // Each non-null child device is disposed before the list is cleared.
            if (this.Devices != null) {
                foreach (VELROVELDevice tempDevice in Devices) {
                    if (tempDevice != null)
                        tempDevice.Dispose();
                }
                Devices.Clear();
            }

            // After this step ObjectsDict returns null, while Obj_UDD_General still holds its
            // object.
            if (this.m_objectsDict != null) {
                this.m_objectsDict.Clear();
                this.m_objectsDict = null;
            }

            // The base cleanup runs after the local collections are released.
            base.Dispose(); 
        }
    }
}
