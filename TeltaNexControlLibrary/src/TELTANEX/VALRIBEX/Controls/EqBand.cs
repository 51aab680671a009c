using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>One EQ band of a channel: its number and the state variables of its parametric filter.</summary>
    public class EqBand
    {
        public EqBand(int bandNumber)
        {
            BandNumber = bandNumber;
            Parameters = new PEQ_Params();
        }

        public int BandNumber { get; private set; }
        public PEQ_Params Parameters { get; private set; }

        /// <summary>The band's parametric curve variables (Parameters).</summary>
        public PEQ_Params PEQCurveParameters { get { return Parameters; } }

        /// <summary>The band is free for a new filter: its enable variable is off.</summary>
        public bool IsAvailable { get { return !Parameters.IsActiveFromStateVariables; } }
        public bool IsArraySizeComp { get; set; }

        /// <summary>An array-size compensation band: kept out of the bands given to new filters.</summary>
        public bool IsReserved { get { return IsArraySizeComp; } }
        public bool ASCforDPDA { get; set; }
        public StateVariable GainParameter { get; private set; }
        public StateVariable FilterTypeParameter { get; private set; }

        public void SetGainParameter(StateVariable sv)
        {
            GainParameter = sv;
        }

        public void SetFilterTypeParameter(StateVariable sv)
        {
            FilterTypeParameter = sv;
        }

        /// <summary>Drops the band's bindings.</summary>
        public void Dispose()
        {
            foreach (StateVariableItem i in Parameters.StateVariableItems) i.Detach();
        }
    }
}
