/*
 * Translates enum values read from a group file into the program's own storage and view types.
 * Callers pass a source enum value and get the matching target, or a fallback value when there is
 * no match. The hand-written switches return null, None or an empty model for unlisted inputs, and
 * the parser reads those results as "unsupported". The remaining overloads go through Convert,
 * which matches members by name and falls back to a fixed default.
 */
using System;
using TELTANEX.VALRIBEX.Storage;
using Foundation;
using PMComponents.SystemGroupFormat.CommonEnums;

namespace PMComponents.SystemGroupFormat
{
    static class SGFAdapter
    {
        /// <summary>
        /// Only two amplifier values are recognised. Any other value gives null, which makes the
        /// parser reject the array that uses it.
        /// </summary>
        public static ParserAmpType? ToPMType(this AmplificationType type)
        {
            ParserAmpType? output = null;
            switch (type)
            {
                case AmplificationType.ITechHD:
                    output = ParserAmpType.ItechHD;
                    break;
                case AmplificationType.ITech4HD:
                    output = ParserAmpType.ItechHD4;
                    break;
            }
            return output;
        }

        /// <summary>
        /// Both suspended kinds map to the same container. Any value not listed stays None, and the
        /// parser rejects the whole group for it.
        /// </summary>
        public static SpeakerContainers ToPMType(this ArrayType type)
        {
            SpeakerContainers output = SpeakerContainers.None;
            switch (type)
            {
                case ArrayType.DistributedSubwooferArray:
                    output = SpeakerContainers.DistributedSub;
                    break;
                case ArrayType.GroundStackArray:
                    output = SpeakerContainers.GroundStack;
                    break;
                case ArrayType.PointSource:
                    output = SpeakerContainers.PointSources;
                    break;
                case ArrayType.SuspendedArray:
                case ArrayType.SuspendedSubwooferArray:
                    output = SpeakerContainers.FlyPoint;
                    break;
            }
            return output;
        }

        /// <summary>
        /// Starts from the empty model, so an unlisted speaker type returns SpeakerModels.Empty,
        /// which the parser treats as incompatible. Several source types fold onto a shared target
        /// model, and some source names map to targets with a different prefix. Some cases reuse
        /// shared SpeakerModels instances, while others build a new SpeakerModel from a Model
        /// value.
        /// </summary>
        public static SpeakerModel ToPMType(this SpeakerType type)
        {
            var output = SpeakerModels.Empty;
            switch (type)
            {
                case SpeakerType.VRX_915S:
                    output = SpeakerModels.VRX915S;
                    break;
                case SpeakerType.VRX_918S:
                    output = SpeakerModels.VRX918S;
                    break;
                case SpeakerType.VRX_928LA:
                    output = SpeakerModels.VRX928LA;
                    break;
                case SpeakerType.VRX_932LA_1:
                    output = SpeakerModels.VRX932LA_1;
                    break;
                case SpeakerType.VTX_A12:
                    output = SpeakerModels.VTX_A12;
                    break;
                case SpeakerType.VTX_A12W:
                    output = SpeakerModels.VTX_A12W;
                    break;
                case SpeakerType.VTX_A6:
                    output = SpeakerModels.VTX_A6;
                    break;
                case SpeakerType.VTX_A8:
                    output = SpeakerModels.VTX_A8;
                    break;
                case SpeakerType.VTX_B15:
                    output = SpeakerModels.VTX_B15;
                    break;
                case SpeakerType.VTX_B15G:
                    output = SpeakerModels.VTX_B15;
                    break;
                case SpeakerType.VTX_B18:
                    output = SpeakerModels.VTX_B18;
                    break;
                case SpeakerType.VTX_B28:
                    output = SpeakerModels.VTX_B28;
                    break;
                case SpeakerType.VTX_F12:
                    output = SpeakerModels.VTX_F12;
                    break;
                case SpeakerType.VTX_F15:
                    output = SpeakerModels.VTX_F15;
                    break;
                case SpeakerType.VTX_F18S:
                    output = SpeakerModels.VTX_F18S;
                    break;
                case SpeakerType.VTX_F3564:
                    output = SpeakerModels.CSX_F35_64;
                    break;
                case SpeakerType.VTX_F3595:
                    output = SpeakerModels.CSX_F35_95;
                    break;
                case SpeakerType.VTX_G28:
                    output = SpeakerModels.VTX_G28;
                    break;
                case SpeakerType.VTX_S25:
                    output = SpeakerModels.VTX_S25;
                    break;
                case SpeakerType.VTX_S28:
                    output = SpeakerModels.VTX_S28;
                    break;
                case SpeakerType.VTX_V20:
                    output = SpeakerModels.VTX_V20;
                    break;
                case SpeakerType.VTX_V20BA:
                    output = SpeakerModels.VTX_V20;
                    break;
                case SpeakerType.VTX_V25_II:
                    output = SpeakerModels.VTX_V25_II;
                    break;
                case SpeakerType.VTX_V25_II_CS:
                    output = SpeakerModels.VTX_V25_II_CS;
                    break;
                case SpeakerType.VT_4883:
                    output = SpeakerModels.VT4883;
                    break;
                case SpeakerType.VT_4886:
                    output = SpeakerModels.VT4886;
                    break;
                case SpeakerType.AC_15:
                    output = new SpeakerModel(Model.AC15A);
                    break;
                case SpeakerType.AC_16:
                    output = new SpeakerModel(Model.AC16A);
                    break;
                case SpeakerType.AC_1826:
                    output = new SpeakerModel(Model.AC1826);
                    break;
                case SpeakerType.AC_1895:
                    output = new SpeakerModel(Model.AC1895);
                    break;
                case SpeakerType.AC_25:
                    output = new SpeakerModel(Model.AC25A);
                    break;
                case SpeakerType.AC_26:
                    output = new SpeakerModel(Model.AC26A);
                    break;
                case SpeakerType.AC_2826:
                    output = new SpeakerModel(Model.AC2826);
                    break;
                case SpeakerType.AC_2895:
                    output = new SpeakerModel(Model.AC2895);
                    break;
                case SpeakerType.VTX_B35:
                    output = SpeakerModels.VTX_B35;
                    break;
                case SpeakerType.VTX_B35G:
                    output = SpeakerModels.VTX_B35;
                    break;
            }
            return output;
        }

