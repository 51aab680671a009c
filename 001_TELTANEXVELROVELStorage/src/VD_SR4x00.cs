/*
 * Builds the virtual device for one SR4x00 slot from eight sub-objects. The constructor creates
 * them in a fixed order and registers each one three ways: in a typed field, in the base Objects
 * collection, and in ObjectsDict under a key equal to its creation position. Callers can then
 * reach an object by type, by iteration or by index. Dispose first disposes child devices, then
 * empties and drops the dictionary, and calls the base cleanup last.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using TELTANEX.VALRIBEX.Storage;
using Foundation;
using Foundation.Interfaces.VELROVEL;

namespace TELTANEX.VELROVEL.Storage {
    public class VD_SR4x00 : VELROVELVirtualDevice {
        // ------------------------------------------------------------ Version Info
        [Browsable(false)]
        public new string VersionOfGeneration{
            // Because of `new`, this hides the base member rather than overriding it. Code holding
            // a VELROVELVirtualDevice reference gets the base value, not this constant.
            get { return "11 05 17-15:14"; }
        }  

        // ------------------------------------------------------------ Objects

        protected Dictionary<int, HodgeObject> m_objectsDict;
        /// <summary>
        /// The setter is private, so only this class replaces the dictionary through the property.
        /// The backing field is protected, so derived classes can still assign it directly.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public Dictionary<int, HodgeObject> ObjectsDict {
            get { return m_objectsDict; }
            private set { this.m_objectsDict = value; }
        }

        private Obj_SR_General m_Obj_General;
        [Browsable(false)]
        public Obj_SR_General Obj_General {
            get { return m_Obj_General; }
            set { m_Obj_General = value; }
        }

        private Obj_SR_RF m_Obj_RF;
        [Browsable(false)]
        public Obj_SR_RF Obj_RF {
            get { return m_Obj_RF; }
            set { m_Obj_RF = value; }
        }

        private Obj_SR_RF_Freq m_Obj_RF_Freq;
        [Browsable(false)]
        public Obj_SR_RF_Freq Obj_RF_Freq {
            get { return m_Obj_RF_Freq; }
            set { m_Obj_RF_Freq = value; }
        }

        private Obj_SR_RF_Preset m_Obj_RF_Preset;
        [Browsable(false)]
        public Obj_SR_RF_Preset Obj_RF_Preset {
            get { return m_Obj_RF_Preset; }
            set { m_Obj_RF_Preset = value; }
        }

        private Obj_SR_RF_EnviroScan m_Obj_RF_EnviroScan;
        [Browsable(false)]
        public Obj_SR_RF_EnviroScan Obj_RF_EnviroScan {
            get { return m_Obj_RF_EnviroScan; }
            set { m_Obj_RF_EnviroScan = value; }
        }

        private Obj_SR_Tx m_Obj_Tx;
        [Browsable(false)]
        public Obj_SR_Tx Obj_Tx {
            get { return m_Obj_Tx; }
            set { m_Obj_Tx = value; }
        }

        private Obj_SR_Audio m_Obj_Audio;
        [Browsable(false)]
        public Obj_SR_Audio Obj_Audio {
            get { return m_Obj_Audio; }
            set { m_Obj_Audio = value; }
        }

        private Obj_SR_LevelMeters m_Obj_LevelMeters;
        [Browsable(false)]
        public Obj_SR_LevelMeters Obj_LevelMeters {
            get { return m_Obj_LevelMeters; }
            set { m_Obj_LevelMeters = value; }
        }

        // ------------------------------------------------------------ Constructor
        public VD_SR4x00(Node node, ushort vdid, byte index) : base(vdid, index, node) {
            // Put all available  objects to the list
            Name = "SR4x00 Slot " + index.ToString();

            // The dictionary must exist before the first Add below. Each key is the Count at
            // insertion time, so keys run 0 to 7 in creation order: General 0, RF 1, RF_Freq 2,
            // RF_Preset 3, RF_EnviroScan 4, Tx 5, Audio 6, LevelMeters 7. Reordering these blocks
            // renumbers the keys.
            ObjectsDict = new Dictionary<int, HodgeObject>();

            //General
            Obj_SR_General obj_SR_General = new Obj_SR_General(this);
            m_Obj_General = obj_SR_General;
            Objects.Add(obj_SR_General);
            // Using Count as the key keeps keys dense and unique only while nothing is removed
            // between adds.
            ObjectsDict.Add(ObjectsDict.Count, obj_SR_General);

            //RF
            Obj_SR_RF obj_SR_RF = new Obj_SR_RF(this);
            m_Obj_RF = obj_SR_RF;
            Objects.Add(obj_SR_RF);
            ObjectsDict.Add(ObjectsDict.Count, obj_SR_RF);

            Obj_SR_RF_Freq obj_SR_RF_Freq = new Obj_SR_RF_Freq(this);
            m_Obj_RF_Freq = obj_SR_RF_Freq;
            Objects.Add(obj_SR_RF_Freq);
            ObjectsDict.Add(ObjectsDict.Count, obj_SR_RF_Freq);

            Obj_SR_RF_Preset obj_SR_RF_Preset = new Obj_SR_RF_Preset(this);
            m_Obj_RF_Preset = obj_SR_RF_Preset;
            Objects.Add(obj_SR_RF_Preset);
            ObjectsDict.Add(ObjectsDict.Count, obj_SR_RF_Preset);

            Obj_SR_RF_EnviroScan obj_SR_RF_EnviroScan = new Obj_SR_RF_EnviroScan(this);
            m_Obj_RF_EnviroScan = obj_SR_RF_EnviroScan;
            Objects.Add(obj_SR_RF_EnviroScan);
            ObjectsDict.Add(ObjectsDict.Count, obj_SR_RF_EnviroScan);

            //Tx
            Obj_SR_Tx obj_SR_Tx = new Obj_SR_Tx(this);
            m_Obj_Tx = obj_SR_Tx;
            Objects.Add(obj_SR_Tx);
            ObjectsDict.Add(ObjectsDict.Count, obj_SR_Tx);

            //Audio           
            Obj_SR_Audio obj_SR_Audio = new Obj_SR_Audio(this);
            m_Obj_Audio = obj_SR_Audio;
            Objects.Add(obj_SR_Audio);
            ObjectsDict.Add(ObjectsDict.Count, obj_SR_Audio);

            //Level Meters
            Obj_SR_LevelMeters obj_SR_LevelMeters = new Obj_SR_LevelMeters(this);
            m_Obj_LevelMeters = obj_SR_LevelMeters;
            Objects.Add(obj_SR_LevelMeters);
            ObjectsDict.Add(ObjectsDict.Count, obj_SR_LevelMeters);
        }

        /// <summary>
        /// Cleanup the device so it can be removed from memory
        /// </summary>
        public override void Dispose() {
            // Each child device is disposed before the list is cleared, and null entries are
            // skipped. Clearing afterwards drops the references to the disposed devices.
            if (this.Devices != null) {
                foreach (VELROVELDevice tempDevice in Devices) {
                    if (tempDevice != null)
                        tempDevice.Dispose();
                }
                Devices.Clear();
            }

            // After Dispose, ObjectsDict returns null, so callers must not index it. The typed
            // fields such as Obj_RF still reference their objects.
            if (this.m_objectsDict != null) {
                this.m_objectsDict.Clear();
                this.m_objectsDict = null;
            }

            // The base cleanup runs last, after this class has released its own collections.
            base.Dispose(); 
        }
    }
}
