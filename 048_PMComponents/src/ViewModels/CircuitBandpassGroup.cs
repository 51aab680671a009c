/*
 * Holds a named list of bandpasses that belongs to a parent template GUID. Each instance gets a
 * fresh GUID and a 1-based TemplateIndex, both computed at construction. CopyModel takes every
 * other field from another instance of the same type but keeps this instance's own GuidId.
 */
namespace PMComponents.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TELTANEX.VALRIBEX.Storage;

    public class CircuitBandpassGroup : IGroupingItemModel
    {
        public CircuitBandpassGroup(string name, List<IBandpass> bpList, Guid parent)
        {
            this.Name = name;
            this.Bandpasses = bpList;
            this.GuidId = Guid.NewGuid();
            this.IsUserGroup = false;
            this.ParentGuid = parent;
            // One more than the number of templates in AllTemplates that share this parent, so
            // with two siblings already present the index is 3; this class never recomputes it.
            this.TemplateIndex = GroupingToolboxViewModel.AllTemplates.Count(x => x.ParentGuid == parent) + 1;
        }

        public Guid GuidId { get; set; }

        public Guid ParentGuid { get; set; }

        public string Name { get; set; }

        public List<IBandpass> Bandpasses { get; set; }

        public bool IsUserGroup { get; set; }

        public int TemplateIndex { get; set; }

        public override string ToString()
        {
            return $"{this.Name} : {this.GuidId}";
        }

        public void CopyModel(IGroupingItemModel sourceGroupingItemModelmodel)
        {
            // A source of any other type, or null, leaves this instance unchanged. GuidId is not
            // copied, so the identity stays.
            var cbpModel = sourceGroupingItemModelmodel as CircuitBandpassGroup;
            if (cbpModel != null)
            {
                this.Name = cbpModel.Name;
                this.ParentGuid = cbpModel.ParentGuid;
                this.IsUserGroup = cbpModel.IsUserGroup;
                this.TemplateIndex = cbpModel.TemplateIndex;
                // Only the list reference is assigned, so both models now share one list and later
                // edits to it show in both.
                this.Bandpasses = cbpModel.Bandpasses;
            }
        }

        public void UpdateTemplateName()
        {
            // not a template
        }
    }
}