        /// <summary>
        /// The result is taken by member name, so it depends on both enums spelling their members
        /// identically. A source name missing from BasicCircuitModes yields Mono.
        /// </summary>
        public static BasicCircuitModes ToPMType(this CGMode mode)
        {            
            return Convert(mode, BasicCircuitModes.Mono);
        }

        /// <summary>
        /// A symmetry name that RATSymmetry lacks yields OneToOne.
        /// </summary>
        public static RATSymmetry ToPMType(this Symmetry symmetry)
        {
            return Convert(symmetry, RATSymmetry.OneToOne);
        }

        /// <summary>
        /// Fully qualified because both namespaces define a Crossover type. A name the target lacks
        /// yields LowPass.
        /// </summary>
        public static TELTANEX.VALRIBEX.Storage.Crossover ToPMType(this CommonEnums.Crossover crossover)
        {
            return Convert(crossover, TELTANEX.VALRIBEX.Storage.Crossover.LowPass);
        }

        /// <summary>
        /// A preset name that Throw does not define yields Custom.
        /// </summary>
        public static Throw ToPMType(this PresetType type)
        {
            return Convert(type, Throw.Custom);
        }

		/// <summary>
		/// Returns null for anything other than Row or Column. The parser requires one of these two
		/// only for distributed subwoofer arrays.
		/// </summary>
		public static DistributedSubwooferOrientation? ToPMType( this SubWooferOrientation orientation )
		{
			DistributedSubwooferOrientation? output = null;
            if (orientation == SubWooferOrientation.Row)
			{
				output = DistributedSubwooferOrientation.Row;
			}
            else if (orientation == SubWooferOrientation.Column)
			{
				output = DistributedSubwooferOrientation.Column;
			}
			return output;
		}

        /// <summary>
        /// Maps one enum to another by the text of the member name. For example, a source member
        /// named Mono parses to the target member named Mono, while a name the target lacks gives
        /// defaultValue. If either type argument is not an enum, defaultValue is returned without
        /// parsing.
        /// </summary>
        static R Convert<T, R>(T value, R defaultValue)
            where T : struct, IConvertible
            where R : struct, IConvertible
        {
            R ret = defaultValue;

            if (typeof(T).IsEnum && typeof(R).IsEnum)
            {
                // TryParse is case-sensitive here. It writes default(R) into ret when it fails,
                // which is why the default is restored below. An undefined source value formats as
                // its number, and TryParse also accepts numeric text.
                var results = Enum.TryParse(value.ToString(), out ret);
                if (!results)
                {
                    ret = defaultValue;
                }
            }

            return ret;
        }
    }
}
