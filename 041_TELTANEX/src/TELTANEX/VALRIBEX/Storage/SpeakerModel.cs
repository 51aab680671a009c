using System;
using Foundation;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A loudspeaker model with the powered input it is driven through (passive when NONE).
    /// </summary>
    public class SpeakerModel
    {
        public SpeakerModel(Model model)
            : this(model, PoweredInput.NONE)
        {
        }

        /// <summary>The model a product name names (NONE for any other name).</summary>
        /// <summary>The product is a speaker model.</summary>
        public static bool IsSpeaker(string productName)
        {
            return ParseModel(productName) != Model.NONE;
        }

        public bool IsAE_CompactSeries { get { return NameStartsWith("AE2S_Compact"); } }

        public SpeakerModel(string productName)
            : this(ParseModel(productName))
        {
        }

        private static Model ParseModel(string productName)
        {
            Model model;
            return Enum.TryParse(productName, out model) ? model : Model.NONE;
        }

        public static bool IsSubModel(string productName)
        {
            return new SpeakerModel(productName).IsSub;
        }

        public SpeakerModel(Model model, PoweredInput poweredInput)
        {
            Model = model;
            PoweredInput = poweredInput;
        }

        public Model Model { get; private set; }

        public PoweredInput PoweredInput { get; private set; }

        public bool IsPoweredSpeaker
        {
            get { return PoweredInput != PoweredInput.NONE; }
        }

        /// <summary>Driven through a DP-DA powered input.</summary>
        public bool IsDPDA
        {
            get { return PoweredInput == PoweredInput.DPDA; }
        }

        /// <summary>Driven through a powered input, or a self-powered (P) model.</summary>
        public bool IsPowered
        {
            get
            {
                return IsPoweredSpeaker || Model == Model.SRX812P || Model == Model.SRX815P || Model == Model.SRX835P
                    || Model == Model.SRX818SP || Model == Model.SRX828SP;
            }
        }

        public bool IsCSX_F35Series
        {
            get { return Model == Model.CSX_F35_64 || Model == Model.CSX_F35_95; }
        }

        public bool IsVTX_ASeries
        {
            get
            {
                return Model == Model.VTX_A12 || Model == Model.VTX_A12W || Model == Model.VTX_A10 || Model == Model.VTX_A8
                    || Model == Model.VTX_A6 || Model == Model.VTX_A4;
            }
        }

        public bool IsVTX_FSeries
        {
            get
            {
                return Model == Model.VTX_F12 || Model == Model.VTX_F15 || Model == Model.VTX_F18S
                    || Model == Model.VTX_F205 || Model == Model.VTX_F208;
            }
        }

        private bool NameStartsWith(string prefix)
        {
            return Model.ToString().StartsWith(prefix, StringComparison.Ordinal);
        }

        public bool IsVerTecSeries { get { return NameStartsWith("VT48"); } }

        /// <summary>The VTX V line and its G28/S25/S28 subs.</summary>
        public bool IsVTX_VSeries
        {
            get { return NameStartsWith("VTX_V") || Model == Model.VTX_G28 || Model == Model.VTX_S25 || Model == Model.VTX_S28; }
        }

        public bool IsVTX_MSeries { get { return NameStartsWith("VTX_M"); } }

        public bool IsVRXSeries { get { return NameStartsWith("VRX"); } }

        public bool IsSRXSeries { get { return NameStartsWith("SRX"); } }

        /// <summary>The family the model's series belongs to (DPDA when driven through a DP-DA input).</summary>
        public Family Family
        {
            get
            {
                if (IsDPDA) return Family.DPDA;
                if (IsVerTecSeries) return Family.VerTec;
                if (IsVTX_VSeries) return Family.VTX_V;
                if (IsVTX_FSeries || NameStartsWith("VTX_F")) return Family.VTX_F;
                if (IsVTX_MSeries) return Family.VTX_M;
                if (IsVTX_ASeries) return Family.VTX_A;
                if (IsVRXSeries) return Family.VRX;
                if (IsSRXSeries) return Family.SRX;
                if (IsCSX_F35Series) return Family.CSX_F35;
                if (NameStartsWith("AC")) return Family.AE_Compact;
                return Family.NONE;
            }
        }

        /// <summary>A subwoofer model (the sub boxes LACModel and the venue defaults treat as subs).</summary>
        public bool IsSub
        {
            get
            {
                switch (Model)
                {
                    case Model.VTX_G28: case Model.VTX_S25: case Model.VTX_S28: case Model.VTX_F18S:
                    case Model.VTX_B15: case Model.VTX_B15P: case Model.VTX_B18: case Model.VTX_B28: case Model.VTX_B35:
                    case Model.VRX915S: case Model.VRX918S: case Model.SRX818SP: case Model.SRX828SP:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>How a polarity change on one sub bandpass of a circuit carries to its sibling sub bandpasses.</summary>
        public enum SubPolarityCoupling
        {
            None,
            Forward,
            InversePair
        }

        /// <summary>
        /// A sub whose cardioid element is built into the box, so it is never turned to fire rearward:
        /// the VTX-B15P, whose presets take the cardioid from its LowChannel5 element (048 SendPresetsUtility).
        /// </summary>
        public bool IsCardioidFixedSub
        {
            get { return Model == Model.VTX_B15P; }
        }

        /// <summary>A cardioid fixed sub's elements follow one another (Forward); other models are not coupled.</summary>
        public SubPolarityCoupling PolarityCoupling
        {
            get { return IsCardioidFixedSub ? SubPolarityCoupling.Forward : SubPolarityCoupling.None; }
        }

        /// <summary>
        /// The sub can be turned round to fire rearward: the models whose presets are chosen by the
        /// rear-firing flag (VTX-F15 family, VTX-B15/B18/B28, 048 SendPresetsUtility). The container
        /// does not change it.
        /// </summary>
        public static bool IsReversibleSubModel(string modelName, CircuitableGriddedNodeCollection container)
        {
            switch (ParseModel(modelName))
            {
                case Model.VTX_F15: case Model.VTX_F15C: case Model.VTX_F15R: case Model.VTX_F15P:
                case Model.VTX_B15: case Model.VTX_B18: case Model.VTX_B28:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>Reads a PoweredInput by member name or number; anything else is NONE.</summary>
        public static PoweredInput ParsePoweredInput(string text)
        {
            PoweredInput v;
            return Enum.TryParse(text, true, out v) ? v : PoweredInput.NONE;
        }

        /// <summary>
        /// The most speakers of this model one container of that kind may hold. Placeholder
        /// limits (no part of the tree gives them): line-array families hang up to 24, other
        /// models and stacks 8; a model stands on its end or side by side only up to 4.
        /// </summary>
        public int MaxSpeakers(SpeakerContainers container)
        {
            switch (container)
            {
                case SpeakerContainers.Array:
                    return IsVTX_ASeries || IsVTX_VSeries || IsVerTecSeries ? 24 : 8;
                case SpeakerContainers.GroundstackOnEnd:
                case SpeakerContainers.GroundStackSideBySide:
                    return 4;
                default:
                    return 8;
            }
        }

        public override bool Equals(object obj)
        {
            SpeakerModel m = obj as SpeakerModel;
            return m != null && m.Model == Model && m.PoweredInput == PoweredInput;
        }

        public override int GetHashCode()
        {
            return ((int)Model << 4) ^ (int)PoweredInput;
        }

        public override string ToString()
        {
            return PoweredInput == PoweredInput.NONE ? Model.ToString() : Model + " " + PoweredInput;
        }
    }
}
