/*
 * Wraps a CircuitBandpassGroup as a grouping-tree node and decides which filter flags apply to it.
 * User groups may carry an EQ filter, non-user groups whose name starts with "Circuit" may carry a
 * circuit calibration filter, and array filters never apply. DetectFilters sets HasEQFilter and
 * HasLACPCircuitFilter only when the matching Can... property allows it, then calls the base.
 */
namespace PMComponents.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using Foundation.Interfaces;
    using TELTANEX.VALRIBEX.Controls;
    using TELTANEX.VALRIBEX.Graphs;
    using TELTANEX.VALRIBEX.Storage;

    public class CircuitBandpassGroupViewModel : GroupingItemViewModel
    {
        /// <summary>
        /// Band numbers counted for circuit calibration; GroupTemplateViewModel checks bands 1 and
        /// 2 at the array level.
        /// </summary>
        private const int BAND_NUMBER_TDC = 3;
        private const int BAND_NUMBER_PEQ1 = 4;
        private const int BAND_NUMBER_PEQ2 = 5;

        public CircuitBandpassGroupViewModel(CircuitBandpassGroup model, GroupTemplateViewModel parent)
            : base(parent)
        {
            this.Model = model;
        }

        public override bool CanshowRenameMenu
        {
            get
            {
                // Renaming is offered only for a selected user group.
                return this.Model.IsUserGroup && this.IsSelected;
            }
        }

        public List<IBandpass> Bandpasses
        {
            get
            {
                return this.Model.Bandpasses;
            }
        }

        public override bool CanHaveEQFilter
        {
            get
            {
                // user groups are special
                return this.Model.IsUserGroup;
            }
        }

        public override bool CanHaveLACPArrayFilter
        {
            get
            {
                return false;
            }
        }

        public override bool CanHaveLACPCircuitFilter
        {
            get
            {
                // A null name is ruled out before StartsWith. For example, a non-user group named
                // "Circuit A" qualifies, while "circuit A" does not, because this StartsWith
                // overload is case-sensitive.
                return !this.Model.IsUserGroup &&
                       this.Model.Name != null &&
                       this.Model.Name.StartsWith("Circuit");
            }
        }

        public override void DetectFilters()
        {
            // When a Can... check fails, the matching flag is not assigned here, so it keeps its
            // previous value.
            if (this.CanHaveEQFilter)
            {
                this.HasEQFilter = GroupEQMapIsActiveAndEnabled(this.Model.GuidId);
            }

            if (this.CanHaveLACPCircuitFilter)
            {
                this.HasLACPCircuitFilter = this.DetectCircuitCalibrationFilters();
            }

            base.DetectFilters();
        }

        private bool DetectCircuitCalibrationFilters()
        {
            try
            {
                List<IBandpass> bandpassesInCircuit = this.Model.Bandpasses;
                if (bandpassesInCircuit == null)
                {
                    return false;
                }

                var calibrationEQBands = new Dictionary<Storage.Band.BandGroupIndex, BandGroup>();
                // The helper fills the dictionary with calibration EQ band groups for all of the
                // circuit's bandpasses, keyed by band group index.
                EQGraphSetupHelper.PopulateCalibrationEQBandData(bandpassesInCircuit, calibrationEQBands);

                // Check if any band has an active and enabled filter
                return calibrationEQBands.Values.Any(bg =>
                    bg.Any(band =>
                    {
                        // Only the TDC and the two PEQ bands count. Such a band reports a filter
                        // only if its PEQ parameters exist, are active from state variables and
                        // pass IsFilterEnabled.
                        if (band.BandNumber == BAND_NUMBER_TDC || band.BandNumber == BAND_NUMBER_PEQ1 || band.BandNumber == BAND_NUMBER_PEQ2)
                        {
                            var pegQParams = band.PEQCurveParameters;
                            if (pegQParams != null && pegQParams.IsActiveFromStateVariables)
                            {
                                return IsFilterEnabled(pegQParams);
                            }
                        }

                        return false;
                    }));
            }
            catch
            {
                // Any exception while collecting or inspecting bands counts as no filter, so
                // detection does not throw to DetectFilters.
                return false;
            }
        }
    }
}
