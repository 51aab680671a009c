using System.Linq;
using EQGraphControl;

namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>
    /// A master-EQ band bound to its MEQ_Params: the gain applies between a low edge and a high
    /// edge, each a second-order shelf at its frequency with its bandwidth (octaves). Setting a
    /// value (in code or by a drag) writes the variable; a variable's change reshapes the curve.
    /// </summary>
    public class TeltaNexMEQCurve : TeltaNexParametricEQCurve
    {
        private double _freqLo = 200, _bandwidthLo = 2, _freqHi = 2000, _bandwidthHi = 2;

        private MEQ_Params Meq
        {
            get { return Parameters.Length > 0 ? Parameters[0] as MEQ_Params : null; }
        }

        public double FreqLo
        {
            get { return _freqLo; }
            set { _freqLo = value; Write(Meq?._FrequencyLoSVI, value); ComputeEdges(); }
        }

        public double BandwidthLo
        {
            get { return _bandwidthLo; }
            set { _bandwidthLo = value; Write(Meq?._BwLoSVI, value); ComputeEdges(); }
        }

        public double FreqHi
        {
            get { return _freqHi; }
            set { _freqHi = value; Write(Meq?._FrequencyHiSVI, value); ComputeEdges(); }
        }

        public double BandwidthHi
        {
            get { return _bandwidthHi; }
            set { _bandwidthHi = value; Write(Meq?._BwHiSVI, value); ComputeEdges(); }
        }

        public new double GainDB
        {
            get { return base.GainDB; }
            set { base.GainDB = value; Write(Meq?._GainSVI, value); ComputeEdges(); }
        }

        public override bool Active
        {
            get { return base.Active; }
            set { base.Active = value; Write(Meq?._ActiveSVI, value ? 1 : 0); }
        }

        /// <summary>The response: +gain from the low edge up, -gain from the high edge up.</summary>
        private void ComputeEdges()
        {
            double g = base.GainDB;
            _biquadCoeffs = FilterMath.ComputeCoefficients(g, _freqLo, FilterMath.OctaveBandwidthToQ(_bandwidthLo), EQGraphControl.FilterType.HIGH_SHELF_2)
                .Concat(FilterMath.ComputeCoefficients(-g, _freqHi, FilterMath.OctaveBandwidthToQ(_bandwidthHi), EQGraphControl.FilterType.HIGH_SHELF_2)).ToArray();
            Invalidate();
        }

        protected override void UpdateFromStateVariables()
        {
            MEQ_Params p = Meq;
            if (p == null) return;
            if (p._FrequencyLoSVI?.SV != null) _freqLo = p._FrequencyLoSVI.SV.UnitValue;
            if (p._BwLoSVI?.SV != null) _bandwidthLo = p._BwLoSVI.SV.UnitValue;
            if (p._FrequencyHiSVI?.SV != null) _freqHi = p._FrequencyHiSVI.SV.UnitValue;
            if (p._BwHiSVI?.SV != null) _bandwidthHi = p._BwHiSVI.SV.UnitValue;
            if (p._GainSVI?.SV != null) base.GainDB = p._GainSVI.SV.UnitValue;
            if (p._ActiveSVI?.SV != null) base.Active = p._ActiveSVI.SV.UnitValue != 0;
            ComputeEdges();
        }

        public override void UpdateShadowSVs(bool force)
        {
            bool f = ForceUpdates;
            ForceUpdates = force;
            FreqLo = _freqLo;
            BandwidthLo = _bandwidthLo;
            FreqHi = _freqHi;
            BandwidthHi = _bandwidthHi;
            GainDB = base.GainDB;
            ForceUpdates = f;
        }
    }
}
