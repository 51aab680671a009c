/*
 * Declares operations that remove venue elements, or only their EQ and grouping.
 */
using System.Collections.Generic;

namespace Foundation.Interfaces
{
    public interface IDeleteContainer
    {
        /// <summary>
        /// Both flags default to true when callers omit them.
        /// </summary>
        bool RemoveEQandGroupingFromElements(List<IVenueObject> venueObjects, IPMVenueViewModel surface, bool deleteEq = true, bool verifyDeletion = true);
        void RemoveElements(List<IVenueObject> elements, bool addToUndo, bool removeAliases);
    }
}
