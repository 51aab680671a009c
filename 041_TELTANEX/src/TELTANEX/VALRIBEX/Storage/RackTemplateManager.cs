/*
 * Keeps an observable library of rack templates and raises TemplateRemoved or TemplateReplaced
 * when Delete or Replace changes an entry. Lookups go by exact template name, and only FromXml
 * skips names already present. ToXml writes every template that is not a VRackTemplate.
 * SerializeUsedTemplates writes only the templates that the venue's circuitable racks reference.
 * Import feeds chosen files through FromXml and marks storage dirty, while Export saves ToXml to
 * one file.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using VRackTemplate = Storage.RackBuilder.VRackTemplate;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The library of rack templates: the user's custom racks, kept by name. The venue file holds
    /// only the templates its racks use; Import/Export move templates through a file.
    /// </summary>
    public class RackTemplateManager : IRackTemplateManager, IHaveDefaultState
    {
        /// <summary>
        /// Created on the first read of Instance; the constructor is public, so other separate
        /// libraries can still exist.
        /// </summary>
        private static RackTemplateManager _instance;

        public static RackTemplateManager Instance
        {
            get { return _instance ?? (_instance = new RackTemplateManager()); }
        }

        public RackTemplateManager()
        {
            Templates = new ObservableCollection<IRackTemplate>();
        }

        public ObservableCollection<IRackTemplate> Templates { get; private set; }

        public event TemplateRemovedEvent TemplateRemoved;
        public event TemplateReplacedEvent TemplateReplaced;

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        public IRackTemplate Find(string name)
        {
            // Case-sensitive exact match that returns null when no template matches; with
            // duplicate names only the first in collection order is found.
            return Templates.FirstOrDefault(t => t.Name == name);
        }

        public void Add(IRackTemplate template)
        {
            // No name check here, so callers that need unique names test Contains first, as
            // FromXml does.
            Templates.Add(template);
        }

        public void Delete(IRackTemplate template)
        {
            // The event fires only when the template was actually in the collection.
            if (Templates.Remove(template) && TemplateRemoved != null)
                TemplateRemoved(template);
        }

        /// <summary>
        /// Puts newTemplate in the place of the template named name (the name before an edit);
        /// adds it when there is none.
        /// </summary>
        public void Replace(string name, IRackTemplate newTemplate)
        {
            IRackTemplate old = Find(name);
            if (old == null)
            {
                Add(newTemplate);
                return;
            }
            // Writing by index keeps the template's place in the list; no TemplateReplaced event
            // is raised on the add path above.
            Templates[Templates.IndexOf(old)] = newTemplate;
            if (TemplateReplaced != null)
                TemplateReplaced(old, newTemplate);
        }

        public void ClearLibrary()
        {
            // Iterates a copy because Delete removes from Templates, and each removal raises its
            // own TemplateRemoved.
            foreach (IRackTemplate template in Templates.ToList())
                Delete(template);
        }

        public void RevertToDefault()
        {
            // Unlike ClearLibrary, this empties the library without raising any TemplateRemoved
            // events.
            Templates.Clear();
        }

        public XElement ToXml()
        {
            return ToXml(Templates.Where(t => !(t is VRackTemplate)));
        }

        /// <summary>
        /// The custom templates the venue's racks use, each once.
        /// </summary>
        public XElement SerializeUsedTemplates()
        {
            var used = new List<IRackTemplate>();
            foreach (NodeCollection nc in NodeCollectionManager.Instance.GetNodeCollectionList())
            {
                var rack = nc as CircuitableGriddedNodeCollection;
                IRackTemplate template = rack == null ? null : rack.RackTemplate;
                // De-duplicates by name, so when two racks use different templates that share a
                // name, the first rack met wins; collections that are not
                // CircuitableGriddedNodeCollection are skipped.
                if (template != null && !(template is VRackTemplate) && !used.Any(t => t.Name == template.Name))
                    used.Add(template);
            }
            return ToXml(used);
        }

        private static XElement ToXml(IEnumerable<IRackTemplate> templates)
        {
            return new XElement("RackTemplates", templates.Select(t => t.ToXml()));
        }

        /// <summary>
        /// Adds the templates of a "RackTemplates" element whose names the library does not hold yet.
        /// </summary>
        public void FromXml(XElement element)
        {
            if (element == null)
                return;
            foreach (XElement e in element.Elements("RackTemplate"))
            {
                var template = new RackTemplate();
                template.FromXml(e);
                // A name already present keeps the library's template and drops the incoming one;
                // for example, with "A" held and a file of "A" and "B", only "B" is added.
                if (!Contains(template.Name))
                    Add(template);
            }
        }

        public void Import()
        {
            var dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Title = "Select Rack Template Files";
            dialog.Filter = "Rack Template Files|*.racktemplates;";
            dialog.Multiselect = true;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                foreach (string file in dialog.FileNames)
                    FromXml(XElement.Load(file));
                // Set after any confirmed dialog, even when every file's templates were already in
                // the library.
                TeltaNexStorage.IsDirty = true;
            }
        }

        public void Export()
        {
            var dialog = new System.Windows.Forms.SaveFileDialog();
            dialog.Title = "Export Rack Templates";
            dialog.Filter = "Rack Template Files|*.racktemplates;";
            // Writes the whole library except VRack templates, whether or not any rack uses them.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                ToXml().Save(dialog.FileName);
        }
    }
}
