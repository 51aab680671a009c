/*
 * Models a node manager built with type code 200 on a node. It creates two sub-objects, general
 * and locate, and registers each in a typed field, in the base Objects collection and in
 * ObjectsDict under keys 0 and 1 by creation order. Dispose only clears and drops the dictionary
 * before calling the base; unlike the slot devices here, it does not walk a Devices collection
 * itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class VD_HUB4000Q : VELROVELNodeManager
    {
        #region Private Members

        private Dictionary<int, HodgeObject> m_objectsDict;

        private Obj_Hub_General m_Obj_General;
        private Obj_Hub_Locate m_Obj_Locate;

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
        public Obj_Hub_General Obj_General
        {
            get
            {
                return m_Obj_General;
            }
            // Replaces only the field; Objects and ObjectsDict keep the original instance.
            set
            {
                m_Obj_General = value;
            }
        }

        [Browsable(false)]
        public Obj_Hub_Locate Obj_Locate
        {
            get
            {
                return m_Obj_Locate;
            }
            set
            {
                m_Obj_Locate = value;
            }
        }



        #endregion

            public VD_HUB4000Q(TELTANEX.VALRIBEX.Storage.Node node) :
        base(200, node)
        {
            this.Name = "HUB4000Q";

            // Created before the sub-objects, because each add uses the current Count as its key.
            ObjectsDict = new Dictionary<int, HodgeObject>();

            // Create sub-objects
            Obj_Hub_General obj1 = new Obj_Hub_General(this);
            m_Obj_General = obj1;
            this.Objects.Add(obj1);
            ObjectsDict.Add(ObjectsDict.Count, obj1);

            // Create sub-objects
            Obj_Hub_Locate obj2 = new Obj_Hub_Locate(this);
            m_Obj_Locate = obj2;
            this.Objects.Add(obj2);
            ObjectsDict.Add(ObjectsDict.Count, obj2);

        }

        /// <summary>
        /// The null check lets a repeated Dispose skip the clear, while base.Dispose still runs
        /// every time.
        /// </summary>
        public override void Dispose()
        {
            if (m_objectsDict != null)
            {
                m_objectsDict.Clear();
                m_objectsDict = null;
            }

            base.Dispose();
        }

    }
}
