/*
 * Holds a fixed catalogue of shared SpeakerModel instances, one static field per cabinet variant,
 * so callers pick a preset by field name instead of constructing one. Each entry is created once,
 * when the class's static initialisers run, from a Model value and, for some entries, a
 * PoweredInput value. The fields do not depend on one another and need no particular order of
 * access.
 */
namespace TELTANEX.VALRIBEX.Storage {
    public static class SpeakerModels {
        /// <summary>
        /// Built from Model.NONE, this is the only entry that does not name a concrete model.
        /// </summary>
        public static SpeakerModel Empty = new SpeakerModel(Model.NONE);

        /// <summary>
        /// Several models in this group appear twice: once with a Model only, and once with
        /// PoweredInput.DPDA as well. For example, VT4889 and VT4889ADP_DA both use Model.VT4889.
        /// They are separate instances that differ only in the input argument.
        /// </summary>
        public static SpeakerModel VT4889 = new SpeakerModel(Model.VT4889);
        public static SpeakerModel VT4889ADP_DA = new SpeakerModel(Model.VT4889, PoweredInput.DPDA);
        public static SpeakerModel VT4888 = new SpeakerModel(Model.VT4888);
        public static SpeakerModel VT4888DP_DA = new SpeakerModel(Model.VT4888, PoweredInput.DPDA);
        public static SpeakerModel VT4887A = new SpeakerModel(Model.VT4887A);
        public static SpeakerModel VT4887ADP_DA = new SpeakerModel(Model.VT4887A, PoweredInput.DPDA);
        /// <summary>
        /// VT4887, VT4886, VT4883 and VT4880 have no DPDA counterpart in this class; only the
        /// single-argument form exists for them.
        /// </summary>
        public static SpeakerModel VT4887 = new SpeakerModel(Model.VT4887);
        public static SpeakerModel VT4886 = new SpeakerModel(Model.VT4886);
        public static SpeakerModel VT4883 = new SpeakerModel(Model.VT4883);
        public static SpeakerModel VT4882 = new SpeakerModel(Model.VT4882);
        public static SpeakerModel VT4882DP_DA = new SpeakerModel(Model.VT4882, PoweredInput.DPDA);
        public static SpeakerModel VT4881A = new SpeakerModel(Model.VT4881A);
        public static SpeakerModel VT4881ADP_DA = new SpeakerModel(Model.VT4881A, PoweredInput.DPDA);
        public static SpeakerModel VT4880A = new SpeakerModel(Model.VT4880A);
        public static SpeakerModel VT4880ADP_DA = new SpeakerModel(Model.VT4880A, PoweredInput.DPDA);
        public static SpeakerModel VT4880 = new SpeakerModel(Model.VT4880);

        /// <summary>
        /// Here the CS and II suffixes select distinct Model values rather than a PoweredInput. So
        /// VTX_V25 and VTX_V25_CS differ in their Model alone.
        /// </summary>
        public static readonly SpeakerModel VTX_V25 = new SpeakerModel(Model.VTX_V25);
        public static readonly SpeakerModel VTX_V25_CS = new SpeakerModel(Model.VTX_V25_CS);
        public static readonly SpeakerModel VTX_V25_II = new SpeakerModel(Model.VTX_V25_II);
        public static readonly SpeakerModel VTX_V25_II_CS = new SpeakerModel(Model.VTX_V25_II_CS);
        public static readonly SpeakerModel VTX_G28 = new SpeakerModel(Model.VTX_G28);
        public static readonly SpeakerModel VTX_S28 = new SpeakerModel(Model.VTX_S28);

        public static readonly SpeakerModel VRX928LA = new SpeakerModel(Model.VRX928LA);
        public static readonly SpeakerModel VRX932LA_1 = new SpeakerModel(Model.VRX932LA_1);
        public static readonly SpeakerModel VRX915S = new SpeakerModel(Model.VRX915S);
        public static readonly SpeakerModel VRX918S = new SpeakerModel(Model.VRX918S);
        public static readonly SpeakerModel VRX915M = new SpeakerModel(Model.VRX915M);

        public static readonly SpeakerModel VTX_F205 = new SpeakerModel(Model.VTX_F205);
        public static readonly SpeakerModel VTX_F208 = new SpeakerModel(Model.VTX_F208);
        public static readonly SpeakerModel VTX_F12 = new SpeakerModel(Model.VTX_F12);
        public static readonly SpeakerModel VTX_F15 = new SpeakerModel(Model.VTX_F15);
        public static readonly SpeakerModel VTX_F18S = new SpeakerModel(Model.VTX_F18S);
        public static readonly SpeakerModel VTX_V20 = new SpeakerModel(Model.VTX_V20);
        public static readonly SpeakerModel VTX_S25 = new SpeakerModel(Model.VTX_S25);

        /// <summary>
        /// VT4889_M4 has its own Model value, separate from Model.VT4889 used by the VT4889 entries
        /// above.
        /// </summary>
        public static readonly SpeakerModel VT4889_M4 = new SpeakerModel(Model.VT4889_M4);

        /// <summary>
        /// Each SRX entry passes PoweredInput.SRX. These and the DPDA variants are the only entries
        /// in the class built with a second constructor argument.
        /// </summary>
        public static readonly SpeakerModel SRX812P = new SpeakerModel(Model.SRX812P, PoweredInput.SRX);
        public static readonly SpeakerModel SRX815P = new SpeakerModel(Model.SRX815P, PoweredInput.SRX);
        public static readonly SpeakerModel SRX835P = new SpeakerModel(Model.SRX835P, PoweredInput.SRX);
        public static readonly SpeakerModel SRX818SP = new SpeakerModel(Model.SRX818SP, PoweredInput.SRX);
        public static readonly SpeakerModel SRX828SP = new SpeakerModel(Model.SRX828SP, PoweredInput.SRX);

        /// <summary>
        /// From here to the end of the class, each entry takes only a Model value whose name
        /// matches its field name.
        /// </summary>
        public static readonly SpeakerModel VTX_M20 = new SpeakerModel(Model.VTX_M20);
        public static readonly SpeakerModel VTX_M22 = new SpeakerModel(Model.VTX_M22);

        /// <summary>
        /// CSX_F35_64 and CSX_F35_95 map to two distinct Model values, not to one model with
        /// different inputs.
        /// </summary>
        public static readonly SpeakerModel CSX_F35_64 = new SpeakerModel(Model.CSX_F35_64);
        public static readonly SpeakerModel CSX_F35_95 = new SpeakerModel(Model.CSX_F35_95);

        public static readonly SpeakerModel VTX_A12 = new SpeakerModel(Model.VTX_A12);
        public static readonly SpeakerModel VTX_A12W = new SpeakerModel(Model.VTX_A12W);
        public static readonly SpeakerModel VTX_A8 = new SpeakerModel(Model.VTX_A8);
        public static readonly SpeakerModel VTX_A6 = new SpeakerModel(Model.VTX_A6);

        /// <summary>
        /// VTX_B35 is the last field; nothing here enumerates the entries, so a new variant needs
        /// only its own field.
        /// </summary>
        public static readonly SpeakerModel VTX_B15 = new SpeakerModel(Model.VTX_B15);
        public static readonly SpeakerModel VTX_B18 = new SpeakerModel(Model.VTX_B18);
        public static readonly SpeakerModel VTX_B28 = new SpeakerModel(Model.VTX_B28);
        public static readonly SpeakerModel VTX_B35 = new SpeakerModel(Model.VTX_B35);
    }
}
