/*
 * Pairs an SGF group model with its tree-view item and a string hash.
 */
using System;
using PMComponents.SystemGroupFormat.SGFPMModels;
using PMComponents.SystemGroupFormat.SGFTreeviewItems;

namespace PMComponents.Interfaces
{
    internal interface ISGFItem
    {
        SGFPMGroupModel Model { get; }
        SGFGroupTreeviewItem TreeviewItem { get; }
        string HashCode { get; }
    }
}
