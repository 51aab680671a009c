using System;
using Foundation;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The tuning recipe of an array: its top box and sub models, crossovers, throw, cardioid,
    /// downfill, smallbox mode and powered input. Changing boxes or settings marks the tuning
    /// dirty so it is sent to the amplifiers again.
    /// </summary>
    public partial class SpeakerTuningData : IDisposable
    {
        public SpeakerTuningData()
        {
            TopBox = SpeakerModels.Empty;
            Sub = SpeakerModels.Empty;
            Throw = Throw.NA;
        }

        /// <summary>Copies the recipe (boxes, settings and status).</summary>
        public SpeakerTuningData(SpeakerTuningData other)
        {
            TopBox = other.TopBox;
            Sub = other.Sub;
            TopBoxUserOverride = other.TopBoxUserOverride;
            SubUserOverride = other.SubUserOverride;
            Crossover = other.Crossover;
            SubCrossover = other.SubCrossover;
            V20Crossover = other.V20Crossover;
            Throw = other.Throw;
            Cardioid = other.Cardioid;
            Downfill = other.Downfill;
            SmallboxMode = other.SmallboxMode;
            PoweredInput = other.PoweredInput;
            DPDAVersion = other.DPDAVersion;
            Dirty = other.Dirty;
            SendFlag = other.SendFlag;
        }

        public SpeakerModel TopBox { get; private set; }
        public SpeakerModel Sub { get; private set; }
        public bool TopBoxUserOverride { get; private set; }
        public bool SubUserOverride { get; private set; }
        public Crossover SubCrossover { get; set; }
        public Crossover V20Crossover { get; set; }
        public Throw Throw { get; private set; }
        public Cardioid Cardioid { get; set; }
        public Downfill Downfill { get; set; }
        public SmallboxModes SmallboxMode { get; set; }
        public PoweredInput PoweredInput { get; set; }
        public byte DPDAVersion { get; set; }
        public TuningDataStatus Dirty { get; set; }
        public TuningDataStatus SendFlag { get; set; }

        public void SetTopBox(SpeakerModel model)
        {
            if (Equals(TopBox, model)) return;
            TopBox = model;
            Dirty = TuningDataStatus.BoxesChanged;
        }

        public void SetSub(SpeakerModel model)
        {
            if (Equals(Sub, model)) return;
            Sub = model;
            Dirty = TuningDataStatus.BoxesChanged;
        }

        public void SetTopBoxUserOverride(bool userOverride)
        {
            TopBoxUserOverride = userOverride;
        }

        public void SetSubUserOverride(bool userOverride)
        {
            SubUserOverride = userOverride;
        }

        public void SetThrow(Throw newThrow)
        {
            if (Throw == newThrow) return;
            Throw = newThrow;
            Dirty = TuningDataStatus.SettingChanged;
        }

        public void Dispose()
        {
        }
    }
}
