using System;
using System.Collections.Generic;
using System.Linq;
using TELTANEX.VALRIBEX.Storage.Interfaces;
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
            GenericStatus = other.GenericStatus;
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

        /// <summary>A generic speaker's settings have been through one tuning session (they are sent from the next on).</summary>
        public bool GenericStatus { get; set; }

        /// <summary>The boxes are passive ones on rack amplifiers, tuned by presets of the amplifiers' own (not DrivePack) tables.</summary>
        public bool NeedsBlur
        {
            get { return !TopBox.IsPowered && !Sub.IsPowered; }
        }

        /// <summary>
        /// Takes the top box and sub from the speaker models of the circuits (unless the user chose
        /// them) and the cardioid setting from the array.
        /// </summary>
        public void UpdateSpeakerInfo(ISendSpeakerTuning array, IHaveICircuits circuits)
        {
            List<SpeakerModel> models = circuits.GetCircuits().OfType<ISpeakerCircuit>().Select(c => c.SpeakerModel).Where(m => m != null).ToList();
            if (!TopBoxUserOverride) SetTopBox(models.FirstOrDefault(m => !m.IsSub) ?? SpeakerModels.Empty);
            if (!SubUserOverride) SetSub(models.FirstOrDefault(m => m.IsSub) ?? SpeakerModels.Empty);
            Cardioid = array.Cardioid;
        }

        /// <summary>Puts the settings (not the boxes) back to those of a new tuning and marks it to be sent.</summary>
        public void ResetToDefault()
        {
            Crossover = default(Crossover);
            SubCrossover = default(Crossover);
            V20Crossover = default(Crossover);
            Throw = Throw.NA;
            Cardioid = default(Cardioid);
            Downfill = default(Downfill);
            SmallboxMode = default(SmallboxModes);
            TopBoxUserOverride = false;
            SubUserOverride = false;
            Dirty = TuningDataStatus.SettingChanged;
        }

        /// <summary>
        /// Takes an aliased array's recipe (boxes and settings, not the send status) and marks it
        /// to be sent, so aliases tune alike.
        /// </summary>
        public void CopyAliasData(SpeakerTuningData other)
        {
            SetTopBox(other.TopBox);
            SetSub(other.Sub);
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
            if (Dirty != TuningDataStatus.BoxesChanged) Dirty = TuningDataStatus.SettingChanged;
        }

        /// <summary>
        /// The crossovers the top box offers. Placeholder rule resting on the model notes of the
        /// Crossover members: powered boxes filter in their own DSP (active, LR12, LR24); VTX-V25
        /// has the V25 modes besides the VTX-V ones; VTX-F adds DF; any other box is full range.
        /// </summary>
        public List<Crossover> CrossoverChoices
        {
            get
            {
                if (TopBox.IsPowered) return new List<Crossover> { Crossover.active, Crossover.LR12, Crossover.LR24 };
                var choices = new List<Crossover> { Crossover.NONE };
                if (TopBox.IsVTX_VSeries || TopBox.IsVTX_FSeries)
                    choices.AddRange(new[] { Crossover.C60, Crossover.C80, Crossover.C3WX, Crossover.C2W, Crossover.C2WX });
                if (TopBox.IsVTX_FSeries) { choices.Remove(Crossover.C60); choices.Add(Crossover.CDF); }
                if (TopBox.Model.ToString().StartsWith("VTX_V25", StringComparison.Ordinal))
                    choices.AddRange(new[] { Crossover.C100, Crossover.C120, Crossover.C160, Crossover.C300, Crossover.C60_120,
                        Crossover.C60_160, Crossover.C60_300, Crossover.C3W60, Crossover.C3W80, Crossover.C2W_BA, Crossover.C3W120 });
                return choices;
            }
        }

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
