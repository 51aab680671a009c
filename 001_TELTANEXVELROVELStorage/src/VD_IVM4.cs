/*
 * Models a slot device built with type code 202, a slot index and a node. It creates six
 * sub-objects in a fixed order: general, frequency, display, level meters, audio and country. Each
 * one is held in a typed field behind a public property, appended to the base Objects collection,
 * and added to ObjectsDict with its creation position as key, from 0 for general to 5 for country.
 * Dispose disposes and clears child devices, empties and nulls the dictionary, then defers to the
 * base.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TELTANEX.VELROVEL.Storage
{
    public class VD_IVM4 : VELROVELVirtualDevice //SLOT device
    {
        #region Private Members

        /// <summary>
        /// Position-keyed view of the sub-objects. It becomes null after Dispose, so ObjectsDict
        /// then returns null.
        /// </summary>
        private Dictionary<int, HodgeObject> m_objectsDict;

        /// <summary>
        /// After construction, these fields and the Objects collection point at the same instances.
        /// A property setter swaps only the field.
        /// </summary>
        private Obj_IVM_General m_Obj_General;
        private Obj_IVM_Frequency m_Obj_Frequency;
        private Obj_IVM_Display m_Obj_Display;
        private Obj_IVM_Levelmeters m_Obj_Levelmeters;
        private Obj_IVM_Audio m_Obj_Audio;
        private Obj_IVM_Country m_Obj_Country;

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
        /// Callers cannot replace the dictionary, because the setter is private, but they can still
        /// change its entries through the returned reference.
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
        public Obj_IVM_General Obj_General
        {
            get
            {
                return m_Obj_General;
            }
            set
            {
                m_Obj_General = value;
            }
        }

        [Browsable(false)]
        public Obj_IVM_Frequency Obj_Frequency
        {
            get
            {
                return m_Obj_Frequency;
            }
            set
            {
                m_Obj_Frequency = value;
            }
        }

        [Browsable(false)]
        public Obj_IVM_Display Obj_Display
        {
            get
            {
                return m_Obj_Display;
            }
            set
            {
                m_Obj_Display = value;
            }
        }

        [Browsable(false)]
        public Obj_IVM_Levelmeters Obj_Levelmeters
        {
            get
            {
                return m_Obj_Levelmeters;
            }
            set
            {
                m_Obj_Levelmeters = value;
            }
        }

        [Browsable(false)]
        public Obj_IVM_Audio Obj_Audio
        {
            get
            {
                return m_Obj_Audio;
            }
            set
            {
                m_Obj_Audio = value;
            }
        }

        [Browsable(false)]
        public Obj_IVM_Country Obj_Country
        {
            get
            {
                return m_Obj_Country;
            }
            set
            {
                m_Obj_Country = value;
            }
        }



        #endregion

        /// <summary>
        /// Forwards 202, the slot index and the node to the base. With index 1, the name becomes
        /// "IVM4 Slot 1".
        /// </summary>
        public VD_IVM4(TELTANEX.VALRIBEX.Storage.Node node, byte index) :
        base(202, (byte)index, node)
        {
            this.Name = "IVM4 Slot " + index;

            ObjectsDict = new Dictionary<int, HodgeObject>();

            // Create sub-objects
            Obj_IVM_General obj1 = new Obj_IVM_General(this);
            m_Obj_General = obj1;
            this.Objects.Add(obj1);
            ObjectsDict.Add(ObjectsDict.Count, obj1);

            // Create sub-objects
            Obj_IVM_Frequency obj2 = new Obj_IVM_Frequency(this);
            m_Obj_Frequency = obj2;
            this.Objects.Add(obj2);
            // The key equals Count before the add, here 1, so keys follow the order of these
            // blocks exactly.
            ObjectsDict.Add(ObjectsDict.Count, obj2);

            // Create sub-objects
            Obj_IVM_Display obj3 = new Obj_IVM_Display(this);
            m_Obj_Display = obj3;
            this.Objects.Add(obj3);
            ObjectsDict.Add(ObjectsDict.Count, obj3);

            // Create sub-objects
            Obj_IVM_Levelmeters obj4 = new Obj_IVM_Levelmeters(this);
            m_Obj_Levelmeters = obj4;
            this.Objects.Add(obj4);
            ObjectsDict.Add(ObjectsDict.Count, obj4);

            // Create sub-objects
            Obj_IVM_Audio obj5 = new Obj_IVM_Audio(this);
            m_Obj_Audio = obj5;
            this.Objects.Add(obj5);
            ObjectsDict.Add(ObjectsDict.Count, obj5);

            // Create sub-objects
            Obj_IVM_Country obj6 = new Obj_IVM_Country(this);
            m_Obj_Country = obj6;
            this.Objects.Add(obj6);
            ObjectsDict.Add(ObjectsDict.Count, obj6);

        }

        /// <summary>
        /// Child devices are disposed before the dictionary is cleared and before base.Dispose
        /// runs. Sub-objects are only dropped from the dictionary and are not disposed here.
        /// </summary>
        public override void Dispose()
        {
            if (this.Devices != null)
            {
                foreach (VELROVELDevice dev in Devices)
                {
                    if (dev != null)
                        dev.Dispose();
                }
                // Cleared after the loop, so the enumeration is not disturbed.
                this.Devices.Clear();
            }

            // Skipped on a repeated Dispose, because the field is set to null below.
            if (m_objectsDict != null)
            {
                m_objectsDict.Clear();
                m_objectsDict = null;
            }

            base.Dispose();
        }

    }
}
