using System.Collections.Generic;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// A column of an array that repeats a template: the matching columns of the arrays made from
    /// the same template act with it.
    /// </summary>
    public interface IAliasable
    {
        /// <summary>The matching column of each aliased array, this one first.</summary>
        List<IConfigByLAC> GetAliasedItemsAndSelf();
    }
}
