/*
 * Models a slot device built on a node with type code 206 and a slot index. Its constructor
 * creates ten sub-objects: general, levels and, for CH1 and CH2, Tx, RF, FX and channel objects.
 * Each sub-object is held three ways: in a typed field exposed by a property, in the base Objects
 * collection, and in ObjectsDict keyed by creation order from 0 to 9. Dispose first tears down
 * child devices, then empties the dictionary, then hands off to the base.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class VD_DSR700 : VELROVELVirtualDevice //SLOT device
    {
        #region Private Members

        /// <summary>
        /// Maps creation position to sub-object: each add uses the current Count as its key, so
        /// Obj_DSR_General is 0 and Obj_DSR_CH2 is 9. Set to null on Dispose, after which
        /// ObjectsDict returns null.
        /// </summary>
        private Dictionary<int, HodgeObject> m_objectsDict;

        /// <summary>
        /// These fields hold the same instances that sit in Objects and ObjectsDict. The public
        /// setters replace only the field and leave the entries in those two collections unchanged.
        /// </summary>
        private Obj_DSR_General m_Obj_DSR_General;
        private Obj_DSR_Levels m_Obj_DSR_Levels;
        private Obj_DSR_Tx_CH1 m_Obj_DSR_Tx_CH1;
        private Obj_DSR_Tx_CH2 m_Obj_DSR_Tx_CH2;
        private Obj_DSR_RF_CH1 m_Obj_DSR_RF_CH1;
        private Obj_DSR_RF_CH2 m_Obj_DSR_RF_CH2;
        private Obj_DSR_FX_CH1 m_Obj_DSR_FX_CH1;
        private Obj_DSR_FX_CH2 m_Obj_DSR_FX_CH2;
        private Obj_DSR_CH1 m_Obj_DSR_CH1;
        private Obj_DSR_CH2 m_Obj_DSR_CH2;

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

        /// <summary>
        /// The private setter stops outside code from swapping the dictionary, but callers can
        /// still change its entries through the returned reference.
        /// </summary>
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
        public Obj_DSR_General Obj_DSR_General
        {
            get
            {
                return m_Obj_DSR_General;
            }
            set
            {
                m_Obj_DSR_General = value;
            }
        }

        [Browsable(false)]
        public Obj_DSR_Levels Obj_DSR_Levels
        {
            get
            {
                return m_Obj_DSR_Levels;
            }
            set
            {
                m_Obj_DSR_Levels = value;
            }
        }

        [Browsable(false)]
        public Obj_DSR_Tx_CH1 Obj_DSR_Tx_CH1
        {
            get
            {
                return m_Obj_DSR_Tx_CH1;
            }
            set
            {
                m_Obj_DSR_Tx_CH1 = value;
            }
        }

        [Browsable(false)]
        public Obj_DSR_Tx_CH2 Obj_DSR_Tx_CH2
        {
            get
            {
                return m_Obj_DSR_Tx_CH2;
            }
            set
            {
                m_Obj_DSR_Tx_CH2 = value;
            }
        }

        [Browsable(false)]
        public Obj_DSR_RF_CH1 Obj_DSR_RF_CH1
        {
            get
            {
                return m_Obj_DSR_RF_CH1;
            }
            set
            {
                m_Obj_DSR_RF_CH1 = value;
            }
        }

        [Browsable(false)]
        public Obj_DSR_RF_CH2 Obj_DSR_RF_CH2
        {
            get
            {
                return m_Obj_DSR_RF_CH2;
            }
            set
            {
                m_Obj_DSR_RF_CH2 = value;
            }
        }

        [Browsable(false)]
        public Obj_DSR_FX_CH1 Obj_DSR_FX_CH1
        {
            get
            {
                return m_Obj_DSR_FX_CH1;
            }
            set
            {
                m_Obj_DSR_FX_CH1 = value;
            }
        }

        [Browsable(false)]
        public Obj_DSR_FX_CH2 Obj_DSR_FX_CH2
        {
            get
            {
                return m_Obj_DSR_FX_CH2;
            }
            set
            {
                m_Obj_DSR_FX_CH2 = value;
            }
        }

        [Browsable(false)]
        public Obj_DSR_CH1 Obj_DSR_CH1
        {
            get
            {
                return m_Obj_DSR_CH1;
            }
            set
            {
                m_Obj_DSR_CH1 = value;
            }
        }

        [Browsable(false)]
        public Obj_DSR_CH2 Obj_DSR_CH2
        {
            get
            {
                return m_Obj_DSR_CH2;
            }
            set
            {
                m_Obj_DSR_CH2 = value;
            }
        }



        #endregion

        /// <summary>
        /// The base receives type code 206, the slot index and the owning node. The index also
        /// feeds the name, so index 3 gives "DSR700 Slot 3".
        /// </summary>
        public VD_DSR700(TELTANEX.VALRIBEX.Storage.Node node, byte index) :
        base(206, (byte)index, node)
        {
            this.Name = "DSR700 Slot " + index;

            // Must exist before the first sub-object is added, because each add reads
            // ObjectsDict.Count for its key.
            ObjectsDict = new Dictionary<int, HodgeObject>();

            // Create sub-objects
            Obj_DSR_General obj1 = new Obj_DSR_General(this);
            m_Obj_DSR_General = obj1;
            this.Objects.Add(obj1);
            // The count before the add becomes the key, so keys stay contiguous. Reordering these
            // blocks changes which key each sub-object gets.
            ObjectsDict.Add(ObjectsDict.Count, obj1);

            // Create sub-objects
            Obj_DSR_Levels obj2 = new Obj_DSR_Levels(this);
            m_Obj_DSR_Levels = obj2;
            this.Objects.Add(obj2);
            ObjectsDict.Add(ObjectsDict.Count, obj2);

            // Create sub-objects
            Obj_DSR_Tx_CH1 obj3 = new Obj_DSR_Tx_CH1(this);
            m_Obj_DSR_Tx_CH1 = obj3;
            this.Objects.Add(obj3);
            ObjectsDict.Add(ObjectsDict.Count, obj3);

            // Create sub-objects
            Obj_DSR_Tx_CH2 obj4 = new Obj_DSR_Tx_CH2(this);
            m_Obj_DSR_Tx_CH2 = obj4;
            this.Objects.Add(obj4);
            ObjectsDict.Add(ObjectsDict.Count, obj4);

            // Create sub-objects
            Obj_DSR_RF_CH1 obj5 = new Obj_DSR_RF_CH1(this);
            m_Obj_DSR_RF_CH1 = obj5;
            this.Objects.Add(obj5);
            ObjectsDict.Add(ObjectsDict.Count, obj5);

            // Create sub-objects
            Obj_DSR_RF_CH2 obj6 = new Obj_DSR_RF_CH2(this);
            m_Obj_DSR_RF_CH2 = obj6;
            this.Objects.Add(obj6);
            ObjectsDict.Add(ObjectsDict.Count, obj6);

            // Create sub-objects
            Obj_DSR_FX_CH1 obj7 = new Obj_DSR_FX_CH1(this);
            m_Obj_DSR_FX_CH1 = obj7;
            this.Objects.Add(obj7);
            ObjectsDict.Add(ObjectsDict.Count, obj7);

            // Create sub-objects
            Obj_DSR_FX_CH2 obj8 = new Obj_DSR_FX_CH2(this);
            m_Obj_DSR_FX_CH2 = obj8;
            this.Objects.Add(obj8);
            ObjectsDict.Add(ObjectsDict.Count, obj8);

            // Create sub-objects
            Obj_DSR_CH1 obj9 = new Obj_DSR_CH1(this);
            m_Obj_DSR_CH1 = obj9;
            this.Objects.Add(obj9);
            ObjectsDict.Add(ObjectsDict.Count, obj9);

            // Create sub-objects
            Obj_DSR_CH2 obj10 = new Obj_DSR_CH2(this);
            m_Obj_DSR_CH2 = obj10;
            this.Objects.Add(obj10);
            ObjectsDict.Add(ObjectsDict.Count, obj10);

        }

        /// <summary>
        /// Disposes each non-null child device, clears Devices, then clears and drops the
        /// dictionary, and calls base.Dispose last. Sub-objects are not disposed here; they are
        /// only removed from the dictionary.
        /// </summary>
        public override void Dispose()
        {
            // When Devices is null, only the dictionary and base cleanup run.
            if (this.Devices != null)
            {
                foreach (VELROVELDevice dev in Devices)
                {
                    if (dev != null)
                        dev.Dispose();
                }
                // Cleared after the loop, so the foreach never enumerates a collection that is
                // being changed.
                this.Devices.Clear();
            }

            // A second Dispose call skips this block, because the field is set to null below.
            if (m_objectsDict != null)
            {
                m_objectsDict.Clear();
                m_objectsDict = null;
            }

            base.Dispose();
        }

    }
}
