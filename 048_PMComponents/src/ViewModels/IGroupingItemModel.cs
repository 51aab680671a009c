using TELTANEX.VALRIBEX.Storage;
using System;
using System.Collections.Generic;

namespace PMComponents.ViewModels
{
    public interface IGroupingItemModel
    {
        /// <summary>
        /// ID of the item itself
        /// </summary>
        Guid GuidId { get; set; }

        /// <summary>
        /// ID of its parent
        /// </summary>
        Guid ParentGuid { get; set; }

        /// <summary>
        /// Collection name (default to "Collection" if unsure)
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// If user group, reside class specification not understandable (except BandpassModel)
        /// </summary>
        List<IBandpass> Bandpasses { get; set; }

        /// <summary>
        /// There is no setter, so whether an item is a user group is decided by the implementation,
        /// not by the caller.
        /// </summary>
        bool IsUserGroup { get; }

        /// <summary>
        /// TemplateIndex is the template position used when naming the template, as in
        /// UpdateTemplateName.
        /// </summary>
        int TemplateIndex { get; set; }

        /// <summary>
        /// Copies the state of the source model into this one.
        /// </summary>
        void CopyModel(IGroupingItemModel sourceGroupingItemModelmodel);

        void UpdateTemplateName();
    }
}
