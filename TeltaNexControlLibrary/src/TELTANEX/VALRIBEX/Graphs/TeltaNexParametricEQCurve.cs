using System;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>
    /// A parametric band bound to its PEQ_Params: centre frequency, gain, Q, slope and enable show
    /// the variables' unit values, and setting them (in code or by a drag) writes the variables.
    /// </summary>
    public class TeltaNexParametricEQCurve : TeltaNexEQCurve
    {
        // The panels hook these with parameterless handlers.
        public event Action GainDBChanged;
        public event Action FilterTypeChanged;

        /// <summary>Raised when the band is switched in or out (its filter is made or removed).</summary>
        public event Action FiltersCreatedOrDestroyed;

        public bool IsArraySizeComp { get; set; }
        public double DefaultFreq { get; set; } = 1000;
        public bool CanGainChange { get; set; } = true;
        public bool IsSelectable { get; set; } = true;
        public bool CanBeDrawn { get; set; } = true;
        public bool ForceUpdates { get; set; }
        public bool IsMixedStateOnGraphLabelVisible { get; set; }
        public bool LiveControl { get; set; } = true;
        public Guid GroupID { get; set; }
        public string Grouping { get; set; }
        public string ToolTipText { get; set; }
        public ControlConvertCustom ConvertToCustomAction { get; set; }
        public ConvertToCustomDelegate ConvertToCustomDelegate { get; set; }

        private PEQ_Params Peq
        {
            get { return Parameters.Length > 0 ? Parameters[0] as PEQ_Params : null; }
        }

        public new double CenterFreq
        {
            get { return base.CenterFreq; }
            set { base.CenterFreq = value; Write(Peq?._FrequencySVI, value); }
        }

        public new double GainDB
        {
            get { return base.GainDB; }
            set
            {
                base.GainDB = value;
                Write(Peq?._GainSVI, value);
                GainDBChanged?.Invoke();
            }
        }

        public new double Q
        {
            get { return base.Q; }
            set { base.Q = value; Write(Peq?._QSVI, value); }
        }

        public new double Slope
        {
            get { return base.Slope; }
            set { base.Slope = value; Write(Peq?._SlopeSVI, value); }
        }

        public override bool Active
        {
            get { return base.Active; }
            set
            {
                bool changed = base.Active != value;
                base.Active = value;
                Write(Peq?._ActiveSVI, value ? 1 : 0);
                if (changed) FiltersCreatedOrDestroyed?.Invoke();
            }
        }

        public new EQGraphControl.FilterType Filter
        {
            get { return base.Filter; }
            set
            {
                base.Filter = value;
                FilterTypeChanged?.Invoke();
            }
        }

        /// <summary>
        /// Puts the band back to its spaced start: flat at its default frequency and off, written to
        /// its variables. A low or high pass band is left as it is unless includeLPFHPF.
        /// </summary>
        public void ResetSpacedCurve(bool includeLPFHPF)
        {
            string type = base.Filter.ToString();
            if (!includeLPFHPF && (type.StartsWith("LOWPASS") || type.StartsWith("HIGHPASS"))) return;
            GainDB = 0;
            CenterFreq = DefaultFreq;
            Active = false;
        }

        protected void Write(StateVariableItem item, double unitValue)
        {
            if (item == null || item.SV == null) return;
            StateVariable sv = item.SV;
            if (!ForceUpdates && sv.UnitValue == unitValue) return;
            sv.SetValue(this, sv.UnitValueToValue(unitValue));
        }

        protected override void UpdateFromStateVariables()
        {
            PEQ_Params p = Peq;
            if (p == null) return;
            if (p._FrequencySVI?.SV != null) base.CenterFreq = p._FrequencySVI.SV.UnitValue;
            if (p._GainSVI?.SV != null) base.GainDB = p._GainSVI.SV.UnitValue;
            if (p._QSVI?.SV != null) base.Q = p._QSVI.SV.UnitValue;
            if (p._SlopeSVI?.SV != null) base.Slope = p._SlopeSVI.SV.UnitValue;
            if (p._ActiveSVI?.SV != null) base.Active = p._ActiveSVI.SV.UnitValue != 0;
        }

        /// <summary>
        /// Writes the value of one parameter, numbered as the band's items are (their NubID): 1
        /// enable, 2 frequency, 3 gain, 4 Q, 5 slope. The filter type (6) is the variable's own
        /// setting, and other numbers have nothing to write.
        /// </summary>
        public override void UpdateShadowSVs(int parameter)
        {
            PEQ_Params p = Peq;
            if (p == null) return;
            bool f = ForceUpdates;
            ForceUpdates = true;
            switch (parameter)
            {
                case 1: Write(p._ActiveSVI, base.Active ? 1 : 0); break;
                case 2: Write(p._FrequencySVI, base.CenterFreq); break;
                case 3: Write(p._GainSVI, base.GainDB); break;
                case 4: Write(p._QSVI, base.Q); break;
                case 5: Write(p._SlopeSVI, base.Slope); break;
            }
            ForceUpdates = f;
        }

        public override void UpdateShadowSVs(bool force)
        {
            bool f = ForceUpdates;
            ForceUpdates = force;
            CenterFreq = base.CenterFreq;
            GainDB = base.GainDB;
            Q = base.Q;
            Slope = base.Slope;
            ForceUpdates = f;
        }
    }
}
