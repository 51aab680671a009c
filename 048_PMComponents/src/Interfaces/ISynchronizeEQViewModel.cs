/*
 * Two calls: Initialize receives the grouping toolbox and venue view models, and SynchronizeEQ
 * optionally shows a confirmation message.
 */
using Foundation.Interfaces.PMComponents;
using Foundation.Interfaces;

namespace PMComponents.Interfaces
{
    public interface ISynchronizeEQViewModel
    {
        void Initialize(IGroupingToolboxViewModel groupingToolboxVM, IPMVenueViewModel pmVenueVM);
        void SynchronizeEQ(bool showConfirmationMessage);
    }
}
