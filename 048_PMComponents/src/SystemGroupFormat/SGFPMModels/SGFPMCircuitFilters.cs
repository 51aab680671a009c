/*
 * Pairs a circuit group's throw distance compensation filter with its user filters, both already
 * converted to FilterDataSet. The user filter sequence passed in is enumerated once into a list,
 * so the lazy Select from SGFPMFilters runs at construction.
 */
using TELTANEX.VALRIBEX.Storage;
using PMComponents.SystemGroupFormat.SGFModels;
using System.Collections.Generic;
using System.Linq;

namespace PMComponents.SystemGroupFormat.SGFPMModels
{
    public class SGFPMCircuitFilters
    {
        public FilterDataSet ThrowDistanceCompensation { get; private set; }

        public IReadOnlyList<FilterDataSet> UserFilters { get; private set; }

        public SGFPMCircuitFilters(FilterDataSet throwDistanceCompensation, IEnumerable<FilterDataSet> userFilters)
        {
            ThrowDistanceCompensation = throwDistanceCompensation;
            UserFilters = userFilters.ToList();
        }
    }
}
